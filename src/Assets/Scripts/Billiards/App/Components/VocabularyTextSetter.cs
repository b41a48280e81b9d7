/*
 * Fills the Text or TextMesh on this object with a localized string looked up by ids in the
 * injected vocabulary service. The text is re-rendered whenever ids, format parameters, formatter
 * or language change. Each render looks the key up, fills {0}-style placeholders from Parameters,
 * passes the result through the optional formatter, writes it to the label, and then lets every
 * IAfterUpdateText component on the object react. Before injection the setters only store values,
 * and Init renders once afterwards.
 */
using System.Collections.Generic;
using Assets.Scripts.Billiards.App.Services;
using Assets.Scripts.Billiards.App.TextFormaters;
using Assets.Scripts.Common.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.App.Components
{
    public class VocabularyTextSetter : StrangeBehaviour
    {
        [Inject]
        public IVocabularyService VocabularyService { get; set; }

        [SerializeField]
        private string ids;

        private ITextFormater textFormater;
        private List<string> parameters;

        public string IDS
        {
            get { return ids; }
            set
            {
                ids = value;
                UpdateText();
            }
        }

        public ITextFormater TextFormater
        {
            set
            {
                textFormater = value;
                UpdateText();
            }
        }

        public List<string> Parameters
        {
            set
            {
                parameters = value;
                UpdateText();
            }
        }

        /// <summary>
        /// Assigns the formatter field directly, without its setter, so only the IDS assignment
        /// renders, once, with both new values; passing null clears an earlier formatter.
        /// </summary>
        public void Set(string ids, ITextFormater textFormater = null)
        {
            this.textFormater = textFormater;
            IDS = ids;
        }

        [PostConstruct]
        public void Init()
        {
            // Removing before adding keeps a single subscription even if Init runs more than once.
            VocabularyService.LanguageChanged -= OnLanguageChanged;
            VocabularyService.LanguageChanged += OnLanguageChanged;
            UpdateText();
        }

        protected override void OnDestroy()
        {
            // OnDestroy can run on an object that was never injected, so the null check avoids
            // touching a missing service.
            if (VocabularyService != null)
            {
                VocabularyService.LanguageChanged -= OnLanguageChanged;
            }
            base.OnDestroy();
        }

        private void OnLanguageChanged(string language)
        {
            UpdateText();
        }

        private void UpdateText()
        {
            // Nothing happens before injection or with an empty key, so the label keeps whatever
            // text it had.
            if (VocabularyService == null || string.IsNullOrEmpty(ids))
            {
                return;
            }

            var text = VocabularyService.GetIDS(ids);
            if (parameters != null)
            {
                // With "Win {0} chips" and parameters ["50"] the text becomes "Win 50 chips";
                // string.Format throws FormatException if a placeholder index has no matching
                // parameter.
                text = string.Format(text, parameters.ToArray());
            }
            if (textFormater != null)
            {
                text = textFormater.Format(text);
            }
            // A UI Text is preferred; without one the object must carry a TextMesh.
            var label = GetComponent<Text>();
            if (label != null)
            {
                label.text = text;
            }
            else
            {
                GetComponent<TextMesh>().text = text;
            }

            // This runs after the new text is set, so a component such as GDBitmapFont measures
            // the updated string.
            foreach (var afterUpdateText in GetComponents<IAfterUpdateText>())
            {
                afterUpdateText.AfterUpdateText();
            }
        }
    }
}
