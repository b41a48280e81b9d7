/*
 * Hands the chosen game type to the players-online updater and then enables that component, so it
 * is enabled only after its data is set.
 */
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.Modules.Lobby.Buttons.GameModeLobby;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby.GameChooseLobby
{
    public class GameTypeContentController : MonoBehaviour
    {
        [SerializeField]
        private GameModePlayersOnlineUpdater playersOnlineUpdater;

        public void SetGameType(GameTypes gameType)
        {
            playersOnlineUpdater.SetUpdateData(gameType, false);
            playersOnlineUpdater.enabled = true;
        }
    }
}
