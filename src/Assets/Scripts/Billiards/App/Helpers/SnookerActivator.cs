/*
 * At Awake, sets its GameObject active or inactive from a flag chosen in the inspector.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Helpers
{
    public class SnookerActivator : MonoBehaviour
    {
        [SerializeField]
        bool Active;
        
        void Awake()
        {
            gameObject.SetActive(Active);
        }
    }
}
