/*
 * Parameterless StrangeIoC signal for the lobby being seen the first time.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
    public class FirstTimeLobbySeenSignal : Signal
    {
        public FirstTimeLobbySeenSignal() : base() { }
    }
}
