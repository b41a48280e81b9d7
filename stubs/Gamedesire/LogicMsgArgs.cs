// Stand-in for the SGS client's logic message event arguments: a message id and its data.
using System;

namespace Gamedesire.SGS.Events
{
    public class LogicMsgArgs : EventArgs
    {
        public string MessageId { get; private set; }

        public string Data { get; private set; }

        public LogicMsgArgs(string messageId, string data)
        {
            MessageId = messageId;
            Data = data;
        }
    }
}
