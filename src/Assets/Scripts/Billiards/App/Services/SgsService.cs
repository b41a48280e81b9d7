/*
 * Abstract base for a client of an SGS server, where each subclass reports which one it is through
 * Identity. The constructor builds a SocialClientWrapper with a disabled Unity logger and routes
 * its connection and reconnection events to abstract handlers that subclasses implement. Logic
 * messages reach HandleOnLogicMessageRecived only between Connect and Disconnect, which attach and
 * detach that handler. Queued traffic is processed when PollMessages is called, and requests go
 * out through SendMessage.
 */
using UnityEngine;
using Assets.Scripts.Billiards.App.Signals;
using Gamedesire.SGS.Events;
using Gamedesire.SGS;

namespace Assets.Scripts.Billiards.App.Services
{
	public abstract class SgsService
	{
		public enum SgsIdentities
		{
			GamestateService,
			TableService,
			CupService
		}

		/// <summary>
		/// One wrapper owned by this service for its whole life; every public method delegates to
		/// it.
		/// </summary>
		private SocialClientWrapper socialClient;

		[Inject]
		public SGSConnectedSignal SGSConnectedSignal { get; set; }

		[Inject]
		public SGSDisonnectedSignal SGSDisonnectedSignal { get; set; }

		[Inject]
		public SGSReconnectionBeginSignal SGSReconnectionBeginSignal { get; set; }

		[Inject]
		public SGSReconnectionSuccessSignal SGSReconnectionSuccessSignal { get; set; }

		[Inject]
		public SGSReconnectionTimeoutSignal SGSReconnectionTimeoutSignal { get; set; }

		public abstract SgsIdentities Identity { get; }

		/// <summary>
		/// The connection-state handlers are attached once per instance, so they stay attached
		/// across repeated Connect and Disconnect calls; the logic-message handler is left to
		/// Connect.
		/// </summary>
		public SgsService()
		{
			socialClient = new SocialClientWrapper (new Unity3dSGSLogger (false));
			socialClient.OnConnect += HandleOnConnect;
			socialClient.OnDisconnect += HandleOnDisconnect;
			socialClient.OnReconnectionBegin += HandleOnReconnectionBegin;
			socialClient.OnReconnectionSuccess += HandleOnReconnectionSuccess;
			socialClient.OnReconnectionTimeout += HandleOnReconnectionTimeout;
		}

		/// <summary>
		/// Detaches all six handlers; removing the logic-message handler has no effect if
		/// Disconnect already removed it.
		/// </summary>
		~SgsService ()
		{
			socialClient.OnLogicMessageRecived -= HandleOnLogicMessageRecived;
			socialClient.OnConnect -= HandleOnConnect;
			socialClient.OnDisconnect -= HandleOnDisconnect;
			socialClient.OnReconnectionBegin -= HandleOnReconnectionBegin;
			socialClient.OnReconnectionSuccess -= HandleOnReconnectionSuccess;
			socialClient.OnReconnectionTimeout -= HandleOnReconnectionTimeout;
		}

		/// <summary>
		/// Each Connect adds one logic-message subscription and Disconnect removes one, so the
		/// calls go in pairs; this overload passes id to Init twice, where the other overload
		/// passes the location string in the second place.
		/// </summary>
		public virtual void Connect (string host, string ports, int id, string sid, int gid = 1)
		{
			Debug.LogFormat("{0} connect to: gamestate.{1}", Identity, id);
			socialClient.OnLogicMessageRecived += HandleOnLogicMessageRecived;
			socialClient.Init(host, ports, id, id, sid, gid);
		}

		public virtual void Connect (string host, string ports, int id, string location, string sid, int gid = 1)
		{
			Debug.LogFormat("{0} connect to: location.{1}", Identity, location);
			socialClient.OnLogicMessageRecived += HandleOnLogicMessageRecived;
			socialClient.Init(host, ports, id, location, sid, gid);
		}

		public virtual void Disconnect()
		{
			Debug.LogFormat("{0} disconnect", Identity);
			socialClient.Disconnect();
			// Draining the queue before detaching lets messages that are already queued still
			// reach the logic-message handler.
			socialClient.ProcessMessageQueue();
			socialClient.OnLogicMessageRecived -= HandleOnLogicMessageRecived;
		}

		public void SuspendInactivityTimer()
		{
			socialClient.SuspendInactivityDetector();
		}

		public void ResumeInactivityTimer()
		{
			socialClient.ResumeInactivityDetector();
		}

		public void PollMessages()
		{
			socialClient.ProcessMessageQueue();
		}

		public void SendMessage(string messageName, JSON jsonObject = null)
		{
			// A null payload is sent as an empty JSON object rather than being left out.
			var parameters = "{}";
			if (jsonObject != null)
				parameters = jsonObject.Print(false);
			Debug.Log ("Sending:  " + messageName +" "+ parameters);
			socialClient.SendLogicMessage (messageName, parameters);
		}

		/// <summary>
		/// Sends the parameter string exactly as given, without the log line that the JSON overload
		/// writes.
		/// </summary>
		public void SendMessage(string messageName, string stringParams)
		{
			socialClient.SendLogicMessage (messageName, stringParams);
		}

		public Gamedesire.SGS.Applogic.ConnectionStatuses GetCurrentConnectionStatus()
		{
			return socialClient.ConnectionStatus;
		}

		public Gamedesire.SGS.Applogic.SimpleConnectionStatuses GetCurrentSimpleConnectionStatus()
		{
			return socialClient.SimpleConnectionStatus;
		}

		public bool AreRemainingMessagesInQueue()
		{
			return socialClient.GetRemainingMessagesCount() > 0;
		}

		protected abstract void HandleOnLogicMessageRecived(object sender, Gamedesire.SGS.Events.LogicMsgArgs e);

		protected abstract void HandleOnReconnectionTimeout(object sender, ConnectionStatusArgs e);

		protected abstract void HandleOnReconnectionSuccess(object sender, ConnectionStatusArgs e);

		protected abstract void HandleOnReconnectionBegin(object sender, ConnectionStatusArgs e);

		protected abstract void HandleOnDisconnect(object sender, ConnectionStatusArgs e);

		protected abstract void HandleOnConnect(object sender, ConnectionStatusArgs e);
	}

	/// <summary>
	/// SgsService creates it with false, so nothing is printed unless Enabled is later set to true.
	/// </summary>
	public class Unity3dSGSLogger : Gamedesire.SGS.Applogic.ILoggerChannel
	{
		public bool Enabled { get; set; }

		public Unity3dSGSLogger(bool enabled)
		{
			Enabled = enabled;
		}
		
		public void Print(string msg)
		{
			if(Enabled)
			{
				Debug.Log(msg);
			}
		}
	}
}
