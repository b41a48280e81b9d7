/*
 * Parameterless StrangeIoC signal for a failed reconnect to a table.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
    public class FailReconnectingToTableSignal : Signal
    {
        public FailReconnectingToTableSignal() : base() { }
    }
}
