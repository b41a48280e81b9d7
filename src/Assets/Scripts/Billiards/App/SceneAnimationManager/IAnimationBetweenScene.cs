/*
 * Scene transition animations that run for a given time, then call the supplied completion
 * callback.
 */
using System;

namespace Assets.Scripts.Billiards.App.SceneAnimationManager
{
	public interface IAnimationBetweenScene
	{
		void AnimationIn(float AnimationTime, Action OnComplete);

		void AnimationOut(float AnimationTime, Action OnComplete);
	}
}
