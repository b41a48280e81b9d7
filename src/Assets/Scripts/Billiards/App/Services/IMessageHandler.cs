/*
 * Connection to a messaging server: Connect opens it, incoming messages are routed by message ID
 * to registered string signals and collected through PollMessages, and SendMessage sends a message
 * ID with a parameter string. Connection state and whether queued messages remain can be queried
 * at any time.
 */
using Gamedesire.SGS.Applogic;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Services
{
	public interface IMessageHandler
	{
		SgsService.SgsIdentities Identity
		{
			get;
		}

		void Connect(string host, string ports, int id, string sid, int gid = 1);

		void Disconnect();

		void PollMessages();

		void AddMessageHandler(string messageId, Signal<string> handlingSignal);

		void RemoveMessageHandler(string messageId);

		void SendMessage(string msg_id, string parameters);

		ConnectionStatuses GetCurrentConnectionStatus();

		SimpleConnectionStatuses GetCurrentSimpleConnectionStatus();

		bool AreRemainingMessagesInQueue();
	}
}
