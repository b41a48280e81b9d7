/*
 * Tests guest, Facebook and Google login, auto-login, guest-to-Facebook conversion and the
 * analytics events sent over HTTP. A module initializer starts a loopback TCP server and makes it
 * HttpClient's default proxy, so each HTTP request of the run reaches Answer. Answer records the
 * request target and decoded body in Posts and answers with the current reply. Start clears Posts
 * for each test. Events polls frames until enough posts with a given event name have arrived,
 * since the posts come in on the server thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Assets.Scripts.Billiards.App.Analytics;
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.App.Analytics.Service;
using Assets.Scripts.Billiards.App.Analytics.Signals;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Services.LoginService;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.Modules.Lobby;
using Assets.Scripts.Billiards.Modules.Lobby.Controllers;
using Assets.Scripts.Billiards.Modules.Lobby.GameConfig;
using Assets.Scripts.Common.Helpers;
using Soomla.Profile;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Billiards.Tests
{
    public class LoginAnalyticsTests
    {
        // Every HTTP request of the test run goes through HttpClient's default proxy to this server on 127.0.0.1.
        private static readonly List<string> Posts = new List<string>();
        /// <summary>
        /// Body returned to every request; it keeps whatever value a test last assigned.
        /// </summary>
        private static string reply = "{}";

        /// <summary>
        /// Runs once when the module loads, before any test, so the proxy is in place before the
        /// first request.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Listen()
        {
            // Port 0 lets the operating system pick a free port, which is then read back from
            // LocalEndpoint.
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
            Task.Run(() =>
            {
                // The accept loop runs for the whole process; an exception from one connection is
                // swallowed so the next connection is still served.
                while (true)
                    try { Answer(server.AcceptTcpClient()); } catch (Exception) { }
            });
        }

        private static void Answer(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                var reader = new StreamReader(stream, Encoding.ASCII);
                // Through a proxy the request line carries the absolute URL, so the second field
                // is the full target.
                var target = reader.ReadLine().Split(' ')[1];
                var length = 0;
                // Headers are read up to the blank line. Without a Content-Length the body length
                // stays 0, and int.Parse accepts the space after the 15-character header name.
                for (var line = reader.ReadLine(); line != ""; line = reader.ReadLine())
                    if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        length = int.Parse(line.Substring(15));
                var body = new char[length];
                // Read may return fewer characters than asked, so it loops until the whole body is
                // in.
                for (var read = 0; read < length;)
                    read += reader.Read(body, read, length - read);
                // Posts is locked because test threads read it while this server thread writes it.
                // The body is URL-decoded so form posts can be compared as plain text.
                lock (Posts) Posts.Add(target + " " + WebUtility.UrlDecode(new string(body)));
                // reply.Length serves as the byte count, which holds while the reply is ASCII.
                var bytes = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n" + reply);
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        private static TestApp Start()
        {
            var app = TestApp.Start();
            lock (Posts) Posts.Clear();
            return app;
        }

        /// <summary>
        /// Polls at most 200 times, one frame and 10 ms each, and stops early once count matching
        /// posts exist; it returns what it found even if that is fewer.
        /// </summary>
        private static List<string> Events(TestApp app, string name, int count)
        {
            Func<List<string>> found = () => { lock (Posts) return Posts.Where(p => p.Contains("\"Event_name\":\"" + name + "\"")).ToList(); };
            for (var i = 0; i < 200 && found().Count < count; i++)
            {
                app.Frames(1);
                Thread.Sleep(10);
            }
            return found();
        }

        [Fact]
        public void GuestLoginSetsTheModelAndIsRemembered()
        {
            var app = Start();
            app.Get<SgsLoginViaGuestRequestedSignal>().Dispatch();
            Assert.Equal(LoginTypes.GUEST, app.Get<LoginModel>().LoginType.Value);
            Assert.True(app.Get<LoginModel>().IsLoggedIn.Value);
            Assert.True(app.Get<AutoLoginModel>().IsLoggedTo(LoginProviders.GUEST));
        }

        [Fact]
        public void GuestIdIsKeptAcrossCalls()
        {
            var guest = Start().Get<GuestModeModel>();
            var id = guest.GuestID;
            Assert.StartsWith("Guest", id);
            Assert.Equal(id, guest.GuestID);
            // The request token is the MD5 of the guest ID followed by the model's secret.
            Assert.Equal(MD5.Md5Sum(id + GuestModeModel.Secret), guest.GetRequestToken());
        }

        [Fact]
        public void FacebookAndGoogleLoginSetTheModelAndSendLoginStatus()
        {
            var app = Start();
            LoginSuccededData facebook = null, google = null;
            app.Get<FacebookLoginSuccededSignal>().AddListener(d => facebook = d);
            app.Get<GooglePlusLoginSuccededSignal>().AddListener(d => google = d);
            app.Get<SgsLoginViaFacebookRequestedSignal>().Dispatch();
            app.Frames(1);
            Assert.Equal("facebook-token", facebook.AccessToken);
            Assert.Equal(LoginTypes.FACEBOOK, app.Get<LoginModel>().LoginType.Value);
            app.Get<SgsLoginViaGooglePlusRequestedSignal>().Dispatch();
            // Six seconds are allowed for the Google login to finish.
            app.Seconds(6);
            Assert.Equal("google-user", google.UserId);
            Assert.Equal(LoginTypes.GOOGLE, app.Get<LoginModel>().LoginType.Value);
            Assert.True(app.Get<LoginModel>().IsLoggedIn.Value);
            app.Get<GooglePlusLoginService>().Logout();
            Assert.False(app.Get<LoginModel>().IsLoggedIn.Value);
            // Attempt and success for each provider plus one logout give five login_status events.
            var statuses = Events(app, "login_status", 5);
            foreach (var status in new[] { "attempt", "success", "logout" })
                Assert.Contains(statuses, p => p.Contains("\"Login_status\":\"" + status + "\""));
            Assert.Equal(5, statuses.Count);
        }

        [Fact]
        public void FailedAndCancelledLoginLeaveTheModelLoggedOut()
        {
            var app = Start();
            var failed = 0;
            var cancelled = 0;
            app.Get<FacebookLoginFailedSignal>().AddListener(() => failed++);
            app.Get<GooglePlusLoginCanceledSignal>().AddListener(() => cancelled++);
            // NextLoginAnswer sets the outcome of the next login only, so it is changed between
            // the two providers.
            SoomlaProfile.NextLoginAnswer = SoomlaProfile.Answer.Failure;
            app.Get<SgsLoginViaFacebookRequestedSignal>().Dispatch();
            app.Frames(1);
            SoomlaProfile.NextLoginAnswer = SoomlaProfile.Answer.Cancel;
            app.Get<SgsLoginViaGooglePlusRequestedSignal>().Dispatch();
            app.Frames(1);
            Assert.Equal(1, failed);
            Assert.Equal(1, cancelled);
            Assert.False(app.Get<LoginModel>().IsLoggedIn.Value);
        }

        [Fact]
        public void AutoLoginRequestsTheRememberedLogin()
        {
            var app = Start();
            // Remembering Facebook beforehand is what lets the controller log in by itself within
            // two frames.
            app.Get<AutoLoginModel>().LoginTo(LoginProviders.FACEBOOK);
            new GameObject("Lobby").AddComponent<AutoLoginController>();
            app.Frames(2);
            Assert.Equal(LoginTypes.FACEBOOK, app.Get<LoginModel>().LoginType.Value);
            Assert.True(app.Get<LoginModel>().IsLoggedIn.Value);
        }

        [Fact]
        public void ConvertToFacebookPostsTheGuestLink()
        {
            var app = Start();
            // The conversion endpoint answers with converted true for this test.
            reply = "{\"converted\":true}";
            var succeeded = 0;
            app.Get<SucceedConvertGuestToFbSignal>().AddListener(() => succeeded++);
            var go = new GameObject("ConvertToFb");
            go.AddComponent<Button>();
            var controller = go.AddComponent<ConvertToFbController>();
            app.Frames(1);
            controller.OnClick();
            // Polls up to 200 times, one frame and 10 ms each, for the success signal from the
            // background request.
            for (var i = 0; i < 200 && succeeded == 0; i++)
            {
                app.Frames(1);
                Thread.Sleep(10);
            }
            var id = app.Get<GuestModeModel>().GuestID;
            Assert.Equal(1, succeeded);
            // The link post carries the guest ID, the Facebook user ID, a request token hashed
            // from the guest ID, the user ID and a salt, and the access token.
            Assert.Contains("http://facebook.gamestats.example/?r=user/linkGuest guest_id=" + id + "&user_uid=facebook-user&request_token="
                + MD5.Md5Sum(id + "facebook-user<REQUEST_TOKEN_SALT>") + "&access_token=facebook-token", Posts);
        }

        [Fact]
        public void SendEventPostsTheEventToTheStatsAddress()
        {
            var app = Start();
            var json = new JSON();
            json.AddField("Event_name", "test_event");
            app.Get<AnalyticsService>().SendEvent(json);
            // The event goes out as a single post whose data field holds the compact JSON.
            Assert.Equal(new[] { "http://stats.gamestats.example/ data=" + json.Print(false) }, Events(app, "test_event", 1));
        }

        [Fact]
        public void SessionStartSendsPlayerEnteredAndDebugInfoOnPlayerInfo()
        {
            var app = Start();
            app.Get<StartSessionSignal>().Dispatch();
            app.Get<PlayerInfoUpdatedSignal>().Dispatch();
            Assert.Single(Events(app, "player_entered", 1));
            Assert.Single(Events(app, "debug_info", 1));
        }

        [Fact]
        public void TrainingSendsStartAndEnd()
        {
            var app = Start();
            var state = app.Get<AppStateModel>();
            state.CurrentGame = GameTypes.Billiard8;
            state.FSM.ChangeState(AppTransitions.GO_TO_LOBBY);
            state.FSM.ChangeState(AppTransitions.SELECT_GAME);
            state.FSM.ChangeState(AppTransitions.BEGIN_TRAINING);
            state.FSM.ChangeState(AppTransitions.GO_BACK);
            // The training path of lobby, game choice, training and back must produce a start and
            // an end status.
            var training = Events(app, "training_status", 2);
            Assert.Contains(training, p => p.Contains("\"Training_status\":\"start\""));
            Assert.Contains(training, p => p.Contains("\"Training_status\":\"end\""));
        }

        [Fact]
        public void ActivityButtonSendsOngoingAtMostOncePerFiveSeconds()
        {
            var app = Start();
            app.Get<AppStateModel>().CurrentGame = GameTypes.Snooker;
            var button = new GameObject("Shop").AddComponent<Button>();
            button.gameObject.AddComponent<SessionActiveButton>();
            app.Frames(1);
            // Clicks come at 0 s, 0 s, 4 s and 5.5 s. The second and third fall within five
            // seconds of the first sent event and are dropped, and the fourth is sent, giving two
            // ongoing events.
            button.onClick.Invoke();
            button.onClick.Invoke();
            app.Seconds(4);
            button.onClick.Invoke();
            app.Seconds(1.5f);
            button.onClick.Invoke();
            Assert.Equal(2, Events(app, "training_status", 2).Count(p => p.Contains("\"Training_status\":\"ongoing\"")));
        }

        [Fact]
        public void TournamentProgressSendsTournamentStatus()
        {
            var app = Start();
            var state = app.Get<AppStateModel>();
            state.CurrentGame = GameTypes.Billiard9;
            // Stake 1 selects cup table config 1, so the event reports its RealCost 100 as Stake
            // and its RealPrize 500 as GC_won, along with round 2.
            state.CurrentStake = 1;
            var cup = new GameConfigData();
            cup.TableConfigs[1] = new TableConfigData { RealPrize = 500, RealCost = 100 };
            app.Get<ConfigModel>().CupConfigs[GameTypes.Billiard9] = cup;
            app.Get<TableConnectionModel>().TournamentRound = 2;
            app.Get<TournamentProgressSignal>().Dispatch(TournamentProgress.Won);
            var status = Events(app, "tournament_status", 1).Single();
            foreach (var field in new[] { "\"Tournament_progress\":\"won\"", "\"Stake\":100", "\"Round_reached\":2", "\"GC_won\":500" })
                Assert.Contains(field, status);
        }
    }
}
