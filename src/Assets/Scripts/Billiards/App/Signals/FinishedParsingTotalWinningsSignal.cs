/*
 * Parameterless StrangeIoC signal dispatched once total winnings have been parsed.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class FinishedParsingTotalWinningsSignal : strange.extensions.signal.impl.Signal
    {
        public FinishedParsingTotalWinningsSignal() : base() { }
    }
}
