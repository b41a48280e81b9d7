/*
 * Parameterless StrangeIoC signal for mapping the root sound; carries no payload.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
    public class MapRootSoundSignal : Signal
    {
        public MapRootSoundSignal() : base() { }
    }
}
