/*
 * Parameterless StrangeIoC signal for the app losing focus; carries no payload.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
    public class AppOutOfFocusSignal : Signal
    {
        public AppOutOfFocusSignal() : base() { }
    }
}
