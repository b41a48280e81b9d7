/*
 * Tests the server connection handler and the services that send requests over it, using the fake
 * SGS connection in TestApp. Each test records how many messages were sent before its calls, and
 * Sent(before) returns the later ones as the message id, a space, then the data, which is empty
 * when a request has none. Incoming messages are injected with app.Reply or app.Sgs.QueueMessage
 * after app.Connect and reach listeners of the signal tied to their id. One test also checks that
 * lobby widgets turn a games-info reply into player counts.
 */
using System.Linq;
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Billiards.App.Services;
using Assets.Scripts.Billiards.App.Services.FindGame;
using Assets.Scripts.Billiards.App.Services.FriendChallenge;
using Assets.Scripts.Billiards.App.Services.Item;
using Assets.Scripts.Billiards.App.Services.Player;
using Assets.Scripts.Billiards.App.Services.RematchService;
using Assets.Scripts.Billiards.App.Services.VirtualPayment;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.Modules.Lobby;
using Assets.Scripts.Billiards.Modules.Lobby.Buttons.GameModeLobby;
using Assets.Scripts.Billiards.Modules.Lobby.Buttons.StakeLobby;
using Gamedesire.SGS;
using Gamedesire.SGS.Applogic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Billiards.Tests.TestApp;

namespace Billiards.Tests
{
    public class ServerTests
    {
        /// <summary>
        /// A queued load_config stays in the handler's queue until PollMessages. Polling passes its
        /// raw JSON to OnLoadConfigMessageSignal and empties the queue. The connected signal fires
        /// once, and the status reads Connected until Disconnect moves it to Disconnected.
        /// </summary>
        [Fact]
        public void ConnectRoutesARegisteredReplyAndDisconnects()
        {
            var app = TestApp.Start();
            var connected = 0;
            string config = null;
            app.Get<SGSConnectedSignal>().AddListener((s, e) => connected++);
            app.Get<OnLoadConfigMessageSignal>().AddListener(d => config = d);

            var handler = app.Connect();
            app.Sgs.QueueMessage("load_config", "{\"a\":1}");
            Assert.True(handler.AreRemainingMessagesInQueue());
            handler.PollMessages();

            Assert.Equal(1, connected);
            Assert.Equal("{\"a\":1}", config);
            Assert.False(handler.AreRemainingMessagesInQueue());
            Assert.Equal(SimpleConnectionStatuses.Connected, handler.GetCurrentSimpleConnectionStatus());
            handler.Disconnect();
            Assert.Equal(ConnectionStatuses.Disconnected, handler.GetCurrentConnectionStatus());
        }

        /// <summary>
        /// A reply with no registered id is dropped without reaching any listener. game_state_load
        /// is delivered once, and after RemoveMessageHandler the second reply no longer reaches the
        /// signal, so calls stays at 1.
        /// </summary>
        [Fact]
        public void UnknownIdIsDroppedAndARemovedHandlerIsNoLongerCalled()
        {
            var app = TestApp.Start();
            var calls = 0;
            app.Get<OnLoadGamestateMessageSignal>().AddListener(d => calls++);
            var handler = app.Connect();

            app.Reply("no_such_message", "{}");
            app.Reply("game_state_load", "{}");
            handler.RemoveMessageHandler("game_state_load");
            app.Reply("game_state_load", "{}");

            Assert.Equal(1, calls);
            Assert.False(handler.AreRemainingMessagesInQueue());
        }

        /// <summary>
        /// Each call sends exactly one message, in call order. The affiliate id string "12" goes
        /// out as the number 12, and both gamestate loads use game_state_load, with and without
        /// data. SetSettings(true, false, true, false) is expected as sound 0, music 1, chat 1 and
        /// auto-reconnect 0. The tournament request adds tournament_type "cup", and the friend
        /// rankings request names the game "pool_8".
        /// </summary>
        [Fact]
        public void PlayerServiceSendsEachRequestWithItsFields()
        {
            var app = TestApp.Start();
            app.Get<ConfigModel>().AffiliateId = "12";
            var player = app.Get<IPlayerService>();
            var before = app.Sgs.SentMessages.Count;

            player.LoadConfig();
            player.LoadGamestate();
            player.StartSession();
            player.LoadGameState(5, "pool8");
            player.LoadPlayerProfile(6);
            player.SetSocialInfo("Ann", "a.png", "PL", "u1");
            player.SetSettings(true, false, true, false);
            player.SubscribeToTournament("Ann", "a.png", "PL", 3, 4, "snooker");
            player.LoadGamesInfo();
            player.GetFriendRankings();
            player.LoadDailyBonus();
            player.CollectProgressiveBonus();

            Assert.Equal(new[]
            {
                "load_config {\"affiliate_id\":12}",
                "game_state_load ",
                "session_started ",
                "game_state_load {\"user_id\":5,\"game_id\":\"pool8\"}",
                "get_player_profile {\"user_id\":6}",
                "set_social_info {\"nick\":\"Ann\",\"img_url\":\"a.png\",\"country\":\"PL\",\"uid\":\"u1\"}",
                "change_settings {\"sound_enabled\":0,\"music_enabled\":1,\"chat_enabled\":1,\"auto_reconnect_enabled\":0}",
                "subscribe_to_tournament_req {\"user_name\":\"Ann\",\"country\":\"PL\",\"config_id\":3,\"table_id\":4,\"img_url\":\"a.png\",\"game_id\":\"snooker\",\"tournament_type\":\"cup\"}",
                "get_current_games_info ",
                "get_friends_total_winnings {\"game_id\":\"pool_8\"}",
                "get_progressive_bonus ",
                "collect_progressive_bonus ",
            }, Sent(before));
        }

