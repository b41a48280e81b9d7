/*
 * Applies the base controller's single-press rule to a Button on the same GameObject by switching
 * that component's enabled flag.
 */
using Assets.Scripts.Billiards.App.Models;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.App.Helpers
{
    public class OnlyOnePressedButtonController : OnlyOnePressedController
    {
        Button button;

        protected override void Start()
        {
            base.Start();
            button = this.GetComponent<Button>();
        }

        protected override void SetButtonActiveOn(bool value)
        {
            button.enabled = value;
        }
    }
}
