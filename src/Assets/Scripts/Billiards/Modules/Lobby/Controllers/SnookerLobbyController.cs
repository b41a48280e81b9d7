/*
 * On Start, sets snooker and its converted real game type in AppStateModel, then fires the
 * SELECT_GAME transition.
 */
using Assets.Scripts.Billiards.App.Helpers;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Lobby.Controllers
{
    public class SnookerLobbyController : StrangeBehaviour
    {
        [Inject]
        public AppStateModel AppStateModel { get; set; }

        private GameTypes GameType = GameTypes.Snooker;

        protected override void Start()
        {
            base.Start();
            TransitionToSnookerLobby();
        }

        private void TransitionToSnookerLobby()
        {
            // Both game fields are set before the transition, so anything reacting to the state
            // change already sees snooker.
            AppStateModel.CurrentGame = GameType;
            AppStateModel.RealGameType = GameTypesHelper.ConvertToRealGameType(GameType);
            AppStateModel.FSM.ChangeState(AppTransitions.SELECT_GAME);
        }
    }
}
