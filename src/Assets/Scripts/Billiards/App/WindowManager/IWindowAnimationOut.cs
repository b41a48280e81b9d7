/*
 * Supplies a window's closing animation as a DOTween Tweener that the caller can control.
 */
using DG.Tweening;

namespace Assets.Scripts.Billiards.App.WindowManager
{
	internal interface IWindowAnimationOut
	{
		Tweener AnimationOut();
	}
}
