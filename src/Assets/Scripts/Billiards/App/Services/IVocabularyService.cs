/*
 * Localized text lookup by IDS key, with the current language and a language-changed event.
 */
using System;

namespace Assets.Scripts.Billiards.App.Services
{
	public interface IVocabularyService
	{
		event Action<string> LanguageChanged;

		bool HasIDS(string ids);

		string GetIDS(string ids);

		void Initialize(string language);

		string CurrentLanguage
		{
			get;
		}
	}
}
