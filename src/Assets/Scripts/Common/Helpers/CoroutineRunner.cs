/*
 * Init marks this component's GameObject to survive scene loads.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class CoroutineRunner : MonoBehaviour, ICoroutineRunner
    {
        public void Init()
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
