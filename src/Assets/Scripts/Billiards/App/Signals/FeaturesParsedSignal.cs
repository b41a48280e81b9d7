/*
 * Parameterless StrangeIoC signal dispatched once features have been parsed.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
    public class FeaturesParsedSignal : Signal
    {
        public FeaturesParsedSignal() : base() { }
    }
}
