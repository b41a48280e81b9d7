/*
 * Swaps this object's Image sprite: setting UseGold true shows the gold sprite, false shows the
 * gamechips sprite.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.App.Components
{
    public class CurrencyController : MonoBehaviour
    {
        [SerializeField]
        private Sprite goldSprite;

        [SerializeField]
        private Sprite gamechipsSprite;

        public bool UseGold
        {
            set { GetComponent<Image>().sprite = value ? goldSprite : gamechipsSprite; }
        }
    }
}
