/*
 * Outcome flags for one player: whether they won, conceded or disconnected.
 */
namespace Assets.Scripts.Billiards.Modules.Table.Model
{
    public class PlayerGameResultsModel
    {
        public bool IsWinner { get; set; }

        public bool PlayerConceded { get; set; }

        public bool PlayerDisconnect { get; set; }
    }
}
