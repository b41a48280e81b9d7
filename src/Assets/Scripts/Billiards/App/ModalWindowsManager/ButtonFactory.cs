/*
 * Builds a modal dialog button from a prefab loaded by ResourcePath.WINDOW_BUTTONS plus the
 * option's string form. It sets the label's vocabulary key and attaches a controller that runs the
 * given action. It adds close-on-click unless DISABLE_CLOSE_ON_CLICK is passed, then initializes
 * the button's dialog controllers.
 */
using System.Linq;
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Common.Helpers;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Billiards.App.ModalWindowsManager
{
    public static class ButtonFactory
    {
        public static GameObject GetButtonWithText(ModalButtonOption option, string ids, UnityAction action, params AdditionalButtonOption[] additionalOptions)
        {
            // Each call instantiates a fresh copy of the prefab.
            var button = Object.Instantiate(Resources.Load<GameObject>(ResourcePath.WINDOW_BUTTONS + option));
            button.GetComponentInChildren<VocabularyTextSetter>().IDS = ids;
            button.AddComponent<ModalDialogWindowButtonController>().ButtonAction = action;
            if (!additionalOptions.Contains(AdditionalButtonOption.DISABLE_CLOSE_ON_CLICK))
            {
                button.AddComponent<CloseOnClick>();
            }

            // Initialize runs in ascending ForcedOrder across every IDialogButtonController on the
            // button, including the ones just added; OrderBy keeps components with equal
            // ForcedOrder in their original order.
            foreach (var controller in button.GetComponents<IDialogButtonController>().OrderBy(x => x.ForcedOrder))
            {
                controller.Initialize();
            }
            return button;
        }
    }
}
