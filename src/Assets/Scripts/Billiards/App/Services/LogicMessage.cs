/*
 * Holds the string names used as message keys with the message handler, both when sending requests
 * and when registering reply signals. The services in this document send and register under these
 * constants, so matching depends on the exact text of each value. Several values differ from their
 * constant names, and two constants share one value.
 */
namespace Assets.Scripts.Billiards.App.Services
{
    // Methods names for messages from and to Logic
    class LogicMessage
    {
        public const string SESSION_STARTED = "session_started";

        public const string LOAD_CONFIG = "load_config";

        public const string LOAD_GAMESTATE = "game_state_load";

        public const string SET_SOCIAL_INFO = "set_social_info";

        public const string CHANGE_SETTINGS = "change_settings";

        /// <summary>
        /// Also the key that FindGameService removes when the lobby closes.
        /// </summary>
        public const string FIND_GAME = "find_game";

        public const string FIND_GAME_EXIT = "find_game_exit";

        public const string BUY_ITEM = "buy_item";

        public const string BUY_CUE = "buy_cue";

        public const string SELECT_CUE = "select_cue";

        public const string SCRATCH_CARDS_PURCHASED = "scratch_cards_purchased";

        public const string TRICKS_PURCHASED = "tricks_purchased";

        /// <summary>
        /// Same text as BUY_CUE, so registering under either constant uses one key.
        /// </summary>
        public const string CUE_PURCHASED = "buy_cue";

        public const string GOLD_PURCHASED = "gift_points_purchased";

        public const string GAMECHIPS_PURCHASED = "coins_purchased";

        public const string GET_PLAYER_PROFILE = "get_player_profile";

        public const string GAME_ENDED = "game_ended";

        /// <summary>
        /// The value is spelled "game_cancelled"; matching uses this exact text.
        /// </summary>
        public const string GAME_CANCELED = "game_cancelled";

        public const string RESULTS = "results";
        
        public const string USE_TRICK = "use_trick";

        public const string GET_CURRENT_GAMES_INFO = "get_current_games_info";

        public const string GAMESTATE_GAME_RESULTS = "gs_game_results";

        public const string REMATCH = "rematch";

        public const string ONLINE_FRIENDS = "online_friends";

        public const string FRIENDS_AVAILABILITY_UPDATE = "friends_availability_updated";

        /// <summary>
        /// Unlike most values, this one ends in "_req".
        /// </summary>
        public const string SUBSCRIBE_TO_TOURNAMENT = "subscribe_to_tournament_req";

        /// <summary>
        /// The value refers to total winnings rather than to rankings.
        /// </summary>
        public const string GET_FRIENDS_RANKINGS = "get_friends_total_winnings";

        public const string GET_RANKINGS = "get_rankings";

        public const string INVITE_OPONENT = "invite_oponent";

        public const string CANCEL_INVITE = "cancel_invite";

        public const string ACCEPT_INVITE = "accept_invite";

        public const string CHALLENGE = "challenge";

        /// <summary>
        /// Used by BonusService for both sending and registering, so it must stay identical in both
        /// places; matching is by this exact text.
        /// </summary>
        public const string COLLECT_COINS_BONUS = "collect_coins_bounus";

        public const string REWARD_MOBILE_MIGRATION = "reward_mobile_migration";

        public const string COLLECT_WARMUP_BONUS = "collect_warmup_bonus";

        public const string ACHIEVEMENTS_GRANTED = "achievements_granted";

        public const string BONUS_WARMUP_GRANTED = "bonus_warmup_granted";

        public const string CHANGE_LANGUAGE = "change_language";

        public const string GET_SCRATCH_CARD = "get_scratch_card";

        public const string SCRATCH_CARD_CHARGED = "scratch_card_charged";

        public const string AWARD_SCRATCH_CARD_PRIZE = "award_scratch_card_prize";

        public const string GET_PROGRESSIVE_BONUS = "get_progressive_bonus";

        public const string COLLECT_PROGRESSIVE_BONUS = "collect_progressive_bonus";

    }
}
