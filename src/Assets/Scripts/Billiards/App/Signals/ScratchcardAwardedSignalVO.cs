/*
 * Immutable payload for a scratchcard award: a symbol number and a long quantity, both fixed at
 * construction.
 */
namespace Assets.Scripts.Billiards.App.Signals
{
    public class ScratchcardAwardedSignalVO
    {
        public readonly int symbolNumber;
        public readonly long quantity;

        public ScratchcardAwardedSignalVO(int symbolNumber, long quantity)
        {
            this.symbolNumber = symbolNumber;
            this.quantity = quantity;
        }
    }
}
