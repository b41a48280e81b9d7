/*
 * Switches the UI language by reinitialising the vocabulary service in two cases: when
 * ChangeLanguageSignal carries a language code, or when F6 is released. On F6 it steps to the next
 * code in a fixed list and wraps around at the end.
 */
using System.Collections.Generic;
using Assets.Scripts.Billiards.App.Services;
using Assets.Scripts.Billiards.App.Signals;
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class LanguageChanger : StrangeBehaviour
    {
        [Inject]
        public IVocabularyService VocabularyService { get; set; }

        [Inject]
        public ChangeLanguageSignal ChangeLanguageSignal { get; set; }

        /// <summary>
        /// The order of this list is the F6 cycling order, and its first entry is also the result
        /// when the current language is not in the list.
        /// </summary>
        private List<string> availableLanguages = new List<string> {"en", "pl", "pt", "es", "de", "it", "fr", "ru", "ro", "tr"};

        protected override void Start()
        {
            base.Start();
            // The listener is added in Start and removed in OnDestroy, so the signal reaches this
            // object only while it is alive.
            ChangeLanguageSignal.AddListener(onChangeLanguage);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            ChangeLanguageSignal.RemoveListener(onChangeLanguage);
        }

        private void onChangeLanguage(string language)
        {
            VocabularyService.Initialize(language);
        }

        public void Update()
        {
            if (Input.GetKeyUp(KeyCode.F6))
            {
                // IndexOf gives -1 for a language missing from the list, so the next index is 0
                // and "en" is chosen. With "tr" at index 9 the check 10 > 10 fails, and it wraps
                // to "en" as well.
                var currentIndex = availableLanguages.IndexOf(VocabularyService.CurrentLanguage);
                if (availableLanguages.Count > currentIndex + 1)
                {
                    VocabularyService.Initialize(availableLanguages[currentIndex + 1]);
                }
                else
                {
                    VocabularyService.Initialize(availableLanguages[0]);
                }
            }
        }
    }
}
