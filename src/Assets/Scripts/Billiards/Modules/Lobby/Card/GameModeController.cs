/*
 * Drives a game-mode card's visual state: title key, coming-soon ribbon, desaturated image and
 * players-online counter. The card image controller is found lazily, and Start logs an error if
 * none exists. SetPlayersOnlineUpdateData hands the game type and tournament flag to the updater
 * and enables it. SetActiveState switches all visuals at once.
 */
using Assets.Scripts.Billiards.App.Components;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby.Card {
    public class GameModeController : MonoBehaviour {

        #region Fields
        CardImageController cardImage;
        [SerializeField] GameObject commingSoonRibbon;
        [SerializeField] VocabularyTextSetter gameModeTitle;
        [SerializeField] Buttons.GameModeLobby.GameModePlayersOnlineUpdater playersOnlineUpdater;
        #endregion

        public CardImageController CardImage {
            get {
                if (cardImage == null) {
                    // GetComponentInParent checks this object first, then its parents. A found
                    // controller is cached, but a null result is looked up again on each access.
                    cardImage = transform.GetComponentInParent<CardImageController>();
                }
                return cardImage;
            }
        }

        void Start() {                                             
            if (CardImage == null) {
                Debug.LogError(
                    string.Format(
                        "No {0} for gameObject {1}",
                        typeof(CardImageController).ToString(),
                        gameObject.name
                    )
                );
            }
        }

        public void SetGameModeTitle(string title) {
            gameModeTitle.IDS = title;
        }

        /// <summary>
        /// Inactive cards get the desaturated image, the ribbon, no title and a hidden online
        /// count. Callers can change the count's visibility afterwards with SetActivePlayersOnline.
        /// </summary>
        public void SetActiveState(bool active) {
            CardImage.SetCardAvaliability(active);
            commingSoonRibbon.SetActive(!active);
            gameModeTitle.gameObject.SetActive(active);
            SetActivePlayersOnline(active);
        }

        public void SetPlayersOnlineUpdateData(App.Models.GameTypes? gameType, bool tournament) {
            // A null game type is passed on as Undefined rather than skipped.
            var realGameType = gameType ?? App.Models.GameTypes.Undefined;
            playersOnlineUpdater.SetUpdateData(realGameType, tournament);
            EnablePlayersOnlineView();
        }

        internal void SetActivePlayersOnline(bool isActive) {
            playersOnlineUpdater.SetTextVisibility( isActive );
        }

        public void SetPlayersOnlineUpdateData(App.Models.RealGameTypes realGameType, bool tournament) {
            playersOnlineUpdater.SetUpdateData(realGameType, tournament);
            EnablePlayersOnlineView();
        }

        private void EnablePlayersOnlineView() {
            playersOnlineUpdater.enabled = true;
        }
    }
}
