/*
 * Exposes the serialized list camera through a read-only Camera property.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Shop.CueShop
{
    public class CueShopList : MonoBehaviour
    {
        [SerializeField]
        private Camera listCamera;

        public Camera Camera
        {
            get { return listCamera; }
        }
    }
}
