/*
 * Contract for components that animate in and out over a given duration.
 */
namespace Assets.Scripts.Billiards.App.Components
{
	public interface IInOutAnimation
	{
		void AnimateIn(float duration);

		void AnimateOut(float duration);
	}
}
