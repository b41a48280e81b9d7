/*
 * Parameterless StrangeIoC signal asking listeners to play the button click sound.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
    public class PlayButtonClickSoundSignal : Signal
    {
        public PlayButtonClickSoundSignal() : base() { }
    }
}
