/*
 * Groups the player's state: social identity, inventory, gameplay timers and extras, plus a
 * dictionary of statistics per game type. All parts are created empty with the object.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Billiards.App.Models.PlayerModels
{
    public class PlayerGamestateModel
    {
        public PlayerSocialModel PlayerSocialModel = new PlayerSocialModel();
        public PlayerInventoryModel PlayerInventoryModel = new PlayerInventoryModel();
        public PlayerGameplayModel PlayerGameplayModel = new PlayerGameplayModel();
        public ExtrasModel ExtrasModel = new ExtrasModel();
        public Dictionary<GameTypes, GameStatisticsModel> GameStatisticsModel = new Dictionary<GameTypes, GameStatisticsModel>();
    }
}
