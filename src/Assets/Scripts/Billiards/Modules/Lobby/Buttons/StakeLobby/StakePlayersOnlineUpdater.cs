/*
 * Players-online counter for a single stake. It reuses the game-mode updater's game type and
 * tournament flag and adds a stake id, so the count comes from GamesInfoModel's per-stake
 * tournament or regular totals. SetUpdateData stores the stake and enables the component.
 */
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.Modules.Lobby.Buttons.GameModeLobby;

namespace Assets.Scripts.Billiards.Modules.Lobby.Buttons.StakeLobby {

    public class StakePlayersOnlineUpdater : GameModePlayersOnlineUpdater {
        int stakeId = -1;

        public void SetUpdateData(GameTypes gameType, bool tournament, int stakeId) {
            SetUpdateData(gameType, tournament);
            this.stakeId = stakeId;
            enabled = true;
        }

        protected override int GetGameTypePlayersCount() {
            if (isTournament) {
                return GamesInfoModel.GetTournametnPlayersFor(gameType, stakeId);
            } else {
                return GamesInfoModel.GetPlayersFor(gameType, stakeId);
            }
        }
    }
}
