/*
 * Shows the buy box with a price and the matching currency icon only when the cue's status is BUY,
 * and hides the box otherwise.
 */
using Assets.Scripts.Billiards.Modules.Shop.Models;
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Models.CueItemCard
{
    public class BuyCueBoxController : StrangeBehaviour, ICueCardStatusBox
    {
        [SerializeField]
        private TextMesh  cuePriceText;
        [SerializeField]
        private SpriteRenderer goldCurrencyImage;
        [SerializeField]
        private SpriteRenderer gamechipsCurrencyImage;

        public void UpdateStatus(ShopCueItemVO cueItemVO)
        {
            if (cueItemVO.CueItemStatus == CueItemStatus.BUY)
            {
                // Only GAMECHIPS and GOLD switch the icons. Any other currency leaves both images
                // as they were last set.
                if (cueItemVO.Currency == CurrencyType.GAMECHIPS)
                {
                    goldCurrencyImage.enabled = false;
                    gamechipsCurrencyImage.enabled = true;
                }
                else if (cueItemVO.Currency == CurrencyType.GOLD)
                {
                    gamechipsCurrencyImage.enabled = false;
                    goldCurrencyImage.enabled = true;
                }
                // The price is cast to int and formatted by GamechipsHelpers.NumberWithFormat
                // before the box is shown.
                cuePriceText.text = GamechipsHelpers.NumberWithFormat((int)cueItemVO.Price);
                Show();
            }
            else
            {
                Hide();
            }
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }
    }
}
