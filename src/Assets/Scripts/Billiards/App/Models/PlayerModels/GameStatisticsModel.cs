/*
 * Per-game-type figures for level, XP and games won.
 */
namespace Assets.Scripts.Billiards.App.Models.PlayerModels
{
    public class GameStatisticsModel
    {
        public int Level { get; set; }
        public int Xp { get; set; }
        public int GamesWon { get; set; }
    }
}
