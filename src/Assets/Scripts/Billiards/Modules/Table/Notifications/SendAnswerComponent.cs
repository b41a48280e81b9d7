/*
 * Button handler that dispatches a fixed answer type and value set in the inspector; the
 * notification controller hides the current notification when it receives the answer. SendAnswer
 * on its own skips the click sound, and timed buttons call it that way.
 */
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.Modules.Table.Model;
using Assets.Scripts.Billiards.Modules.Table.Signals;
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Notifications
{
	public class SendAnswerComponent : StrangeBehaviour
	{
		[Inject]
		public AnsweredSignal AnsweredSignal { get; set; }

		[Inject]
		public PlayButtonClickSoundSignal PlayButtonClickSoundSignal { get; set; }

		[SerializeField]
		private GameLogicAnswers gameLogicAnswers;
		[SerializeField]
		private int answer;

		public void OnClick()
		{
			SendAnswer();
			PlayButtonClickSoundSignal.Dispatch();
		}

		public void SendAnswer()
		{
			AnsweredSignal.Dispatch(gameLogicAnswers, answer);
		}
	}
}
