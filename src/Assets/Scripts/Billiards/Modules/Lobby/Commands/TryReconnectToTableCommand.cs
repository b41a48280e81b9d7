/*
 * Offers a return to the table. It dispatches ShowReconnectWindowSignal with the prompt text ID
 * and a callback. When that callback runs, it closes the top window and dispatches
 * ReconnectingToTableSignal with the same reconnect data.
 */
using Assets.Scripts.Billiards.App.ModalWindowsManager;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.App.WindowManager;
using strange.extensions.command.impl;
using UnityEngine.Events;

namespace Assets.Scripts.Billiards.Modules.Lobby.Commands
{
    public class TryReconnectToTableCommand : Command
    {
        [Inject]
        public ReconnectToTableVO ReconnectData { get; set; }

        [Inject]
        public ReconnectingToTableSignal ReconnectingToTableSignal { get; set; }

        [Inject]
        public CloseTopWindowSignal CloseTopWindowSignal { get; set; }

        [Inject]
        public ShowReconnectWindowSignal ShowReconnectWindowSignal { get; set; }

        public override void Execute()
        {
            // Nothing reconnects here; reconnection starts only if the handler of this signal
            // invokes StartReconnecting.
            ShowReconnectWindowSignal.Dispatch("IDS_TRY_RETURN_TO_TABLE", StartReconnecting);
        }

        private void StartReconnecting()
        {
            CloseTopWindowSignal.Dispatch();
            ReconnectingToTableSignal.Dispatch(ReconnectData);
        }
    }
}
