/*
 * Parameterless StrangeIoC signal asking listeners to show the scratchcards window.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class ShowScratchcardsWindowSignal : strange.extensions.signal.impl.Signal
    {
        public ShowScratchcardsWindowSignal() : base() { }
    }
}
