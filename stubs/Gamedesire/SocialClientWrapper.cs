// Stand-in for Gamedesire's SGS game-server client: keeps the connection state, records each sent logic message and delivers the replies a test queues.
using System;
using System.Collections.Generic;
using Gamedesire.SGS.Applogic;
using Gamedesire.SGS.Events;

namespace Gamedesire.SGS
{
    public class SocialClientWrapper
    {
        public static readonly List<SocialClientWrapper> Instances = new List<SocialClientWrapper>();

        private readonly ILoggerChannel logger;
        private readonly Queue<LogicMsgArgs> incoming = new Queue<LogicMsgArgs>();

        public readonly List<LogicMsgArgs> SentMessages = new List<LogicMsgArgs>();

        public event EventHandler<ConnectionStatusArgs> OnConnect;
        public event EventHandler<ConnectionStatusArgs> OnDisconnect;
        public event EventHandler<ConnectionStatusArgs> OnReconnectionBegin;
        public event EventHandler<ConnectionStatusArgs> OnReconnectionSuccess;
        public event EventHandler<ConnectionStatusArgs> OnReconnectionTimeout;
        public event EventHandler<LogicMsgArgs> OnLogicMessageRecived;

        public ConnectionStatuses ConnectionStatus { get; private set; }

        public SimpleConnectionStatuses SimpleConnectionStatus
        {
            get { return ConnectionStatus == ConnectionStatuses.Connected ? SimpleConnectionStatuses.Connected : SimpleConnectionStatuses.Disconnected; }
        }

        public bool InactivityDetectorSuspended { get; private set; }

        public string Address { get; private set; }

        public SocialClientWrapper(ILoggerChannel logger)
        {
            this.logger = logger;
            Instances.Add(this);
        }

        static SocialClientWrapper()
        {
            UnityEngine.FrameLoop.OnReset += Instances.Clear;
        }

        public void Init(string host, string ports, int id, int gamestateId, string sid, int gid)
        {
            Connect(host + ":" + ports + "/gamestate." + gamestateId);
        }

        public void Init(string host, string ports, int id, string location, string sid, int gid)
        {
            Connect(host + ":" + ports + "/location." + location);
        }

        private void Connect(string address)
        {
            Address = address;
            ConnectionStatus = ConnectionStatuses.Connected;
            logger.Print("SGS connected to " + address);
            if (OnConnect != null) OnConnect(this, new ConnectionStatusArgs());
        }

        public void Disconnect()
        {
            ConnectionStatus = ConnectionStatuses.Disconnected;
            logger.Print("SGS disconnected from " + Address);
            if (OnDisconnect != null) OnDisconnect(this, new ConnectionStatusArgs());
        }

        public void SendLogicMessage(string messageId, string parameters)
        {
            SentMessages.Add(new LogicMsgArgs(messageId, parameters));
        }

        public void QueueMessage(string messageId, string data)
        {
            incoming.Enqueue(new LogicMsgArgs(messageId, data));
        }

        public void ProcessMessageQueue()
        {
            while (incoming.Count > 0)
            {
                var message = incoming.Dequeue();
                if (OnLogicMessageRecived != null) OnLogicMessageRecived(this, message);
            }
        }

        public int GetRemainingMessagesCount()
        {
            return incoming.Count;
        }

        public void SuspendInactivityDetector()
        {
            InactivityDetectorSuspended = true;
        }

        public void ResumeInactivityDetector()
        {
            InactivityDetectorSuspended = false;
        }
    }
}
