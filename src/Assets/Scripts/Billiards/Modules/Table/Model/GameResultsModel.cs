/*
 * Pairs the player's game results with the opponent's.
 */
namespace Assets.Scripts.Billiards.Modules.Table.Model
{
    public class GameResultsModel
    {
        public PlayerGameResultsModel PlayerResultsModel { get; set; }

        public PlayerGameResultsModel OpponentResultsModel { get; set; }
    }
}
