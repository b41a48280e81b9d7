/*
 * Holds prefab path strings built by concatenating const folder prefixes, so each value is fixed
 * at compile time. Folder constants mostly end in a slash and leaf names are appended bare, with
 * the exceptions noted below.
 */
namespace Assets.Scripts.Common.Helpers
{
    public class ResourcePath
    {
        /// <summary>
        /// Root prefix that the other folder constants extend, except STREAMING_ACHIEVEMENTS and
        /// MODAL_WINDOW, which is spelled out in full.
        /// </summary>
        public const string PREFABS = "Prefabs/";

        //Shop
        public const string SHOP = PREFABS + "Shop/";
        public const string SHOP_SCENE_PREFAB = SHOP + "ShopScene";
        
        //Lobby
        public const string LOBBY = PREFABS + "Lobby/";

        //Multiplayer
        public const string MULTIPLAYER = PREFABS + "Table/Multiplayer/";
        /// <summary>
        /// Resolves to "Prefabs/Table/Multiplayer/MultiplayerTableScene".
        /// </summary>
        public const string MULTIPLAYER_TABLE = MULTIPLAYER + "MultiplayerTableScene";
        public const string MULTIPLAYER_TABLE_CONNECTION = MULTIPLAYER + "MultiplayerTableConnection";

        //Singleplayer
        public const string SINGLEPLAYER = PREFABS + "Table/Singleplayer";
        /// <summary>
        /// SINGLEPLAYER has no trailing slash, so the leaf adds its own, giving
        /// "Prefabs/Table/Singleplayer/SingleplayerTableScene". TUTORIAL and its two leaves follow
        /// the same pattern.
        /// </summary>
        public const string SINGLEPLAYER_TABLE = SINGLEPLAYER + "/SingleplayerTableScene";

        //Table Shared
        public const string TABLE_SHARED = PREFABS + "Table/Shared/";
        public const string TABLE_PULSING_BALL_HIGHLIGHT = TABLE_SHARED + "PulsingBallHighlight";

        //Tutorial
        public const string TUTORIAL = PREFABS + "Table/Tutorial";
        public const string TUTORIAL_TABLE = TUTORIAL + "/TutorialTableScene";
        public const string RADIAL_WAVE = TUTORIAL + "/RadialWave";

        //ResultsScreen
        public const string RESULTS_SCREEN = PREFABS + "Table/Multiplayer/ResultsScreen/ResultsScreen";   
        /// <summary>
        /// RESULTS_SCREEN, FRIENDS_RESULTS_SCREEN and CUP_RESULTS_SCREEN all resolve to the same
        /// "Prefabs/Table/Multiplayer/ResultsScreen/ResultsScreen".
        /// </summary>
        public const string FRIENDS_RESULTS_SCREEN = PREFABS + "Table/Multiplayer/ResultsScreen/ResultsScreen";   

        //PlayerProfile
        public const string PLAYER_PROFILE = PREFABS + "PlayerProfile/";

        //Rankings
        public const string RANKINGS = PREFABS + "Rankings/";

        //Cup
        public const string CUP = LOBBY + "Cup/";
        public const string FRIENDS_RANKINGS = PREFABS + "FriendsRankings/";

        //LOBBY
        public const string LOBBY_NOTIFICATIONS = LOBBY + "Notifications/";


        //BONUS WINDOW
        public const string BONUS_WINDOW = PREFABS + "Windows/Bonus/SnookerBonusWindow";

        //FeedbackWindow
        public const string FEEDBACK_WINDOW = PREFABS + "FeedbackWindow/FeedbackWindow";

        //WINDOWS
        public const string WINDOWS = PREFABS + "Windows/";
        /// <summary>
        /// Written as a literal, but it is the same string as WINDOWS + "ModalWindow".
        /// </summary>
        public const string MODAL_WINDOW = "Prefabs/Windows/ModalWindow";
        public const string WINDOW_BUTTONS = PREFABS + "Windows/Buttons/";   

        public const string CUP_RESULTS_SCREEN = PREFABS + "Table/Multiplayer/ResultsScreen/ResultsScreen";
        /// <summary>
        /// Spelled out in full, yet equal to CUP + "WinnerScreen/CupWinnerScreen", since CUP is
        /// "Prefabs/Lobby/Cup/".
        /// </summary>
        public const string CUP_WINNER_SCREEN =  PREFABS + "Lobby/Cup/WinnerScreen/CupWinnerScreen";


        public const string APPLICATION = PREFABS + "Application/";

		//AssetManager
		public const string ASSET_MANAGER = PREFABS + "AssetManager/";
        public const string LOADING_SCREEN = ASSET_MANAGER + "LoadingScreen";

        public const string TABLE = PREFABS + "Table/";
        public const string ACHIEVEMENTS_NOTIFICATION = TABLE + "AchievementsNotification/";
        /// <summary>
        /// Resolves to "Prefabs/Table/AchievementsNotification/AchievementNotification".
        /// </summary>
        public const string ACHIEVEMENT_NOTIFICATION_WINDOW = ACHIEVEMENTS_NOTIFICATION + "AchievementNotification";

        /// <summary>
        /// Starts with a slash and does not extend PREFABS, unlike the other constants.
        /// </summary>
        public const string STREAMING_ACHIEVEMENTS = "/TempAchievements/";
        
        //Preloader
        public const string CHECK_MAINTENANCE = PREFABS + "Preloader/CheckMaintenance";


        //Scratch cards
        public const string SCRATCH = PREFABS + "Scratch/";
        public const string SCRATCH_CARDS_WINDOW = SCRATCH + "ScratchCardsWindow";

        //Daily bonus
        public const string DAILY_BONUS = PREFABS + "DailyBonus/";
        public const string DAILY_BONUS_TICKET_SCREEN = DAILY_BONUS + "DailyBonusTicketScreen";
        public const string DAILY_BONUS_SUITCASE_SCREEN = DAILY_BONUS + "DailyBonusSuitcaseScreen";

        //Snooker windows
        public const string SNOOKER_WINDOWS = WINDOWS + "Snooker/";
        /// <summary>
        /// Nests under WINDOWS, giving "Prefabs/Windows/Snooker/SnookerCongratulationsWindow".
        /// </summary>
        public const string SNOOKER_CONGRATULATIONS_WINDOW = SNOOKER_WINDOWS + "SnookerCongratulationsWindow";
    }
}
