/*
 * Deactivates its GameObject at Awake when the app runs on the platform chosen in the inspector.
 * On any other platform it does nothing.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Helpers
{
    public class PlatformDisablerController : MonoBehaviour
    {
        [SerializeField]
        RuntimePlatform Platform;
        
        void Awake()
        {
            if (Application.platform == Platform)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
