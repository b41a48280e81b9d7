/*
 * Applies the single-press rule to a Toggle on the same GameObject through its interactable flag.
 * A toggle that is already on stays non-interactable even when the rule allows input.
 */
using Assets.Scripts.Billiards.App.Models;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.App.Helpers
{
    public class OnlyOnePressedToggleController : OnlyOnePressedController
    {
        Toggle Toggle;

        protected override void Start()
        {
            base.Start();
            Toggle = this.GetComponent<Toggle>();
        }

        protected override void SetButtonActiveOn(bool value)
        {
            Toggle.interactable = value && Toggle.isOn == false;
        }
    }
}
