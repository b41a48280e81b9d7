/*
 * Single parameterless Apply hook that returns no result.
 */
namespace Assets.Scripts.Common.Helpers {
	public interface IBeforSpawner {

		void Apply ();
	}
}
