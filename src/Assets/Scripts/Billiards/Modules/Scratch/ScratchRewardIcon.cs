/*
 * Shows one reward entry: an icon and a description. The description is written to both the label
 * and its outline copy, so the two always carry the same text.
 */
using UnityEngine;
using Assets.Scripts.Common.Helpers;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Scratch
{
    public class ScratchRewardIcon : StrangeBehaviour
    {
        [SerializeField] private Text description;
        [SerializeField] private Text descriptionOutline;
        [SerializeField] private Image icon;

        public string Description {
            set {
                description.text = value;
                descriptionOutline.text = value;
            }
        }

        public Sprite Icon {
            set {
                icon.sprite = value;
            }
        }
    }
}
