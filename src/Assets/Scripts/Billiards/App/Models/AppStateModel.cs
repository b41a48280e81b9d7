/*
 * Holds app-wide state: the selected game, the real game type, the stake, and a finite state
 * machine over AppStates. The machine starts in LOGIN, and the constructor registers the
 * transitions allowed from each state. Every state change is logged and forwarded through
 * ChangeStateSignal. The query properties sort the current state into pre- or post-login, lobby,
 * and achievement-check groups.
 */
using System;
using Assets.Scripts.Common.Helpers;
using Assets.Scripts.Billiards.App.Signals;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Models
{
    public class AppStateModel
    {
        /// <summary>
        /// Raised on every assignment to CurrentGame, including null and including a value equal to
        /// the current one.
        /// </summary>
        public event Action<GameTypes?> CurrentGameSet;

        [Inject]
        public ChangeStateSignal ChangeStateSignal { get; set; }

        private GameTypes? currentGame;
        public GameTypes? CurrentGame
        {
            get { return currentGame; }
            set
            {
                currentGame = value;
                if (CurrentGameSet != null)
                    CurrentGameSet(value);
            }
        }

        public RealGameTypes RealGameType;

        public int CurrentStake { get; set; }

        /// <summary>
        /// Built once in the constructor and exposed read-only through FSM.
        /// </summary>
        private FSM<AppStates, AppTransitions> fsm;
        public FSM<AppStates, AppTransitions> FSM
        {
            get { return fsm; }
        }

        public bool IsInPostLoginState
        {
            get
            {
                // Only the six states listed here count as pre-login; every other state returns
                // true. Because the machine starts in LOGIN, this is false until the first
                // transition out of it.
                switch (fsm.CurrentState)
                {
                    case AppStates.INITIALIZING:
                    case AppStates.INITIALIZING_ASSETS_LOADER:
                    case AppStates.LOADING_PREREQUISITES:
                    case AppStates.PARALLEL_LOADING:
                    case AppStates.EXTERNAL_INIT_MODE:
                    case AppStates.LOGIN:
                        return false;
                default:
                        return true;
                }
            }
        }

        public bool IsInLobby
        {
            get
            {
                // Lobby covers the selection screens plus MATCHING_CUP_PLAYERS.
                switch (fsm.CurrentState)
                {
                    case AppStates.GAME_SELECT:
                    case AppStates.GAME_MODE_SELECT:
                    case AppStates.TABLE_SELECT:
                    case AppStates.CUP_TABLE_SELECT:
                    case AppStates.MATCHING_CUP_PLAYERS:
                        return true;
                }

                return false;
            }
        }

        public bool ShouldCheckForAchievementsPending
        {
            get
            {
                // This matches IsInLobby except for MATCHING_CUP_PLAYERS, which is excluded here.
                switch (fsm.CurrentState)
                {
                    case AppStates.GAME_SELECT:
                    case AppStates.GAME_MODE_SELECT:
                    case AppStates.TABLE_SELECT:
                    case AppStates.CUP_TABLE_SELECT:
                        return true;
                }

                return false;
            }
        }

        public AppStateModel()
        {
            // The handler is attached before any transitions are added, so every later state
            // change reaches OnStateChanged.
            fsm = new FSM<AppStates, AppTransitions>(AppStates.LOGIN);
            fsm.StateChanged += OnStateChanged;

            // Each AddTransitions call lists the transition names accepted in one state and the
            // state each one leads to. LOGOUT returns to LOGIN from every state registered here
            // except MATCHING_FRIENDS.
            fsm.AddTransitions(AppStates.LOGIN, new []
            {
                fsm.CreateTransition(AppTransitions.GO_TO_LOBBY, AppStates.GAME_SELECT),
                fsm.CreateTransition(AppTransitions.START_TUTORIAL, AppStates.TUTORIAL),
                fsm.CreateTransition(AppTransitions.LOGOUT, AppStates.LOGIN),
            });
            // This is the lobby root. The usual match path from here is SELECT_GAME,
            // SELECT_GAME_MODE, PROCEED_TO_MATCHING, CONNECT_TO_TABLE, BEGIN_PLAY, and then
            // END_PLAY into GAME_RESULTS.
            fsm.AddTransitions(AppStates.GAME_SELECT, new []
            {
                fsm.CreateTransition(AppTransitions.SELECT_GAME, AppStates.GAME_MODE_SELECT),
                fsm.CreateTransition(AppTransitions.START_TUTORIAL, AppStates.TUTORIAL),
                fsm.CreateTransition(AppTransitions.PROCEED_TO_MATCHING_FRIENDS, AppStates.MATCHING_FRIENDS),
                fsm.CreateTransition(AppTransitions.CONNECT_TO_TABLE, AppStates.CONNECTING_TO_TABLE),
                fsm.CreateTransition(AppTransitions.LOGOUT, AppStates.LOGIN),
            });
            // From mode selection the routes split: SELECT_GAME_MODE leads to table selection,
            // SELECT_CUP_MODE to cup table selection, and PROCEED_TO_MATCHING_CUP skips straight
            // to cup matching.
            fsm.AddTransitions(AppStates.GAME_MODE_SELECT, new []
            {
                fsm.CreateTransition(AppTransitions.GO_BACK, AppStates.GAME_SELECT),
                fsm.CreateTransition(AppTransitions.START_TUTORIAL, AppStates.TUTORIAL),
                fsm.CreateTransition(AppTransitions.BEGIN_TRAINING, AppStates.TRAINING),
                fsm.CreateTransition(AppTransitions.SELECT_GAME_MODE, AppStates.TABLE_SELECT),
                fsm.CreateTransition(AppTransitions.SELECT_CUP_MODE, AppStates.CUP_TABLE_SELECT),
                fsm.CreateTransition(AppTransitions.PROCEED_TO_MATCHING_CUP, AppStates.MATCHING_CUP_PLAYERS),
                fsm.CreateTransition(AppTransitions.PROCEED_TO_MATCHING_FRIENDS, AppStates.MATCHING_FRIENDS),
                fsm.CreateTransition(AppTransitions.LOGOUT, AppStates.LOGIN),
                fsm.CreateTransition(AppTransitions.CONNECT_TO_TABLE, AppStates.CONNECTING_TO_TABLE),
            });
            // There is no CONNECT_TO_TABLE here, so a table chosen from this state reaches a table
            // through MATCHING_PLAYERS.
            fsm.AddTransitions(AppStates.TABLE_SELECT, new []
            {
                fsm.CreateTransition(AppTransitions.GO_BACK, AppStates.GAME_MODE_SELECT),
                fsm.CreateTransition(AppTransitions.START_TUTORIAL, AppStates.TUTORIAL),
                fsm.CreateTransition(AppTransitions.PROCEED_TO_MATCHING, AppStates.MATCHING_PLAYERS),
                fsm.CreateTransition(AppTransitions.PROCEED_TO_MATCHING_FRIENDS, AppStates.MATCHING_FRIENDS),
                fsm.CreateTransition(AppTransitions.LOGOUT, AppStates.LOGIN),
            });

            // GO_BACK from the tutorial returns to GAME_SELECT, not to the mode screen.
            fsm.AddTransitions(AppStates.TUTORIAL, new []
            {
                fsm.CreateTransition(AppTransitions.GO_BACK, AppStates.GAME_SELECT),
                fsm.CreateTransition(AppTransitions.LOGOUT, AppStates.LOGIN),
                fsm.CreateTransition(AppTransitions.PROCEED_TO_MATCHING, AppStates.MATCHING_PLAYERS),
            });

            fsm.AddTransitions(AppStates.TRAINING, new []
            {
                fsm.CreateTransition(AppTransitions.GO_BACK, AppStates.GAME_MODE_SELECT),
                fsm.CreateTransition(AppTransitions.START_TUTORIAL, AppStates.TUTORIAL),
                fsm.CreateTransition(AppTransitions.LOGOUT, AppStates.LOGIN),
            });

            // Cup tables lead on to MATCHING_CUP_PLAYERS, which GAME_RESULTS can also return to
            // through BACK_TO_CUP.
            fsm.AddTransitions(AppStates.CUP_TABLE_SELECT, new []
            {
                fsm.CreateTransition(AppTransitions.PROCEED_TO_MATCHING_CUP, AppStates.MATCHING_CUP_PLAYERS),
                fsm.CreateTransition(AppTransitions.START_TUTORIAL, AppStates.TUTORIAL),
                fsm.CreateTransition(AppTransitions.GO_BACK, AppStates.GAME_MODE_SELECT),
                fsm.CreateTransition(AppTransitions.LOGOUT, AppStates.LOGIN),
            });

            fsm.AddTransitions(AppStates.MATCHING_CUP_PLAYERS, new []
            {
                fsm.CreateTransition(AppTransitions.GO_BACK, AppStates.GAME_MODE_SELECT),
                fsm.CreateTransition(AppTransitions.GO_TO_LOBBY, AppStates.GAME_SELECT),
                fsm.CreateTransition(AppTransitions.CONNECT_TO_TABLE, AppStates.CONNECTING_TO_TABLE),
                fsm.CreateTransition(AppTransitions.LOGOUT, AppStates.LOGIN),
            });

            // Matching can fall back to the mode screen with GO_BACK or to the lobby root with
            // GO_TO_LOBBY.
            fsm.AddTransitions(AppStates.MATCHING_PLAYERS, new []
            {
                fsm.CreateTransition(AppTransitions.GO_BACK, AppStates.GAME_MODE_SELECT),
                fsm.CreateTransition(AppTransitions.CONNECT_TO_TABLE, AppStates.CONNECTING_TO_TABLE),
                fsm.CreateTransition(AppTransitions.GO_TO_LOBBY, AppStates.GAME_SELECT),
                fsm.CreateTransition(AppTransitions.LOGOUT, AppStates.LOGIN),
            });

            // A failed or cancelled connection can return to either matching state, which are
            // reached through PROCEED_TO_MATCHING and PROCEED_TO_MATCHING_CUP.
            fsm.AddTransitions(AppStates.CONNECTING_TO_TABLE, new []
            {
                fsm.CreateTransition(AppTransitions.BEGIN_PLAY, AppStates.PLAYING_GAME),
                fsm.CreateTransition(AppTransitions.PROCEED_TO_MATCHING, AppStates.MATCHING_PLAYERS),
                fsm.CreateTransition(AppTransitions.PROCEED_TO_MATCHING_CUP, AppStates.MATCHING_CUP_PLAYERS),
                fsm.CreateTransition(AppTransitions.GO_TO_LOBBY, AppStates.GAME_SELECT),
                fsm.CreateTransition(AppTransitions.LOGOUT, AppStates.LOGIN),
            });

            // During play, GO_BACK and GO_TO_LOBBY both lead to GAME_SELECT.
            fsm.AddTransitions(AppStates.PLAYING_GAME, new []
            {
                fsm.CreateTransition(AppTransitions.GO_BACK, AppStates.GAME_SELECT),
                fsm.CreateTransition(AppTransitions.GO_TO_LOBBY, AppStates.GAME_SELECT),
                fsm.CreateTransition(AppTransitions.LOGOUT, AppStates.LOGIN),
                fsm.CreateTransition(AppTransitions.END_PLAY, AppStates.GAME_RESULTS),
            });

            // PLAY_AGAIN goes straight back to PLAYING_GAME without passing through
            // CONNECTING_TO_TABLE.
            fsm.AddTransitions(AppStates.GAME_RESULTS, new []
            {
                fsm.CreateTransition(AppTransitions.GO_BACK, AppStates.GAME_MODE_SELECT),
                fsm.CreateTransition(AppTransitions.GO_TO_LOBBY, AppStates.GAME_SELECT),
                fsm.CreateTransition(AppTransitions.PLAY_AGAIN, AppStates.PLAYING_GAME),
                fsm.CreateTransition(AppTransitions.BACK_TO_CUP, AppStates.MATCHING_CUP_PLAYERS),
                fsm.CreateTransition(AppTransitions.LOGOUT, AppStates.LOGIN),
                fsm.CreateTransition(AppTransitions.SELECT_GAME_MODE, AppStates.TABLE_SELECT),
            });

            // Friend matching accepts only GO_TO_LOBBY and CONNECT_TO_TABLE.
            fsm.AddTransitions(AppStates.MATCHING_FRIENDS, new []
            {
                fsm.CreateTransition(AppTransitions.GO_TO_LOBBY, AppStates.GAME_SELECT),
                fsm.CreateTransition(AppTransitions.CONNECT_TO_TABLE, AppStates.CONNECTING_TO_TABLE)
            });
        }

        ~AppStateModel()
        {
            // Detaches the handler when the model is finalised.
            fsm.StateChanged -= OnStateChanged;
        }

        private void OnStateChanged(object sender, FSMStateChangedArgs<AppStates, AppTransitions> e)
        {
            Debug.LogFormat("AppState Changed {0} ---> {1} : {2}", e.PreviousState, e.CurrentState, e.Transition);
            // ChangeStateSignal is injected, so injection must happen before the first transition
            // fires or this call meets a null signal.
            ChangeStateSignal.Dispatch(e);
        }
    }
}
