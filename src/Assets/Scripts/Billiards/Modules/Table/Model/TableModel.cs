/*
 * Holds the turn and ball-assignment state of the table. IsMyTurn compares the current turn's
 * player id with the social id from the injected game state, so it needs injection to have
 * happened first.
 */
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;

namespace Assets.Scripts.Billiards.Modules.Table.Model
{
    public class TableModel
    {
        [Inject]
        public PlayerGamestateModel GamestateModel { get; set; }

        public bool FreeBall { get; set; }

        public int PlayerTurnID { get; set; }

        public int GameMoveId { get; set; }

        public int PlayerSide { get; set; }

        public EBallType PlayerBalls { get; set; }

        public bool IsMyTurn()
        {
            return PlayerTurnID == GamestateModel.PlayerSocialModel.ID;
        }
    }
}
