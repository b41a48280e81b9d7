/*
 * SGS service for the table. It sends hole choices as select_hole messages, logs incoming logic
 * messages, and forwards each connection event (connect, disconnect, reconnection begin, success
 * and timeout) to the matching SGS signal.
 */
using Assets.Scripts.Billiards.App.Services;
using Gamedesire.SGS.Events;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Services
{
    public class TableService : SgsService
    {
        public const string SELECT_HOLE = "select_hole";

        public override SgsIdentities Identity { get { return SgsIdentities.TableService; } }

        public void SendSelectHole(int holeId)
        {
            var message = new JSON();
            // The message's only field is hole_id, so choosing hole 3 sends hole_id 3.
            message.AddField("hole_id", holeId);
            SendMessage(SELECT_HOLE, message);
        }

        protected override void HandleOnLogicMessageRecived(object sender, LogicMsgArgs e)
        {
            // Incoming logic messages are only written to the log, with nothing else done to them.
            Debug.Log("Recieved: " + e.MessageId + " : " + e.Data);
        }

        protected override void HandleOnReconnectionTimeout(object sender, ConnectionStatusArgs e)
        {
            // Each handler forwards its sender and arguments unchanged to its signal.
            SGSReconnectionTimeoutSignal.Dispatch(this, e);
        }

        protected override void HandleOnReconnectionSuccess(object sender, ConnectionStatusArgs e)
        {
            SGSReconnectionSuccessSignal.Dispatch(this, e);
        }

        protected override void HandleOnReconnectionBegin(object sender, ConnectionStatusArgs e)
        {
            SGSReconnectionBeginSignal.Dispatch(this, e);
        }

        protected override void HandleOnDisconnect(object sender, ConnectionStatusArgs e)
        {
            SGSDisonnectedSignal.Dispatch(this, e);
        }

        protected override void HandleOnConnect(object sender, ConnectionStatusArgs e)
        {
            SGSConnectedSignal.Dispatch(this, e);
        }
    }
}
