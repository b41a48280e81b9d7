/*
 * Waits for the next player-info update after a session starts, then sends two analytics events: a
 * snapshot of the player's currency, levels and XP, followed by a debug event with the screen
 * resolution.
 */
using Assets.Scripts.Billiards.App.Analytics.Event;
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.App.Analytics.Service;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Billiards.App.Signals;
using strange.extensions.command.impl;

namespace Assets.Scripts.Billiards.App.Analytics.Commands
{
    public class StartSessionCommand : Command
    {
        [Inject]
        public AnalyticsEvents AnalyticsEvents { get; set; }

        [Inject]
        public PlayerInfoUpdatedSignal PlayerInfoUpdated { get; set; }

        [Inject]
        public PlayerGamestateModel PlayerGamestateModel { get; set; }

        [Inject]
        public AnalyticsService AnalyticsService { get; set; }

        public override void Execute()
        {
            // AddOnce detaches the listener after its first call, so each run of this command
            // reports only one player-entered event, however often player info changes later.
            PlayerInfoUpdated.AddOnce(SendPlayerEnteredEvent);
        }

        private void SendPlayerEnteredEvent()
        {
            JSON playerEnteredEvent = AnalyticsEvents.PreparePlayerEnteredEvent(PlayerGamestateModel);
            AnalyticsService.SendEvent(playerEnteredEvent);

            JSON debugInfoEvent = AnalyticsEvents.PrepareDebugInfoEvent();
            AnalyticsService.SendEvent(debugInfoEvent);
        }
    }
}
