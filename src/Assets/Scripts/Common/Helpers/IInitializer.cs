/*
 * Set-up step for a spawned GameObject, carrying an InitializeOrder integer value.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Helpers {

	public interface IInitializer {

		int InitializeOrder { get; }

		void Initialize (GameObject spawnedObject);
	}
}
