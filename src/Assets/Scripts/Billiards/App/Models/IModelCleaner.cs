/*
 * Contract for models that can reset their own stored data.
 */
namespace Assets.Scripts.Billiards.App.Models
{
	public interface IModelCleaner
	{
		void CleanUpModel();
	}
}
