/*
 * Persists tutorial progress in PlayerPrefs and keeps one in-memory readiness flag. The last
 * finished step and the finished flag survive restarts.
 */
using Assets.Scripts.Billiards.App.Signals;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Models
{
    public class AppTutorialModel
    {
        public int LastFinishedStep
        {
            get
            {
                // Returns -1 when no step has been stored yet.
                return PlayerPrefs.GetInt("LastTutorialStep", -1);
            }
        }

        public bool TutorialFinished
        {
            get
            {
                // The tutorial counts as finished only when the stored value is exactly 1; it
                // defaults to 0.
                return PlayerPrefs.GetInt("TutorialFinished", 0) == 1;
            }
        }

        public void FinishTutorial()
        {
            PlayerPrefs.SetInt("TutorialFinished", 1);
            // Save writes the preferences to disk immediately instead of waiting for the
            // application to quit.
            PlayerPrefs.Save();
        }

        public void FinishStep(int step)
        {
            PlayerPrefs.SetInt("LastTutorialStep", step);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// This flag is not persisted and starts false on each new instance.
        /// </summary>
        public bool TutorialReady { get; set; }
    }
}
