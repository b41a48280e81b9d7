/*
 * StrangeIoC signal carrying a ScratchcardAwardedSignalVO that describes the award.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class ScratchcardAwardedSignal : strange.extensions.signal.impl.Signal<ScratchcardAwardedSignalVO>
    {
        public ScratchcardAwardedSignal() : base() { }
    }
}
