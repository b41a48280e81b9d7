/*
 * Lets plain code start Unity coroutines through an implementer, which also exposes Init.
 */
using System.Collections;

using UnityEngine;

namespace Assets.Scripts.Common.Helpers {

	public interface ICoroutineRunner {

		Coroutine StartCoroutine (IEnumerator method);

		void Init ();
	}
}
