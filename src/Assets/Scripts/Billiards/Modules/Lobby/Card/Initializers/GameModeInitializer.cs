/*
 * Card initializer for a game-mode card such as quick game, tournament, practice, tutorial or
 * expert. Initialize finds the card button and GameModeController in the spawned object and clears
 * the level gate. It then sets the click action, interactability, title and players-online source.
 * The active state combines the serialized isActive flag with cup availability for tournament
 * cards. On click, the real game type is derived from the current game, adjusted for expert, and a
 * mode-specific FSM transition is fired.
 */
using Assets.Scripts.Billiards.App.Helpers;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby.Card.Initializers {
    public class GameModeInitializer : StrangeBehaviour, IInitializer {
        [SerializeField]
        GameModeType GameModeType;

        [SerializeField]
        string gameModeIDS = string.Empty;

        [SerializeField]
        bool isActive = true;

        [SerializeField]
        int initializeOrder;

        [Inject]
        public AppStateModel AppStateModel { get; set; }

        public int InitializeOrder {
            get {
                return initializeOrder;
            }

            set {
                initializeOrder = value;
            }
        }

        CardButtonController cardController;
        GameModeController gameModeController;

        public void Initialize(GameObject spawnedObject) {
            cardController = spawnedObject.GetComponentInChildren<CardButtonController>();
            gameModeController = spawnedObject.GetComponentInChildren<GameModeController>();
            // Must run before SetupCardController, because SetButtonInteractable forces false
            // while the gate is unset.
            cardController.levelRequirementMeet = true;
            SetupCardController();
            SetupGameModeController();
        }

        private void SetupCardController() {
            cardController.SetOnClickAction(
                () => ChooseGameMode(cardController, GameModeType, AppStateModel)
            );
            cardController.SetButtonInteractable(GetActiveState());
        }

        private void SetupGameModeController() {
            gameModeController.SetGameModeTitle(gameModeIDS);
            // Expert cards count players of the SnookerExpert real type. Other modes use the type
            // converted from the currently selected game.
            if (GameModeType == GameModeType.EXPERT) {
                gameModeController.SetPlayersOnlineUpdateData(
                    RealGameTypes.SnookerExpert,
                    GameModeType == GameModeType.TOURNAMENT
                );
            } else {
                var realGameType = GameTypesHelper.ConvertToRealGameType(AppStateModel.CurrentGame.Value);
                gameModeController.SetPlayersOnlineUpdateData(
                realGameType,
                GameModeType == GameModeType.TOURNAMENT
            );
            }
            gameModeController.SetActiveState(GetActiveState());
            // Runs after SetActiveState, which has already set visibility from the active state.
            // Practice cards therefore end up without an online count even when active.
            gameModeController.SetActivePlayersOnline(
                GameModeType != GameModeType.PRACTISE && GetActiveState()
            );
        }

        void ChooseGameMode(CardButtonController cardController, GameModeType gameModeType, AppStateModel appStateModel) {
            // Set before the switch so every transition sees the converted type. EXPERT overwrites
            // it with SnookerExpert and then fires the same transition as quick game.
            appStateModel.RealGameType = GameTypesHelper.ConvertToRealGameType(appStateModel.CurrentGame.Value);
            switch (gameModeType) {
                case GameModeType.QUICK_GAME:
                    appStateModel.FSM.ChangeState(AppTransitions.SELECT_GAME_MODE);
                    break;
                case GameModeType.TOURNAMENT:
                    appStateModel.FSM.ChangeState(AppTransitions.SELECT_CUP_MODE);
                    break;
                case GameModeType.PRACTISE:
                    appStateModel.FSM.ChangeState(AppTransitions.BEGIN_TRAINING);
                    break;
                case GameModeType.TUTORIAL:
                    appStateModel.FSM.ChangeState(AppTransitions.START_TUTORIAL);
					break;
                case GameModeType.EXPERT:
                    appStateModel.RealGameType = RealGameTypes.SnookerExpert;
                    appStateModel.FSM.ChangeState(AppTransitions.SELECT_GAME_MODE);
                    break;
                // Any other mode fires no transition, though the real game type has still been
                // updated.
                default:
                    break;
            }
        }

        private bool GetActiveState() {
            // Example: when the current game is not Snooker, a tournament card is inactive even if
            // isActive is true.
            if (GameModeType == GameModeType.TOURNAMENT && !IsCupAvailable())
                return false;

            return isActive;
        }

        private bool IsCupAvailable() {
            // True only when the current game is Snooker.
            return AppStateModel.CurrentGame.Value == GameTypes.Snooker || AppStateModel.CurrentGame.Value == GameTypes.Snooker;
        }
    }
}
