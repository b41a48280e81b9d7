/*
 * Builds the JSON payloads for analytics events. Each public Prepare method starts from
 * prepareBaseEvent, which stamps the event name and category plus player, device, platform and
 * login context from the injected models and Unity's SystemInfo, then appends event-specific
 * fields. Enum values are mostly written as lowercase names, while game types keep their own
 * casing. The methods only build data; callers hand the result to AnalyticsService.SendEvent.
 */
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Billiards.Modules.Table.Model;
using Assets.Scripts.Common.Helpers;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Analytics.Event
{
    public class AnalyticsEvents
    {
        [Inject]
        public PlayerGamestateModel PlayerGamestateModel { get; set; }

        [Inject]
        public AppStateModel AppStateModel { get; set; }

        [Inject]
        public ApplicationModel ApplicationModel { get; set; }

        [Inject]
        public ConfigModel ConfigModel { get; set; }

        [Inject]
        public LoginModel LoginModel { get; set; }

        /// <summary>
        /// Creates the fields shared by every event here. Player_ID falls back to 0 when the login
        /// model reports no login, so anonymous sessions still send a numeric ID. Affiliate,
        /// language and game ID come from the config and application models, and Login_type is read
        /// from LoginModel even when nobody is logged in.
        /// </summary>
        JSON prepareBaseEvent(string eventName, string eventCategory)
        {
            JSON baseEvent = new JSON();

            baseEvent.AddField("Event_name", eventName);
            baseEvent.AddField("Event_category", eventCategory);
            baseEvent.AddField("Player_ID", LoginModel.IsLoggedIn.Value ? PlayerGamestateModel.PlayerSocialModel.ID : 0);
            baseEvent.AddField("Affiliate_ID", ConfigModel.AffiliateId);
            baseEvent.AddField("IP", Network.player.ipAddress);
            baseEvent.AddField("Platform_ID", GetPlatform());
            baseEvent.AddField("Device_category", SystemInfo.deviceType.ToString().ToLowerInvariant());
            baseEvent.AddField("Language_ID", ApplicationModel.Language);
            baseEvent.AddField("Game_ID", ApplicationModel.GameID);
            baseEvent.AddField("Login_type", LoginModel.LoginType.Value.ToPrettyString());
            baseEvent.AddField("Device_ID", SystemInfo.deviceUniqueIdentifier);
            // The OS string is split on spaces. Its first word, lowercased, becomes OS_ID, and the
            // remaining words, rejoined with single spaces, become OS_version: "Name A B" gives
            // "name" and "A B", and a one-word string gives an empty version. Split always returns
            // at least one element, so FirstOrDefault has a value here.
            var osInfo = SystemInfo.operatingSystem.Split(' ');
            baseEvent.AddField("OS_ID", osInfo.FirstOrDefault().ToLowerInvariant());
            baseEvent.AddField("OS_version", string.Join(" ", osInfo.Skip(1).ToArray()));

            return baseEvent;
        }

        /// <summary>
        /// Collapses both web player platforms to "Web" and gives Android and iPhone fixed labels.
        /// Any other platform is reported by its RuntimePlatform enum name, for example
        /// WindowsPlayer.
        /// </summary>
        string GetPlatform()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.OSXWebPlayer:
                case RuntimePlatform.WindowsWebPlayer:
                    return "Web";
                case RuntimePlatform.Android:
                    return "Android";
                case RuntimePlatform.IPhonePlayer:
                    return "IOS";
                default:
                    return Application.platform.ToString();
            }
        }

        /// <summary>
        /// All counters and the game type come from the caller; only the base fields are read from
        /// the injected models.
        /// </summary>
        public JSON PrepareLevelUpEvent(int levelReached, int totalXp, int gamesPlayed, int GCWon, int GamesWon, GameTypes gameType)
        {
            JSON levelUpEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_LEVEL_UP, AnalyticsEventHelper.CATEGORY_PLAYER_INFO);
            levelUpEvent.AddField("Level_reached", levelReached);
            levelUpEvent.AddField("Total_XP", totalXp);
            levelUpEvent.AddField("Games_played", gamesPlayed);
            levelUpEvent.AddField("GC_won", GCWon);
            levelUpEvent.AddField("Games_won", GamesWon);
            levelUpEvent.AddField("Game_type", gameType.ToString());

            return levelUpEvent;
        }

        public JSON PrepareAchievementUnlockedEvent(string achievementId)
        {
            JSON achievementUnlockedEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_ACHIEVEMENT_UNLOCKED, AnalyticsEventHelper.CATEGORY_PLAYER_INFO);
            achievementUnlockedEvent.AddField("Achievement_id", achievementId);

            return achievementUnlockedEvent;
        }

        /// <summary>
        /// PreparePlayerLevels and PreparePlayerXp each build a nested object with one field per
        /// game type, keyed by the enum name and holding that game's Level or Xp. An empty
        /// dictionary gives an empty object.
        /// </summary>
        JSON PreparePlayerLevels(Dictionary<GameTypes, GameStatisticsModel> GameStatisticsModel)
        {
            var gamesLevel = new JSON();
            foreach (var stats in GameStatisticsModel)
            {
                gamesLevel.AddField(stats.Key.ToString(), stats.Value.Level);
            }
            return gamesLevel;
        }

        JSON PreparePlayerXp(Dictionary<GameTypes, GameStatisticsModel> GameStatisticsModel)
        {
            var gamesXp = new JSON();
            foreach (var stats in GameStatisticsModel)
            {
                gamesXp.AddField(stats.Key.ToString(), stats.Value.Xp);
            }
            return gamesXp;
        }

        /// <summary>
        /// Currency amounts are cast to int, dropping any fractional part. Level and XP are sent as
        /// nested per-game objects from the helpers above rather than as single numbers.
        /// </summary>
        public JSON PreparePlayerEnteredEvent(PlayerGamestateModel playerGamestateModel)
        {
            JSON playerEnteredEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_PLAYERD_ENTERED, AnalyticsEventHelper.CATEGORY_PLAYER_INFO);
            playerEnteredEvent.AddField("GC_state", (int)playerGamestateModel.PlayerInventoryModel.Gamechips);
            playerEnteredEvent.AddField("GP_state", (int)playerGamestateModel.PlayerInventoryModel.Gold);
            playerEnteredEvent.AddField("Level", PreparePlayerLevels(playerGamestateModel.GameStatisticsModel));
            playerEnteredEvent.AddField("XP", PreparePlayerXp(playerGamestateModel.GameStatisticsModel));
            playerEnteredEvent.AddField("Device_model", SystemInfo.deviceModel);
            playerEnteredEvent.AddField("Device_runs", ApplicationModel.DeviceRuns);
            

            return playerEnteredEvent;
        }

        /// <summary>
        /// Adds only the current screen size in pixels to the base fields; StartSessionCommand
        /// sends it right after the player-entered event.
        /// </summary>
        public JSON PrepareDebugInfoEvent()
        {
            JSON debugInfoEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_DEBUG_INFO, AnalyticsEventHelper.CATEGORY_DEBUG);
            debugInfoEvent.AddField("Resolution_width", Screen.width);
            debugInfoEvent.AddField("Resolution_height", Screen.height);

            return debugInfoEvent;
        }

        /// <summary>
        /// Carries no fields beyond the shared base ones; the event name alone records that a
        /// reconnection happened.
        /// </summary>
        public JSON PrepareReconnectionEvent()
        {
            JSON reconnectionEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_RECONNECTION, AnalyticsEventHelper.CATEGORY_DEBUG);

            return reconnectionEvent;
        }

        /// <summary>
        /// The stage depends on the app state machine at call time. PLAYING_GAME writes started,
        /// GAME_RESULTS writes ended plus a won or lost result, and any other state omits both
        /// fields. gameResult and its player and opponent results are read in every state, so they
        /// must be non-null even when the game has just started.
        /// </summary>
        public JSON PrepareGameStatusEvent(GameResultsModel gameResult, int stake, int GCstate, MatchTypes matchType, string activeCue, GameTypes gameType)
        {
            JSON gameStatusEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_GAME_STATUS, AnalyticsEventHelper.CATEGORY_GAMEPLAY);

            if (AppStateModel.FSM.CurrentState == AppStates.PLAYING_GAME)
            {
                gameStatusEvent.AddField("Game_stage", GameStages.Started.ToString().ToLowerInvariant());
            }
            else if (AppStateModel.FSM.CurrentState == AppStates.GAME_RESULTS)
            {
                gameStatusEvent.AddField("Game_stage", GameStages.Ended.ToString().ToLowerInvariant());
                gameStatusEvent.AddField("Game_result", gameResult.PlayerResultsModel.IsWinner ? GameResults.Won.ToString().ToLowerInvariant() : GameResults.Lost.ToString().ToLowerInvariant());
            }

            gameStatusEvent.AddField("Stake", stake);
            gameStatusEvent.AddField("Game_type", gameType.ToString());
            gameStatusEvent.AddField("Match_type", matchType.ToString().ToLowerInvariant());
            gameStatusEvent.AddField("GC_state", GCstate);
            gameStatusEvent.AddField("Cue_used", activeCue);

            // Win_type is written only for the winner. An opponent who conceded takes precedence
            // over one who disconnected, and anything else counts as a regular win.
            if (gameResult.PlayerResultsModel.IsWinner)
            {
                if (gameResult.OpponentResultsModel.PlayerConceded)
                    gameStatusEvent.AddField("Win_type", "surrender");
                else if (gameResult.OpponentResultsModel.PlayerDisconnect)
                    gameStatusEvent.AddField("Win_type", "disconnect");
                else
                    gameStatusEvent.AddField("Win_type", "regular");
            }

            return gameStatusEvent;
        }

        /// <summary>
        /// Game_type comes from the app's current game, so a current game must be set when this
        /// runs. Player and opponent levels are written only on Success; for other progress values
        /// the default 0 arguments are ignored.
        /// </summary>
        public JSON PrepareMatchingStatus(MatchingProgress matchingProgress, int playerLevel = 0, int opponentLevel = 0)
        {
            JSON matchingStatus = prepareBaseEvent(AnalyticsEventHelper.NAME_MATCHING_STATUS, AnalyticsEventHelper.CATEGORY_GAMEPLAY);

            matchingStatus.AddField("Matching_progress", matchingProgress.ToString().ToLowerInvariant());
            matchingStatus.AddField("Game_type", AppStateModel.CurrentGame.Value.ToString());
            
            if (matchingProgress == MatchingProgress.Success)
            {
                matchingStatus.AddField("Player_level", playerLevel);
                matchingStatus.AddField("Opponent_level", opponentLevel);
            }

            return matchingStatus;
        }

        /// <summary>
        /// At most one extra field follows the progress value: the step number for Progress, the
        /// start type for Ended, and nothing for any other status.
        /// </summary>
        public JSON PrepareTutorialStatusEvent(TutorialStatus tutorialStatus, int tutorialStep = 0, TutorialStartType startType = TutorialStartType.NotStartedYet)
        {
            JSON tutorialStatusEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_TUTORIAL_STATUS, AnalyticsEventHelper.CATEGORY_GAMEPLAY);
            tutorialStatusEvent.AddField("Tutorial_progress", tutorialStatus.ToString().ToLowerInvariant());

            if (tutorialStatus == TutorialStatus.Progress)
            {
                tutorialStatusEvent.AddField("Tutorial_step", tutorialStep);
            }
            else if (tutorialStatus == TutorialStatus.Ended)
            {
                tutorialStatusEvent.AddField("Start_type", startType.ToString().ToLowerInvariant());
            }

            return tutorialStatusEvent;
        }

        /// <summary>
        /// Eliminated records the round reached. Won records the round and adds GC_won only when
        /// that round is 2: Won with round 2 and prize 500 writes both fields, while Won with round
        /// 1 writes only Round_reached. Other progress values add nothing past stake and game type.
        /// </summary>
        public JSON PrepareTournamentStatusEvent(TournamentProgress tournamentProgress, int stake, GameTypes gameType, int roundReached = 0, int GCWon = 0)
        {
            JSON tournamentStatusEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_TOURNAMENT_STATUS, AnalyticsEventHelper.CATEGORY_GAMEPLAY);
            tournamentStatusEvent.AddField("Tournament_progress", tournamentProgress.ToString().ToLowerInvariant());
            tournamentStatusEvent.AddField("Stake", stake);
            tournamentStatusEvent.AddField("Game_type", gameType.ToString());

            if (tournamentProgress == TournamentProgress.Eliminated)
            {
                tournamentStatusEvent.AddField("Round_reached", roundReached);
            }
            else if (tournamentProgress == TournamentProgress.Won)
            {
                if(roundReached==2)
                    tournamentStatusEvent.AddField("GC_won", GCWon);
                tournamentStatusEvent.AddField("Round_reached", roundReached);
            }

            return tournamentStatusEvent;
        }

        /// <summary>
        /// Button_ID is written only for Ongoing, which SessionActiveButtonModel sends; the Start
        /// and End events from TrainingModeCommand use the empty default. Game_type is read from
        /// the app's current game.
        /// </summary>
        public JSON PrepareTrainingStatusEvent(TrainingStatuses trainingStatus, string ButtonID = "")
        {
            JSON trainingStatusEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_TRAINING_STATUS, AnalyticsEventHelper.CATEGORY_ACTIVITY);
            trainingStatusEvent.AddField("Training_status", trainingStatus.ToString().ToLowerInvariant());
            if (trainingStatus == TrainingStatuses.Ongoing)
            {
                trainingStatusEvent.AddField("Button_ID", ButtonID);
            }
            trainingStatusEvent.AddField("Game_type", AppStateModel.CurrentGame.Value.ToString());
            return trainingStatusEvent;
        }

        /// <summary>
        /// This method takes the purchase place as an enum, while PreparePurchaseSuccessEvent below
        /// takes it as a string; both are lowercased before being written.
        /// </summary>
        public JSON PreparePurchaseAttemptEvent(PurchasePlaces purchasePlace, PurchasedItems purchasedItem, int amountPurchased, string itemID)
        {
            JSON purchaseAttemptEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_PURCHASE_ATTEMPT, AnalyticsEventHelper.CATEGORY_MONETISATION);
            purchaseAttemptEvent.AddField("Purchased_item", purchasedItem.ToString().ToLowerInvariant());
            purchaseAttemptEvent.AddField("Amount_purchased", amountPurchased);
            purchaseAttemptEvent.AddField("Item_ID", itemID);
            purchaseAttemptEvent.AddField("Purchase_place", purchasePlace.ToString().ToLowerInvariant());

            return purchaseAttemptEvent;
        }

        public JSON PreparePurchaseSuccessEvent(string purchasePlace, PurchasedItems purchasedItem, int amountPurchased, string itemID, string currencyUsed, int currencySpend)
        {
            JSON purchaseSuccessEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_PURCHASE_SUCCESS, AnalyticsEventHelper.CATEGORY_MONETISATION);
            purchaseSuccessEvent.AddField("Purchased_item", purchasedItem.ToString().ToLowerInvariant());
            purchaseSuccessEvent.AddField("Amount_purchased", amountPurchased);
            purchaseSuccessEvent.AddField("Item_ID", itemID);
            purchaseSuccessEvent.AddField("Currency_used", currencyUsed);
            purchaseSuccessEvent.AddField("Currency_spent", currencySpend);
            purchaseSuccessEvent.AddField("Purchase_place", purchasePlace.ToLowerInvariant());

            return purchaseSuccessEvent;
        }

        /// <summary>
        /// Gold amounts go to GP_collected and every other currency type to GC_collected, so
        /// exactly one collected field is present.
        /// </summary>
        public JSON PrepareBonusStatusEvent(BonusTypes bonusType, CurrencyTypes currencyType, int collectedAmount)
        {
            JSON bonusStatusEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_BONUS_STATUS, AnalyticsEventHelper.CATEGORY_BONUS);
            bonusStatusEvent.AddField("Bonus_type", bonusType.ToString().ToLowerInvariant());
            if (currencyType == CurrencyTypes.Gold)
            {
                bonusStatusEvent.AddField("GP_collected", collectedAmount);
            }
            else
            {
                bonusStatusEvent.AddField("GC_collected", collectedAmount);
            }

            return bonusStatusEvent;
        }

        public JSON PrepareSessionFunnelStepEvent(FunnelSteps stepName)
        {
            JSON sessionFunnelStepEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_SESSION_FUNNEL_STEP, AnalyticsEventHelper.CATEGORY_FUNNEL);
            sessionFunnelStepEvent.AddField("Step_name", stepName.ToString().ToLowerInvariant());

            return sessionFunnelStepEvent;
        }

        /// <summary>
        /// Filed under the mobile_only category; the loginType argument is written as passed,
        /// without lowercasing.
        /// </summary>
        public JSON PrepareLoginStatus(LoginStatuses loginStatus, string loginType)
        {
            JSON loginStatusEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_LOGIN_STATUS, AnalyticsEventHelper.CATEGORY_MOBILE_ONLY);
            loginStatusEvent.AddField("Login_status", loginStatus.ToString().ToLowerInvariant());
            loginStatusEvent.AddField("Login_type", loginType);

            return loginStatusEvent;
        }

        /// <summary>
        /// Both version strings are written as given; only the status enum is lowercased.
        /// </summary>
        public JSON PrepareAppUpdateStatus(UpdateStatus updateStatus, string updateVersion, string currentVersion)
        {
            JSON updateStatusEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_UPDATE_STATUS, AnalyticsEventHelper.CATEGORY_MOBILE_ONLY);
            updateStatusEvent.AddField("Update_status", updateStatus.ToString().ToLowerInvariant());
            updateStatusEvent.AddField("Update_version", updateVersion);
            updateStatusEvent.AddField("Current_version", currentVersion);

            return updateStatusEvent;
        }

        /// <summary>
        /// Tooltip_status is fixed to "displayed", so only the tooltip ID varies between these
        /// events.
        /// </summary>
        public JSON PrepareTooltipStatusEvent(TooltipID tooltipID)
        {
            JSON tooltipStatusEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_TOOLTIP_STATUS, AnalyticsEventHelper.CATEGORY_UI);
            tooltipStatusEvent.AddField("Tooltip_status", "displayed");
            tooltipStatusEvent.AddField("Tooltip_ID", tooltipID.ToString().ToLowerInvariant());
            return tooltipStatusEvent;
        }

        /// <summary>
        /// App_state holds the state machine's current state in uppercase, unlike the lowercased
        /// enums elsewhere.
        /// </summary>
        public JSON PrepareButtonClickedEvent(ButtonID buttonID)
        {
            JSON buttonClickedEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_BUTTON_CLICKED, AnalyticsEventHelper.CATEGORY_UI);
            buttonClickedEvent.AddField("Button_ID", buttonID.ToString().ToLowerInvariant());
            buttonClickedEvent.AddField("App_state", AppStateModel.FSM.CurrentState.ToString().ToUpperInvariant());
            return buttonClickedEvent;
        }

        /// <summary>
        /// Uses the traffic_source event name under player_info with the source fixed to
        /// push_notification; both IDs are written as given.
        /// </summary>
        public JSON PrepareOpenedFromNotificationEvent(string notificationId, string ids)
        {
            JSON openedFromNotificationEvent = prepareBaseEvent(AnalyticsEventHelper.NAME_TRAFFIC_SOURCE, AnalyticsEventHelper.CATEGORY_PLAYER_INFO);
            openedFromNotificationEvent.AddField("Traffic_source", "push_notification");
            openedFromNotificationEvent.AddField("Notification_ID", notificationId);
            openedFromNotificationEvent.AddField("Push_IDS", ids);

            return openedFromNotificationEvent;
        }

        /// <summary>
        /// Reuses the bonus_status name and bonus category, so scratchcard rewards arrive in the
        /// same shape as PrepareBonusStatusEvent output, with Bonus_type fixed to scratch. The long
        /// coin count is written as a float, which holds whole numbers exactly only up to
        /// 16,777,216.
        /// </summary>
        public JSON PrepareScratchcardAwardedEvent(long coins)
        {
            JSON eventJSON = prepareBaseEvent(AnalyticsEventHelper.NAME_BONUS_STATUS, AnalyticsEventHelper.CATEGORY_BONUS);
            eventJSON.AddField("Bonus_type", "scratch");
            eventJSON.AddField("GC_collected", (float)coins);
            return eventJSON;
        }
    }
}
