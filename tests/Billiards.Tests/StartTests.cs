/*
 * Checks that a fresh app starts in LOGIN and shares its bound AppStateModel with the view, and
 * that it initialises the profile plugin and AppsFlyer with one tracked launch. Application pause,
 * unpause and quit dispatch the out-of-focus and in-focus signals and set the terminate flag. The
 * remaining tests drive the app's transition table and a hand-built FSM, covering known, missing
 * and self transitions.
 */
using Assets.Scripts.Billiards.App.Helpers;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Common.Helpers;
using UnityEngine;
using Xunit;

namespace Billiards.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartBindsInitialisesAndFollowsFocusAndQuit()
        {
            var app = TestApp.Start();
            Assert.Equal(AppStates.LOGIN, app.Get<AppStateModel>().FSM.CurrentState);
            Assert.Same(app.Get<AppStateModel>(), app.View.AppStateModel);
            Assert.True(Soomla.Profile.SoomlaProfile.Initialized);
            Assert.Equal(AppsFlyerService.DevKey, AppsFlyer.AppsFlyerKey);
            Assert.Equal(1, AppsFlyer.LaunchesTracked);
            var focus = new System.Collections.Generic.List<string>();
            app.Get<AppOutOfFocusSignal>().AddListener(() => focus.Add("out"));
            app.Get<AppInFocusSignal>().AddListener(() => focus.Add("in"));

            FrameLoop.SendApplicationPause(true);
            FrameLoop.SendApplicationPause(false);
            FrameLoop.SendApplicationQuit();

            Assert.Equal(new[] { "out", "in" }, focus);
            Assert.True(app.Get<ApplicationModel>().AppIsTerminate);
        }

        /// <summary>
        /// From LOGIN, GO_TO_LOBBY reaches GAME_SELECT and SELECT_GAME then reaches
        /// GAME_MODE_SELECT. The change signal reports GAME_SELECT as the previous state, and both
        /// the lobby and the post-login flags are set.
        /// </summary>
        [Fact]
        public void StateMachineFollowsTheTableAndDispatchesTheChange()
        {
            var app = TestApp.Start();
            var model = app.Get<AppStateModel>();
            FSMStateChangedArgs<AppStates, AppTransitions> change = null;
            app.Get<ChangeStateSignal>().AddListener(e => change = e);

            model.FSM.ChangeState(AppTransitions.GO_TO_LOBBY);
            model.FSM.ChangeState(AppTransitions.SELECT_GAME);

            Assert.Equal(AppStates.GAME_MODE_SELECT, model.FSM.CurrentState);
            Assert.Equal(AppStates.GAME_SELECT, change.PreviousState);
            Assert.Equal(AppTransitions.SELECT_GAME, change.Transition);
            Assert.True(model.IsInLobby);
            Assert.True(model.IsInPostLoginState);
        }

        /// <summary>
        /// A new model's FSM starts in LOGIN, which has no GO_BACK entry. ChangeState returns
        /// false, the state stays the same and StateChanged is not raised.
        /// </summary>
        [Fact]
        public void TransitionMissingFromTheTableLeavesTheState()
        {
            var fsm = new AppStateModel().FSM;
            var raised = 0;
            fsm.StateChanged += (s, e) => raised++;

            Assert.False(fsm.ChangeState(AppTransitions.GO_BACK));

            Assert.Equal(AppStates.LOGIN, fsm.CurrentState);
            Assert.Equal(0, raised);
        }

        /// <summary>
        /// The first LOGOUT moves GAME_SELECT to LOGIN. The second is a LOGIN-to-LOGIN transition
        /// that still raises StateChanged, with LOGIN as both the previous and the current state.
        /// </summary>
        [Fact]
        public void SelfTransitionRaisesTheChangeWithThePreviousState()
        {
            var fsm = new FSM<AppStates, AppTransitions>(AppStates.GAME_SELECT);
            fsm.AddTransitions(AppStates.GAME_SELECT, new[] { fsm.CreateTransition(AppTransitions.LOGOUT, AppStates.LOGIN) });
            fsm.AddTransitions(AppStates.LOGIN, new[] { fsm.CreateTransition(AppTransitions.LOGOUT, AppStates.LOGIN) });
            FSMStateChangedArgs<AppStates, AppTransitions> last = null;
            fsm.StateChanged += (s, e) => last = e;

            fsm.ChangeState(AppTransitions.LOGOUT);
            Assert.Equal(AppStates.GAME_SELECT, fsm.PreviousState);
            fsm.ChangeState(AppTransitions.LOGOUT);

            Assert.Equal(AppStates.LOGIN, last.PreviousState);
            Assert.Equal(AppStates.LOGIN, last.CurrentState);
        }
    }
}
