/*
 * Parameterless StrangeIoC signal asking listeners to show the lost connection window.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
    public class ShowLostConnectionWindowSignal : Signal
    {
        public ShowLostConnectionWindowSignal() : base() { }
    }
}
