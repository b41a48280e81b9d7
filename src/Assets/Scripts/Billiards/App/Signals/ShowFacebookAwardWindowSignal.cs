/*
 * Parameterless StrangeIoC signal asking listeners to show the Facebook award window.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
    public class ShowFacebookAwardWindowSignal : Signal
    {
        public ShowFacebookAwardWindowSignal() : base() { }
    }
}
