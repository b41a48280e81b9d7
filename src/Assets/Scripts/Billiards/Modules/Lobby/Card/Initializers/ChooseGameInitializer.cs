/*
 * Card initializer for the game-choice lobby. It wires the spawned card's button to select this
 * initializer's game type and passes that type to the card's content controller. On click, the
 * card is made inactive first. The chosen game and its converted real game type are then written
 * to AppStateModel, and only after that is the SELECT_GAME transition fired, so the next state
 * finds the model already set.
 */
using Assets.Scripts.Billiards.App.Helpers;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.Modules.Lobby.GameChooseLobby;
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby.Card.Initializers {
    public class ChooseGameInitializer : StrangeBehaviour, IInitializer {
        [SerializeField]
        private int initializeOrder;

        [SerializeField]
        private GameTypes GameType;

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

        CardButtonController buttonController;
        GameTypeContentController contentController;

        public void Initialize(GameObject spawnedObject) {
            buttonController = spawnedObject.GetComponentInChildren<CardButtonController>();
            contentController = spawnedObject.GetComponentInChildren<GameTypeContentController>();
            // The lambda captures this initializer, so the injected AppStateModel is read at click
            // time, not at setup.
            buttonController.SetOnClickAction(() => ChooseGameFromLobby(buttonController, AppStateModel, GameType));
            contentController.SetGameType(GameType);

        }

        static void ChooseGameFromLobby(CardButtonController buttonController, AppStateModel AppStateModel, GameTypes GameType) {
            buttonController.SetButtonInteractable(false);
            AppStateModel.CurrentGame = GameType;
            AppStateModel.RealGameType = GameTypesHelper.ConvertToRealGameType(GameType);
            AppStateModel.FSM.ChangeState(AppTransitions.SELECT_GAME);
        }
    }
}
