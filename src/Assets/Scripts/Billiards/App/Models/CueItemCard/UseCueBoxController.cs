/*
 * Shows the use box for cues the player can equip. For status USE the checkbox is shown with the
 * key IDS_CUE_USED. For POSSESSION the checkbox is hidden and the key is IDS_CUE_USE. Every other
 * status hides the box.
 */
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Billiards.Modules.Shop.Models;
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Models.CueItemCard
{
    public class UseCueBoxController : StrangeBehaviour, ICueCardStatusBox
    {
        [SerializeField]
        private SpriteRenderer inUseCheckboxImage;
        [SerializeField]
        private VocabularyTextSetter useStatusTextSetter;

        public void UpdateStatus(ShopCueItemVO cueItemVO)
        {
            switch (cueItemVO.CueItemStatus)
            {
                case CueItemStatus.USE:
                    inUseCheckboxImage.enabled = true;
                    useStatusTextSetter.IDS = "IDS_CUE_USED";
                    Show();
                    break;
                case CueItemStatus.POSSESSION:
                    inUseCheckboxImage.enabled = false;
                    useStatusTextSetter.IDS = "IDS_CUE_USE";
                    Show();
                    break;
                default:
                    // Any status other than USE or POSSESSION hides the box and leaves the
                    // checkbox and text as they were.
                    Hide();
                    break;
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
