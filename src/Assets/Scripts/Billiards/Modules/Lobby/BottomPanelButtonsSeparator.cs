/*
 * On narrow screens, spreads the bottom-panel buttons apart. Every button after the first moves
 * right by offsetValue times its index, and its InOutAnimation base position is set to the same
 * point so its animation targets the new spot. For example, with offsetValue 20 the third button
 * moves 40 to the right. Y is taken from the animation's base position.
 */
using Assets.Scripts.Common.Helpers;
using Assets.Scripts.Billiards.Modules.Lobby.Animations;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby
{
	class BottomPanelButtonsSeparator : StrangeBehaviour
	{
		[SerializeField]
		private RectTransform[] buttons;

		[SerializeField]
		private float offsetValue = 20;

		[Inject]
		public ScreenDataModel ScreenDataModel { get; set; }

		protected override void Start()
		{
			base.Start();

			if (ScreenDataModel.ScreenWidthClassification == ScreenWidthClassification.NARROW && buttons.Length > 1)
			{
				ChangeInOutDestination();
			}
		}

		private void ChangeInOutDestination()
		{
			for (int i = 1; i < buttons.Length; i++)
			{
				RectTransform rectTransform = buttons[i];

				InOutAnimation inOutAnimation = rectTransform.GetComponent<InOutAnimation>();
				
				Vector2 newPos = new Vector2(rectTransform.anchoredPosition.x + offsetValue * i, inOutAnimation.BasePosition.y);
				inOutAnimation.BasePosition = newPos;
				rectTransform.anchoredPosition = newPos;
			}
		}
	}
}
