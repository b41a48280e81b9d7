/*
 * Sets vocabulary keys on a main and a secondary text setter; the two-text, decision and
 * nomination notifications use it.
 */
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Notifications
{
	public class TwoFieldTextView : StrangeBehaviour
	{
		[SerializeField]
		private App.Components.VocabularyTextSetter MainText;

		[SerializeField]
		private App.Components.VocabularyTextSetter SubText;

		public void SetTexts(string mainText, string subText)
		{
			MainText.IDS = mainText;
			SubText.IDS = subText;
		}
	}
}
