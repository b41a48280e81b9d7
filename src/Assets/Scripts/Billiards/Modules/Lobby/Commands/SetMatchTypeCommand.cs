/*
 * Sets TableConnectionModel.MatchType from the state the app's state machine has just entered.
 * Player matching gives Regular, friend matching gives Challenge, and cup matching gives
 * Tournament.
 */
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Common.Helpers;
using strange.extensions.command.impl;

namespace Assets.Scripts.Billiards.Modules.Lobby.Commands
{
    public class SetMatchTypeCommand : Command
    {
        [Inject]
        public FSMStateChangedArgs<AppStates, AppTransitions> stateChangedData { get; set; }

        [Inject]
        public TableConnectionModel TableConnectionModel { get; set; }

        public override void Execute()
        {
            // Any other state leaves the previous MatchType in place.
            if (stateChangedData.CurrentState == AppStates.MATCHING_PLAYERS)
            {
                TableConnectionModel.MatchType = MatchTypes.Regular;
            }
            else if (stateChangedData.CurrentState == AppStates.MATCHING_FRIENDS)
            {
                TableConnectionModel.MatchType = MatchTypes.Challenge;
            }
            else if (stateChangedData.CurrentState == AppStates.MATCHING_CUP_PLAYERS)
            {
                TableConnectionModel.MatchType = MatchTypes.Tournament;
            }
        }
    }
}
