/*
 * Holds the coin and scratchcard bonus delays, the coin bonus amount, and a migration prize as
 * plain settable properties that default to zero.
 */
namespace Assets.Scripts.Billiards.App.Models
{
    public class BonusConfigModel {
        public long CoinsBonusDelay { get; set; }
        public int CoinsBonusAmount { get; set; }
        public long ScratchcardsBonusDelay { get; set; }
        public int MobileMigrationGoldPrize { get; set; }
    }
}
