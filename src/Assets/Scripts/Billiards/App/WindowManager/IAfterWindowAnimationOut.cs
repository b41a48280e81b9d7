/*
 * Callback for windows that need to run work after their closing animation finishes.
 */
namespace Assets.Scripts.Billiards.App.WindowManager
{
	internal interface IAfterWindowAnimationOut
	{
		void AfterAnimationOut();
	}
}
