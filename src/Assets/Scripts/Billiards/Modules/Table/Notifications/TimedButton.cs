/*
 * Counts down from fullTime every frame and shows the text key with the whole seconds left
 * appended in parentheses. When the count reaches zero, it disables itself and sends the linked
 * answer once.
 */
using Assets.Scripts.Common.Helpers;
using Assets.Scripts.Billiards.App.Components;
using UnityEngine;
using Assets.Scripts.Billiards.App.TextFormaters;

namespace Assets.Scripts.Billiards.Modules.Table.Notifications
{
	public class TimedButton : StrangeBehaviour
	{
		[SerializeField]
		private VocabularyTextSetter text;
		[SerializeField]
		private SendAnswerComponent answer;
		[SerializeField]
		private string IDS;
		[SerializeField]
		private float fullTime;
		private float remainingTime;
		
		protected override void Start()
		{
			base.Start();
			remainingTime = fullTime;
		}
		
		public void Update()
		{
			remainingTime -= UnityEngine.Time.deltaTime;
			remainingTime = Mathf.Max(remainingTime, 0);

			// Floor shows, for example, 2.7 seconds left as (2).
			text.Set(IDS, new AppendTextFormater(string.Empty, " ({0})", Mathf.Floor(remainingTime)));

			// remainingTime is clamped to 0 above, so this test is met exactly, and disabling the
			// component stops Update, so the answer is sent only once.
			if (Mathf.Approximately(remainingTime, 0))
			{
				enabled = false;
				answer.SendAnswer();
			}
		}
	}
}
