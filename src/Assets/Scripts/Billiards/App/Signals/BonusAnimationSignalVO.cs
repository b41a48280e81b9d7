/*
 * Carries the settings for a bonus collection animation: the collect button position, the item
 * count, the duration and the counter options. Only the button position can change after
 * construction.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Signals
{
	public class BonusAnimationSignalVO
	{
		public Vector2 collectButtonPosition;
		public readonly int bonusItemsCount;
		public readonly float animationTime;
		public readonly bool fakeCounterAnimation;
		public readonly int initialCounterValue;

		public BonusAnimationSignalVO ( Vector2 collectButtonPosition, int bonusItemsCount, float animationTime, bool fakeCounterAnimation = false, int initialCounterValue = 0)
		{
			this.collectButtonPosition = collectButtonPosition;
			this.bonusItemsCount = bonusItemsCount;
			this.animationTime = animationTime;
			this.fakeCounterAnimation = fakeCounterAnimation;
			this.initialCounterValue = initialCounterValue;
		}
	}
}
