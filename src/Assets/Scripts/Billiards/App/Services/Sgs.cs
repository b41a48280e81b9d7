/*
 * Connects to the game-state service. Each incoming logic message is routed to the Signal<string>
 * registered for its id, and IMessageHandler calls are forwarded to the inherited SgsService
 * members. Connection lifecycle events are logged as warnings and re-dispatched on the matching
 * SGS signals, together with this instance and the event arguments. SgsConnectionType holds two
 * connection type names as string constants.
 */
using Gamedesire.SGS.Applogic;
using Gamedesire.SGS.Events;
using strange.extensions.signal.impl;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Services
{
	public class Sgs : SgsService, IMessageHandler
	{
		/// <summary>
		/// Holds one signal per message id. AddMessageHandler overwrites an existing entry, so the
		/// last registration for an id wins.
		/// </summary>
		private readonly Dictionary<string, Signal<string>> messageHandlers = new Dictionary<string, Signal<string>>();

	    public void AddMessageHandler(string messageId, Signal<string> handlingSignal)
		{
			messageHandlers [messageId] = handlingSignal;
		}

		public void RemoveMessageHandler(string messageId)
		{
			if (messageHandlers.ContainsKey(messageId))
			{
				messageHandlers.Remove(messageId);
			}
		}

		//*************************************************************************
		//** Event methods
		//*************************************************************************
		protected override void HandleOnLogicMessageRecived(object sender, LogicMsgArgs e)
		{
			Debug.Log("Recieved: " + e.MessageId + " : " + e.Data);
		
			Signal<string> messageHandlingEvent;

			// A message whose id has no registered signal is only logged. The signal receives
			// e.Data unchanged, so handlers parse the string themselves.
			if (messageHandlers.TryGetValue(e.MessageId, out messageHandlingEvent))
			{
				messageHandlingEvent.Dispatch(e.Data);
			}
		}

		/// <summary>
		/// Reports GamestateService as this instance's identity; the connection-event logs print
		/// this value.
		/// </summary>
		public override SgsIdentities Identity { get { return SgsIdentities.GamestateService; } }

		protected override void HandleOnReconnectionTimeout(object sender, ConnectionStatusArgs e)
		{
			UnityEngine.Debug.LogWarningFormat("{0}: {1}", "ReconnectionTimeout", Identity);
			SGSReconnectionTimeoutSignal.Dispatch(this, e);
		}

		protected override void HandleOnReconnectionSuccess(object sender, ConnectionStatusArgs e)
		{
			UnityEngine.Debug.LogWarningFormat("{0}: {1}", "ReconnectionSuccess", Identity);
			SGSReconnectionSuccessSignal.Dispatch(this, e);
		}

		protected override void HandleOnReconnectionBegin(object sender, ConnectionStatusArgs e)
		{
			UnityEngine.Debug.LogWarningFormat("{0}: {1}", "ReconnectionBegin", Identity);
			SGSReconnectionBeginSignal.Dispatch(this, e);
		}

		protected override void HandleOnDisconnect(object sender, ConnectionStatusArgs e)
		{
			UnityEngine.Debug.LogWarningFormat("{0}: {1}", "Disconnect", Identity);
			SGSDisonnectedSignal.Dispatch(this, e);
		}

		protected override void HandleOnConnect(object sender, ConnectionStatusArgs e)
		{
			UnityEngine.Debug.LogWarningFormat("{0}: {1}", "Connect", Identity);
			SGSConnectedSignal.Dispatch(this, e);
		}

		/// <summary>
		/// Explicit interface members cannot be called by their simple name, so PollMessages() here
		/// binds to the inherited method instead of calling itself. The same holds for the four
		/// forwarders below.
		/// </summary>
		void IMessageHandler.PollMessages()
		{
			PollMessages();
		}

		void IMessageHandler.SendMessage(string msg_id, string parameters)
		{
			SendMessage(msg_id, parameters);
		}

		ConnectionStatuses IMessageHandler.GetCurrentConnectionStatus()
		{
			return GetCurrentConnectionStatus();
		}

		SimpleConnectionStatuses IMessageHandler.GetCurrentSimpleConnectionStatus()
		{
			return GetCurrentSimpleConnectionStatus();
		}

		bool IMessageHandler.AreRemainingMessagesInQueue()
		{
			return AreRemainingMessagesInQueue();
		}
	}

	public class SgsConnectionType
	{
		public const string GAMESTATE = "gamestate";
		public const string LOCATION = "location";
	}
}
