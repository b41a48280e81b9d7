/*
 * Parameterless StrangeIoC signal for a failed table creation; carries no payload.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.Billiards.App.Signals
{
    public class CouldntCreateTableSignal : Signal
    {
        public CouldntCreateTableSignal() : base() { }
    }
}
