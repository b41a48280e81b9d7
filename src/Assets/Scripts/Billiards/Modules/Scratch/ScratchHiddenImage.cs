/*
 * Sets the sprite of the Image on the same object, which Scratch uses to show a cell's hidden
 * symbol.
 */
using UnityEngine;
using Assets.Scripts.Common.Helpers;
using Assets.Scripts.Billiards.App.WindowManager.Controllers;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Scratch
{
    public class ScratchHiddenImage : MonoBehaviour
    {
        public Sprite sprite {
            set {
                GetComponent<Image>().sprite = value;
            }
        }
    }
}
