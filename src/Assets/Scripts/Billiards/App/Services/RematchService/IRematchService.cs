/*
 * Single-call contract for asking for a rematch.
 */
namespace Assets.Scripts.Billiards.App.Services.RematchService
{
	public interface IRematchService
	{
		void Rematch();
	}
}
