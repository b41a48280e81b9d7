/*
 * Wraps a UI Button for a modal dialog. Initialize attaches ButtonAction to its onClick, and
 * OnDestroy removes the same delegate. ButtonAction must therefore be assigned before Initialize
 * and left unchanged afterwards.
 */
using Assets.Scripts.Common.Helpers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Assets.Scripts.Billiards.App.ModalWindowsManager
{
    public class ModalDialogWindowButtonController : StrangeBehaviour, IDialogButtonController, IInteractable
    {
        public UnityAction ButtonAction;

        /// <summary>
        /// Found lazily on first access through Button and cached from then on.
        /// </summary>
        protected Button button;
        public Button Button
        {
            get
            {
                if (button == null)
                {
                    button = GetComponent<Button>();
                }
                return button;
            }
        }

        public bool Interactable
        {
            get { return Button.interactable; }
            set { Button.interactable = value; }
        }

        protected override void OnDestroy()
        {
            if (ButtonAction != null)
            {
                // This removes whatever ButtonAction holds now, so replacing it after Initialize
                // would leave the original listener attached.
                Button.onClick.RemoveListener(ButtonAction);
            }
            base.OnDestroy();
        }

        public void Initialize()
        {
            if (ButtonAction != null)
            {
                // Each call adds another listener, so calling Initialize twice makes one click run
                // the action twice.
                Button.onClick.AddListener(ButtonAction);
            }
        }

        public int ForcedOrder
        {
            // Always 0.
            get { return 0; }
        }
    }
}
