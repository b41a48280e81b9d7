/*
 * Shows a snooker congratulations window when the player's snooker wins since a stored baseline
 * first reach 5, and again when they reach 15. The baseline win count and the last threshold
 * already congratulated are kept in PlayerPrefs, so progress survives restarts. Execute first
 * seeds or resets those keys, then checks the app state and thresholds. The window appears only in
 * GAME_MODE_SELECT, half a second later, and showing it records the highest threshold reached, so
 * each threshold triggers at most once.
 */
using System.Collections.Generic;
using Assets.Scripts.Billiards.App.Helpers;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Billiards.App.WindowManager;
using DG.Tweening;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby.Commands.Snooker
{
    public class TryShowingCongratulationsWindowCommand : Command
    {
        /// <summary>
        /// PlayerPrefs keys: the snooker win total taken as the baseline, and the threshold last
        /// congratulated.
        /// </summary>
        public const string INITIAL_WIN_COUNT = "initial_win_count";
        public const string LAST_SNOOKER_WIN_CONGRATULATION_THRESHOLD = "last_snooker_win_congratulation_threshold";
        /// <summary>
        /// Win counts since the baseline, in ascending order; Find and FindLast below depend on
        /// that order.
        /// </summary>
        private List<int> winThresholds = new List<int> {5, 15};

        [Inject]
        public AppStateModel AppStateModel { get; set; }

        [Inject]
        public PlayerGamestateModel PlayerGamestateModel { get; set; }

        [Inject]
        public ShowWindowSignal ShowWindowSignal { get; set; }

        [Inject]
        public IInjector Injector { get; set; }

        public override void Execute()
        {
            InitializeIfNeeded();
            ShowCongratulationsIfNeccesary();
        }

        private void InitializeIfNeeded()
        {
            if (!PlayerGamestateModel.GameStatisticsModel.ContainsKey(GameTypes.Snooker)) return;
            var totalSnookerWins = PlayerGamestateModel.GameStatisticsModel[GameTypes.Snooker].GamesWon;

            // A total of 0 re-baselines both keys, so stored progress restarts from zero for a
            // player with no snooker wins.
            if (!PlayerPrefs.HasKey(INITIAL_WIN_COUNT) || totalSnookerWins == 0)
            {
                PlayerPrefs.SetInt(INITIAL_WIN_COUNT, totalSnookerWins);
            }

            if (!PlayerPrefs.HasKey(LAST_SNOOKER_WIN_CONGRATULATION_THRESHOLD) || totalSnookerWins == 0)
            {
                SetLastCongratulationWinThreshold(0);
            }
        }

        private void ShowCongratulationsIfNeccesary()
        {
            if (IsCorrectState() && !CheckAlreadySeen())
            {
                DOVirtual.DelayedCall(0.5f, ShowSnookerCongratulations);
            }
        }

        private void ShowSnookerCongratulations()
        {
            ShowWindow();
            SetLastCongratulationWinThreshold(GetLowerThreshold());
        }

        private bool IsCorrectState()
        {
            var currentState = AppStateModel.FSM.CurrentState;
            if (currentState != AppStates.GAME_MODE_SELECT)
            {
                return false;
            }
            return true;
        }

        private bool CheckAlreadySeen()
        {
            // Example: a baseline of 10 and 16 total wins give 6. With a last threshold of 0 the
            // upper threshold is 5, and 6 is not below 5, so the window is due.
            var gamesWon = GamesWonSinceWindowWasMade();
            var lastThreshold = GetLastThreshold();
            int upperThreshold = GetUpperThreshold(lastThreshold);
            // Find returns 0 when no threshold exceeds the last one, that is after 15 has been
            // recorded, so no further windows are shown.
            if (upperThreshold == 0)
            {
                return true;
            }

            return gamesWon < upperThreshold;
        }

        private int GetUpperThreshold(int count)
        {
            return winThresholds.Find(x => x > count);
        }

        /// <summary>
        /// This is recomputed when the window actually shows, after the delay. With 20 wins since
        /// the baseline and a last threshold of 0, one window is shown and 15 is stored, so no
        /// separate window follows for 15.
        /// </summary>
        private int GetLowerThreshold()
        {
            int gamesWon = GamesWonSinceWindowWasMade();
            return winThresholds.FindLast(x => x <= gamesWon);
        }

        private void SetLastCongratulationWinThreshold(int count)
        {
            PlayerPrefs.SetInt(LAST_SNOOKER_WIN_CONGRATULATION_THRESHOLD, count);
            PlayerPrefs.Save();
        }

        private int GetLastThreshold()
        {
            return PlayerPrefs.GetInt(LAST_SNOOKER_WIN_CONGRATULATION_THRESHOLD);
        }

        private void ShowWindow()
        {
            GameObject prefab = (GameObject) Resources.Load("Prefabs/Windows/Snooker/SnookerCongratulationsWindow");
            var windowObject = Common.Helpers.GameObjectHelper.InstantiateWithSubPrefabs(prefab, Injector);
            ShowWindowSignal.Dispatch(new WindowContentVO(windowObject, true, Window.OTHER, true));
        }

        private int InitialWinCount()
        {
            return PlayerPrefs.GetInt(INITIAL_WIN_COUNT);
        }

        private int GamesWonSinceWindowWasMade()
        {
            // Without snooker statistics this returns 0, which never reaches a threshold, so
            // nothing is shown.
            if (!PlayerGamestateModel.GameStatisticsModel.ContainsKey(GameTypes.Snooker))
            {
                return 0;
            }
            var totalSnookerWins = PlayerGamestateModel.GameStatisticsModel[GameTypes.Snooker].GamesWon;
            // InitialWinCount reads 0 when its key is missing, because PlayerPrefs.GetInt defaults
            // to 0.
            return totalSnookerWins - InitialWinCount();
        }
    }
}
