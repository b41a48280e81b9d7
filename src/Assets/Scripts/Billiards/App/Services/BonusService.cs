/*
 * Handles three bonus requests. InitHandlers registers a reply signal with the message handler
 * under each of the three message names. Each Claim method sends its message name with an empty
 * payload. Replies therefore reach listeners only after InitHandlers has run.
 */
namespace Assets.Scripts.Billiards.App.Services
{
    using Assets.Scripts.Billiards.App.Signals;

    public class BonusService
    {
        [Inject]
        public IMessageHandler MessageHandler { get; set; }

        [Inject]
        public BonusCoinsClaimResponseSignal BonusCoinsClaimedSignal { get; set; }

        [Inject]
        public RewardMobileMigrationSignal RewardMobileMigrationSignal { get; set; }

        [Inject]
        public WarmupBonusCollectedSignal WarmupBonusCollectedSignal { get; set; }

        [PostConstruct]
        public void InitHandlers()
        {
            this.MessageHandler.AddMessageHandler(LogicMessage.COLLECT_COINS_BONUS, this.BonusCoinsClaimedSignal);
            this.MessageHandler.AddMessageHandler(LogicMessage.REWARD_MOBILE_MIGRATION, this.RewardMobileMigrationSignal);
            this.MessageHandler.AddMessageHandler(LogicMessage.COLLECT_WARMUP_BONUS, this.WarmupBonusCollectedSignal);
        }
        
        public void ClaimCoins()
        {
            this.MessageHandler.SendMessage(LogicMessage.COLLECT_COINS_BONUS, string.Empty);
        }

        public void ClaimMobileMigrationReward()
        {
            this.MessageHandler.SendMessage(LogicMessage.REWARD_MOBILE_MIGRATION, string.Empty);
        }

        public void ClaimWarmupBonus()
        {
            this.MessageHandler.SendMessage(LogicMessage.COLLECT_WARMUP_BONUS, string.Empty);
        }
    }
}
