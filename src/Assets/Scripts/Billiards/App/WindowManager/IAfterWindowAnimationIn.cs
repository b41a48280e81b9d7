/*
 * Callback for windows that need to run work after their opening animation finishes.
 */
namespace Assets.Scripts.Billiards.App.WindowManager
{
	internal interface IAfterWindowAnimationIn
	{
		void AfterAnimationIn();
	}
}
