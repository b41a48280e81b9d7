/*
 * Client-side wrapper for the game-state server's request and response messages. InitHandlers runs
 * after injection and registers each injected signal under a message id with MessageHandler, so a
 * message received under that id is dispatched to the signal as its raw data string. The other
 * methods build a JSON body and send it under a message id. Callers send requests through this
 * class and listen on the signals for results; in this class the shared id is the only link
 * between a request and what comes back.
 */
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Common.Models;
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.injector.api;

namespace Assets.Scripts.Billiards.App.Services.Player
{
    public class PlayerService : IPlayerService
    {
        [Inject]
        public OnLoadConfigMessageSignal OnLoadConfig { get; set; }

        [Inject]
        public OnLoadGamestateMessageSignal OnLoadGamestate { get; set; }

        [Inject]
        public OnGamestateGameResultsSignal OnGamestateGameResultsSignal { get; set; }

        [Inject]
        public OnGetPlayerProfileSignal OnGetPlayerProfile { get; set; }

        [Inject]
        public OnLoadGamesInfoMessageSignal OnLoadGameInfoMessage { get; set; }

        [Inject]
        public OnSubscribeToTournamentSignal OnSubscribeToTournament { get; set; }

        [Inject]
        public OnFriendsTotalWinnigsSignal OnFriendsTotalWinningsSignal { get; set; }

        [Inject]
        public OnOnlineFriendsSignal OnFriendsOnlineSignal { get; set; }

        [Inject]
        public OnAchievementsGrantedMessageSignal OnAchievementsGrantedMessageSignal { get; set; }

        [Inject]
        public OnChangeLanguageMessageSignal OnChangeLanguageMessageSignal { get; set; }

        [Inject]
        public OnWarmupBonusGrantedSignal OnWarmupBonusGrantedSignal { get; set; }

        [Inject]
        public OnGetProgressiveBonusSignal OnGetProgressiveBonusSignal { get; set; }

        [Inject]
        public IMessageHandler MessageHandler { get; set; }

        [Inject]
        public ConfigModel ConfigModel { get; set; }

        [Inject]
        public OnCollectProgressiveBonusSignal OnCollectProgressiveBonusSignal { get; set;}

        /// <summary>
        /// Registrations use the same id strings as the request methods. For example, LoadConfig
        /// sends "load_config", and a message received under "load_config" is routed to
        /// OnLoadConfig.
        /// </summary>
        [PostConstruct]
        public void InitHandlers()
        {
            MessageHandler.AddMessageHandler("load_config", OnLoadConfig);
            MessageHandler.AddMessageHandler("game_state_load", OnLoadGamestate);
            MessageHandler.AddMessageHandler("gs_game_results", OnGamestateGameResultsSignal);
            MessageHandler.AddMessageHandler("get_player_profile", OnGetPlayerProfile);
            MessageHandler.AddMessageHandler("get_current_games_info", OnLoadGameInfoMessage);
            MessageHandler.AddMessageHandler("subscribe_to_tournament_req", OnSubscribeToTournament);
            MessageHandler.AddMessageHandler("get_friends_total_winnings", OnFriendsTotalWinningsSignal);
            MessageHandler.AddMessageHandler("online_friends", OnFriendsOnlineSignal);
            MessageHandler.AddMessageHandler("achievements_granted", OnAchievementsGrantedMessageSignal);
            MessageHandler.AddMessageHandler("change_language", OnChangeLanguageMessageSignal);
            MessageHandler.AddMessageHandler("get_progressive_bonus", OnGetProgressiveBonusSignal);
            MessageHandler.AddMessageHandler("bonus_warmup_granted", OnWarmupBonusGrantedSignal);
            MessageHandler.AddMessageHandler("collect_progressive_bonus", OnCollectProgressiveBonusSignal);
        }

        /// <summary>
        /// Sends game_state_load with an empty body. The LoadGameState(int, string) overload sends
        /// the same id with user_id and game_id, and messages under that id reach OnLoadGamestate.
        /// </summary>
        public void LoadGamestate()
        {
            MessageHandler.SendMessage("game_state_load", string.Empty);
        }