        /// <summary>
        /// The reply gives pool8 counts of 3 and 4 for two stakes. The all-stakes updater shows 3 +
        /// 4 = 7, the stake-2 updater shows 4, and the tournament updater reads
        /// tournaments.cup.pool8 and shows 2. Each label is the IDS_PLAYERS_ONLINE text, a space
        /// and the count, written during the two frames.
        /// </summary>
        [Fact]
        public void GamesInfoReplyFeedsThePlayersOnlineCounts()
        {
            var app = TestApp.Start();
            app.Connect();
            app.Reply("get_current_games_info",
                "{\"pool8\":{\"1\":3,\"2\":4},\"pool8uk\":{},\"snooker\":{\"1\":5},\"pool9\":{},"
                + "\"tournaments\":{\"cup\":{\"pool8\":{\"1\":2},\"pool8uk\":{},\"snooker\":{}}}}");
            var all = new GameObject("all", typeof(Text), typeof(VocabularyTextSetter)).AddComponent<GameModePlayersOnlineUpdater>();
            all.SetUpdateData(RealGameTypes.Billiard8, false);
            var stake = new GameObject("stake", typeof(Text), typeof(VocabularyTextSetter)).AddComponent<StakePlayersOnlineUpdater>();
            stake.SetUpdateData(GameTypes.Billiard8, false, 2);
            var cup = new GameObject("cup", typeof(Text), typeof(VocabularyTextSetter)).AddComponent<GameModePlayersOnlineUpdater>();
            cup.SetUpdateData(GameTypes.Billiard8, true);
            app.Frames(2);

            var online = app.Get<Assets.Scripts.Billiards.App.Services.IVocabularyService>().GetIDS("IDS_PLAYERS_ONLINE");
            Assert.Equal(online + " 7", all.GetComponent<Text>().text);
            Assert.Equal(online + " 4", stake.GetComponent<Text>().text);
            Assert.Equal(online + " 2", cup.GetComponent<Text>().text);
        }

        /// <summary>
        /// The find_game request carries the player's social fields, the current stake as table_id
        /// (3) and keep_alive true, and the exit request carries no data. Both are recorded even
        /// though they are sent before Connect. The game_ended reply reaches its signal as raw
        /// JSON.
        /// </summary>
        [Fact]
        public void FindGameSendsThePlayerAndTheStakeAndGameEndedIsRouted()
        {
            var app = TestApp.Start();
            var social = app.Get<PlayerGamestateModel>().PlayerSocialModel;
            social.Nickname = "Ann";
            social.AvatarURL = "a.png";
            social.Country = "PL";
            app.Get<AppStateModel>().CurrentStake = 3;
            string ended = null;
            app.Get<OnGameEndedSignal>().AddListener(d => ended = d);
            var before = app.Sgs.SentMessages.Count;

            app.Get<IFindGameService>().FindGame("pool8");
            app.Get<IFindGameService>().FindGameExit();
            app.Connect();
            app.Reply("game_ended", "{\"winner\":1}");

            Assert.Equal(new[]
            {
                "find_game {\"game_id\":\"pool8\",\"table_id\":3,\"img_url\":\"a.png\",\"user_name\":\"Ann\",\"country\":\"PL\",\"keep_alive\":true}",
                "find_game_exit ",
            }, Sent(before));
            Assert.Equal("{\"winner\":1}", ended);
        }

        /// <summary>
        /// Closing the lobby unregisters find_game, so only the first of the two replies is
        /// counted.
        /// </summary>
        [Fact]
        public void FindGameHandlerIsRemovedWhenTheLobbyCloses()
        {
            var app = TestApp.Start();
            var found = 0;
            app.Get<OnFindGameMessageSignal>().AddListener(d => found++);
            var handler = app.Connect();

            app.Reply("find_game", "{}");
            app.Get<LobbyCloseSignal>().Dispatch();
            app.Reply("find_game", "{}");

            Assert.Equal(1, found);
        }

