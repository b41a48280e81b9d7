namespace Assets.Scripts.Billiards.App.Models.PlayerModels
{
    public class PlayerGameplayModel
    {
        public long CoinBonusTimeRemaining { get; set; }
    }
}
