/*
 * Parameterless StrangeIoC signal for a click on the claim-bonus-coins control.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class ClaimBonusCoinsClickedSignal : strange.extensions.signal.impl.Signal
    {
        public ClaimBonusCoinsClickedSignal() : base() { }
    }
}