        /// <summary>
        /// Gives the player ID 1 and wires the button's public fields to components on its own
        /// object. One frame passes so the button can apply its state, which hides it when friendId
        /// matches the player's ID.
        /// </summary>
        private static FriendChallengeButton ChallengeButton(TestApp app, int friendId)
        {
            app.Get<PlayerGamestateModel>().PlayerSocialModel.ID = 1;
            var challenge = new GameObject("challenge", typeof(Button), typeof(Text), typeof(VocabularyTextSetter)).AddComponent<FriendChallengeButton>();
            challenge.friendID = friendId;
            challenge.button = challenge.GetComponent<Button>();
            challenge.buttonText = challenge.GetComponent<VocabularyTextSetter>();
            app.Frames(1);
            return challenge;
        }

        /// <summary>
        /// Clicking disables the button and shows the sent label. After 15.1 s it is enabled again
        /// with IDS_CHALLENGE. The invite takes the game from the current game (snooker) and the
        /// UID, avatar and name from PlayingFriends[9]. Accept and cancel turn Billiard8 and
        /// Billiard9 into pool8 and pool9. The challenge and cancel_invite replies reach their
        /// signals unchanged.
        /// </summary>
        [Fact]
        public void FriendChallengeInvitesTheFriendAndComesBackAfter15Seconds()
        {
            var app = TestApp.Start();
            app.Get<PlayerFriendsModel>().PlayingFriends[9] = new FriendSocialModel { ID = 9, UID = "f9", Nickname = "Bob", AvatarURL = "b.png" };
            app.Get<AppStateModel>().CurrentGame = GameTypes.Snooker;
            string challenged = null;
            app.Get<OnChallengeMessageSignal>().AddListener(d => challenged = d);
            string cancelled = null;
            app.Get<OnCancelInviteMessageSignal>().AddListener(d => cancelled = d);
            var challenge = ChallengeButton(app, 9);
            var before = app.Sgs.SentMessages.Count;

            challenge.OnClick();
            Assert.False(challenge.button.interactable);
            Assert.Equal("IDS_CHALLANGE_NOTIFICATION_SENT", challenge.buttonText.IDS);
            app.Seconds(15.1f);
            Assert.True(challenge.button.interactable);
            Assert.Equal("IDS_CHALLENGE", challenge.buttonText.IDS);
            app.Get<IFriendChallengeService>().SendChallengeAcceptation(4, GameTypes.Billiard8);
            app.Get<IFriendChallengeService>().SendChallengeCancelation(4, GameTypes.Billiard9);
            app.Connect();
            app.Reply("challenge", "{\"oponent_id\":4}");
            app.Reply("cancel_invite", "{\"oponent_id\":5}");

            Assert.Equal(new[]
            {
                "invite_oponent {\"game_id\":\"snooker\",\"oponent_id\":9,\"opponent_uid\":\"f9\",\"opponent_img_url\":\"b.png\",\"opponent_name\":\"Bob\"}",
                "accept_invite {\"game_id\":\"pool8\",\"oponent_id\":4}",
                "cancel_invite {\"game_id\":\"pool9\",\"oponent_id\":4}",
            }, Sent(before));
            Assert.Equal("{\"oponent_id\":4}", challenged);
            Assert.Equal("{\"oponent_id\":5}", cancelled);
        }

        [Fact]
        public void ChallengeButtonIsHiddenForThePlayersOwnId()
        {
            var app = TestApp.Start();

            var challenge = ChallengeButton(app, 1);

            Assert.False(challenge.gameObject.activeSelf);
        }

        /// <summary>
        /// The purchase place enum is sent in lower case (Quick_Offer becomes quick_offer), and
        /// buy_cue adds paid_action 1. get_scratch_card uses the model's version 2, and rematch
        /// sends "{}", whereas the other requests without arguments send no data.
        /// </summary>
        [Fact]
        public void PurchasesItemsAndRematchSendTheirMessages()
        {
            var app = TestApp.Start();
            app.Get<Assets.Scripts.Billiards.Modules.Scratch.ScratchModel>().Version = 2;
            var items = app.Get<IItemService>();
            var before = app.Sgs.SentMessages.Count;

            app.Get<IVirtualPaymentService>().BuyItem("scratch_5", PurchasePlaces.Quick_Offer);
            app.Get<IVirtualPaymentService>().BuyCue("cue_3", PurchasePlaces.Shop);
            items.SelectCue("cue_3");
            items.UseTrick();
            items.GetScratchCard();
            items.RequestScratchcardCharged();
            items.RequestScratchcardAward();
            app.Get<IRematchService>().Rematch();

            Assert.Equal(new[]
            {
                "buy_item {\"item\":\"scratch_5\",\"client_data\":{\"purchase_place\":\"quick_offer\"}}",
                "buy_cue {\"cue_id\":\"cue_3\",\"paid_action\":1,\"client_data\":{\"purchase_place\":\"shop\"}}",
                "select_cue {\"cue_id\":\"cue_3\"}",
                "use_trick ",
                "get_scratch_card {\"version\":2}",
                "scratch_card_charged ",
                "award_scratch_card_prize ",
                "rematch {}",
            }, Sent(before));
        }
    }
}