        public void LoadConfig()
        {
            var json = new JSON();
            // int.Parse throws a FormatException when AffiliateId is not an integer string and an
            // ArgumentNullException when it is null, so nothing is sent in either case. A value of
            // "12", for example, is sent as the number 12.
            json.AddField("affiliate_id", int.Parse(ConfigModel.AffiliateId));
            MessageHandler.SendMessage("load_config", json.Print());
        }

        /// <summary>
        /// Like set_social_info and change_settings, session_started is only sent; InitHandlers
        /// registers no signal under these ids.
        /// </summary>
        public void StartSession()
        {
            MessageHandler.SendMessage("session_started", string.Empty);
        }

        public void LoadGameState(int playerID, string gameType)
        {
            var json = new JSON();
            json.AddField("user_id", playerID);
            json.AddField("game_id", gameType);
            MessageHandler.SendMessage("game_state_load", json.Print());
        }

        public void LoadPlayerProfile(int playerID)
        {
            var json = new JSON();
            json.AddField("user_id", playerID);
            MessageHandler.SendMessage("get_player_profile", json.Print());
        }

        public void SetSocialInfo(string nick, string imgUrl, string country, string uid)
        {
            var json = new JSON();
            json.AddField("nick", nick);
            json.AddField("img_url", imgUrl);
            json.AddField("country", country);
            json.AddField("uid", uid);
            MessageHandler.SendMessage("set_social_info", json.Print());
        }

        /// <summary>
        /// Each flag is sent as 1 or 0. For example, musicEnabled true, soundEnabled false,
        /// chatEnabled true and autoReconnect false give sound_enabled 0, music_enabled 1,
        /// chat_enabled 1 and auto_reconnect_enabled 0.
        /// </summary>
        public void SetSettings(bool musicEnabled, bool soundEnabled, bool chatEnabled, bool autoReconnect)
        {
            var json = new JSON();
            json.AddField("sound_enabled", soundEnabled ? 1 : 0);
            json.AddField("music_enabled", musicEnabled ? 1 : 0);
            json.AddField("chat_enabled", chatEnabled ? 1 : 0);
            json.AddField("auto_reconnect_enabled", autoReconnect ? 1 : 0);
            MessageHandler.SendMessage("change_settings", json.Print());
        }

        /// <summary>
        /// tournament_type is always "cup", and nick is sent under the key user_name.
        /// </summary>
        public void SubscribeToTournament(string nick, string imgUrl, string country, int configId, int tableId, string gameId)
        {
            var json = new JSON();
            json.AddField("user_name", nick);
            json.AddField("country", country);
            json.AddField("config_id", configId);
            json.AddField("table_id", tableId);
            json.AddField("img_url", imgUrl);
            json.AddField("game_id", gameId);
            json.AddField("tournament_type", "cup");
            MessageHandler.SendMessage("subscribe_to_tournament_req", json.Print());
        }

        public void LoadGamesInfo()
        {
            MessageHandler.SendMessage("get_current_games_info", string.Empty);
        }

        /// <summary>
        /// The game id is fixed to "pool_8", so this method cannot request rankings for any other
        /// game.
        /// </summary>
        public void GetFriendRankings()
        {
            JSON json = new JSON();
            json.AddField("game_id", "pool_8");
            MessageHandler.SendMessage("get_friends_total_winnings", json.Print());
        }

        /// <summary>
        /// Uses the same get_progressive_bonus id as the OnGetProgressiveBonusSignal registration;
        /// CollectProgressiveBonus matches collect_progressive_bonus in the same way.
        /// </summary>
        public void LoadDailyBonus()
        {
            MessageHandler.SendMessage("get_progressive_bonus", string.Empty);
        }

        public void CollectProgressiveBonus()
        {
            MessageHandler.SendMessage("collect_progressive_bonus", string.Empty);
        }
    }
}
