/*
 * Pool lifecycle hooks StartAfterPool and OnReturnToPool, both parameterless.
 */
namespace Assets.Scripts.Common.Helpers {

	public interface IPoolableBehaviour {

		void StartAfterPool();

		void OnReturnToPool();
	}
}
