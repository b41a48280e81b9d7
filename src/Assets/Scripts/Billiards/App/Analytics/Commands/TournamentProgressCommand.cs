/*
 * Reports a tournament progress change to analytics. The stake and real prize come from the cup
 * configuration for the current game and stake, and the round reached comes from the table
 * connection model. Nothing is built or sent unless a current game is set.
 */
using Assets.Scripts.Billiards.App.Analytics.Event;
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.App.Analytics.Service;
using Assets.Scripts.Billiards.App.Models;
using strange.extensions.command.impl;

namespace Assets.Scripts.Billiards.App.Analytics.Commands
{
    public class TournamentProgressCommand : Command
    {
        [Inject]
        public AnalyticsEvents AnalyticsEvents { get; set; }

        [Inject]
        public AnalyticsService AnalyticsService { get; set; }

        [Inject]
        public TournamentProgress TournamentProgress { get; set; }

        [Inject]
        public ConfigModel ConfigModel { get; set; }

        [Inject]
        public TableConnectionModel TableConnectionModel { get; set; }

        [Inject]
        public AppStateModel AppStateModel { get; set; }

        public override void Execute()
        {
            if (AppStateModel.CurrentGame != null)
            {
                JSON tournamentStatusEvent = PrepareTournamentStatusEvent(TournamentProgress);
                AnalyticsService.SendEvent(tournamentStatusEvent);
            }
        }

        JSON PrepareTournamentStatusEvent(TournamentProgress tournamentProgress)
        {
            // Both values come from the same table config entry, and the lookups run for every
            // progress value, so both keys must exist even when the prize is not reported.
            int GCWon = ConfigModel.CupConfigs[AppStateModel.CurrentGame.Value].TableConfigs[AppStateModel.CurrentStake].RealPrize;
            int stake = ConfigModel.CupConfigs[AppStateModel.CurrentGame.Value].TableConfigs[AppStateModel.CurrentStake].RealCost;

            // Won passes both round and prize, and Eliminated passes only the round. Any other
            // progress passes neither, leaving the optional arguments at 0.
            switch (tournamentProgress)
            {
                case TournamentProgress.Won:
                    return AnalyticsEvents.PrepareTournamentStatusEvent(tournamentProgress, stake, AppStateModel.CurrentGame.Value, TableConnectionModel.TournamentRound, GCWon);
                case TournamentProgress.Eliminated:
                    return AnalyticsEvents.PrepareTournamentStatusEvent(tournamentProgress, stake, AppStateModel.CurrentGame.Value, TableConnectionModel.TournamentRound);
                default:
                    return AnalyticsEvents.PrepareTournamentStatusEvent(tournamentProgress, stake, AppStateModel.CurrentGame.Value);
            }
        }
    }
}
