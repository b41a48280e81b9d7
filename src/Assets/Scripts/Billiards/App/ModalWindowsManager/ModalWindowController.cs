/*
 * Controls a modal window that hosts a dialog panel. SetDialogueWindowFrame must be called before
 * Start, because Layout reads the stored panel. After Start, Layout limits the preferred width of
 * every LayoutElement in the panel to the window width minus 200.
 */
using System;
using Assets.Scripts.Billiards.App.Analytics.Helper;
using Assets.Scripts.Billiards.App.WindowManager.Controllers;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.App.ModalWindowsManager
{
    public class ModalWindowController : WindowController
    {
        [SerializeField]
        private RectTransform DialogueWindow;
        [SerializeField]
        private float DialogueWindowFrameOffset;
        private RectTransform panel;

        protected override void Start()
        {
            base.Start();
            // A zero-delay DOTween call runs Layout on a later tween update instead of inside
            // Start.
            DOVirtual.DelayedCall(0, Layout);
        }

        private void Layout()
        {
            var panelRect = panel.GetComponent<RectTransform>();
            // The panel's own LayoutElement is included here along with those of its children.
            var layoutElements = panelRect.GetComponentsInChildren<LayoutElement>();

            // Example: with a DialogueWindow 800 wide, the cap is 600. An element preferring 750
            // is set to 600, and one preferring 500 is left alone.
            var minMaxWidth = DialogueWindow.rect.width - 200f;

            foreach (var element in layoutElements)
            {
                if (LayoutUtility.GetPreferredWidth(element.GetComponent<RectTransform>()) > minMaxWidth)
                {
                    element.preferredWidth = minMaxWidth;
                }
            }
        }

        public void SetDialogueWindowFrame(GameObject panel)
        {
            // The panel reference is kept for Layout. It is then placed under DialogueWindow with
            // its local placement unchanged.
            this.panel = panel.GetComponent<RectTransform>();
            panel.transform.SetParent(DialogueWindow, false);
        }

        public override void Deactivate()
        {

        }

        public override void SetWindowOrder(int order)
        {
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override PurchasePlaces GetAnalyticsPurchasePlace()
        {
            // Modal windows give no purchase place, so any caller asking for one gets
            // NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
