/*
 * Supplies a window's opening animation as a DOTween Tweener that the caller can control.
 */
using DG.Tweening;

namespace Assets.Scripts.Billiards.App.WindowManager
{
	internal interface IWindowAnimationIn
	{
		Tweener AnimationIn();
	}
}
