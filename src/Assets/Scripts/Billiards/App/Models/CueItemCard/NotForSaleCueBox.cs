/*
 * Shows this box only for cues with status NOT_FOR_SALE and hides it for every other status.
 */
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Billiards.Modules.Shop.Models;
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.App.Models.CueItemCard
{
    public class NotForSaleCueBox : StrangeBehaviour, ICueCardStatusBox
    {
        public void UpdateStatus(ShopCueItemVO cueItemVO)
        {
            if (cueItemVO.CueItemStatus == CueItemStatus.NOT_FOR_SALE)
            {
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
            // The object is activated first because GetComponentInChildren skips inactive objects
            // by default. If no VocabularyTextSetter is found, the text is left unset.
            gameObject.SetActive(true);
            var vocabularyText = GetComponentInChildren<VocabularyTextSetter>();

            if (vocabularyText != null)
            {
                vocabularyText.IDS = "IDS_SHOP_ITEM_NOT_FOR_SALE";
            }
        }
    }
}
