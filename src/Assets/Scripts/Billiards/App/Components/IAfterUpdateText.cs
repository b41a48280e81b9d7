/*
 * Callback for components that must react after their text has been updated.
 */
namespace Assets.Scripts.Billiards.App.Components
{
	public interface IAfterUpdateText
	{
		void AfterUpdateText();
	}
}
