/*
 * Parameterless StrangeIoC signal for the app gaining focus; carries no payload.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
    public class AppInFocusSignal : Signal
    {
        public AppInFocusSignal() : base() { }
    }
}
