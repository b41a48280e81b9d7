/*
 * Loads a key=value vocabulary text resource for a requested language and serves lookups from it,
 * falling back to English when the language is unsupported or its asset is missing. Initialize
 * must run before HasIDS or GetIDS, which read a map that is null until then. Each call replaces
 * the map, then raises LanguageChanged with the requested string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Services
{
	public class VocabularyService : IVocabularyService
	{
		private Dictionary<string, string> languagesMappings;
		private Dictionary<string, string> availableLanguages;

		private string currentLanguage;

		public event Action<string> LanguageChanged;

		public VocabularyService()
		{
			this.availableLanguages = new Dictionary<string, string>()
			{
				{ "en", "en_us" },
				{ "pl", "pl_pl" },
				{ "pt", "pt_br" },
				{ "es", "es_es" },
				{ "de", "de_de" },
				{ "it", "it_it" },
				{ "fr", "fr_fr" },
				{ "ru", "ru_ru" },
				{ "tr", "tr_tr" }
			};
		}

		public string CurrentLanguage 
		{ 
			get
			{
				return this.currentLanguage;
			}
		}

		/// <summary>
		/// Initializes Vocabulary Service.
		/// </summary>
		/// <param name="language">Language ex. en_US.</param>
		public void Initialize(string language)
		{
			this.languagesMappings = new Dictionary<string, string> ();
			this.LoadDictionary (language);

			this.currentLanguage = language;

			if (this.LanguageChanged != null) 
			{
				this.LanguageChanged(language);
			}
		}

		public bool HasIDS(string ids)
		{
			return this.languagesMappings.ContainsKey (ids);
		}

		public string GetIDS(string ids)
		{
			if (this.languagesMappings.ContainsKey (ids)) {
				return this.languagesMappings[ids];
			}
			// A missing key returns the key itself, so untranslated text shows its identifier
			// instead of failing.
			return ids;
		}

		private void LoadDictionary(string language)
		{
			var dictionary = this.GetDictionary(language);

			if (dictionary != null) 
			{
				var translations = dictionary.text.Split ('\n');

				foreach(var t in translations) 
				{
					// The line is split at the first '=' only, so a value may contain '='. Lines
					// without '=' are skipped, and a repeated key keeps its last value.
					var values = t.Split(new[] { '=' }, 2);

					if(values.Length == 2) 
					{
						this.languagesMappings[values[0]] = values[1].Replace("\\n", "\n");
					}
				}
			}
		}

		private TextAsset GetDictionary(string language) 
		{
			TextAsset dictionary = null;
			// Only the part before the first underscore picks the file: "pt_BR" becomes "pt" and
			// loads vocabulary_pt_br, and "de_AT" loads vocabulary_de_de.
			string[] langPair = language.ToLower().Split('_');
			string languageCode = langPair[0];
			if(this.availableLanguages.ContainsKey(languageCode)){
				dictionary = Resources.Load ("Languages/vocabulary_" + this.availableLanguages[languageCode]) as TextAsset;
			}
			if (dictionary == null) 
			{
				Debug.Log(string.Format("Dictionary not found for language: {0}", language));
				dictionary = Resources.Load ("Languages/vocabulary_en_us") as TextAsset;
			}

			return dictionary;
		}
	}
}
