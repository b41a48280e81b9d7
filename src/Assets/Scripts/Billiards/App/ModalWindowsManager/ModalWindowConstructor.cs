/*
 * Builds a modal window from up to three dialog elements and hands it to the window system. The
 * elements are created in order header, content, footer, and parented under a fresh instance of
 * ExpandPanelPrefab, so their sibling order matches that order. The panel is given to a new
 * ModalWindowController instance, and optional extra content is attached to the window root. The
 * finished window is then dispatched through ShowWindowSignal.
 */
using System;
using Assets.Scripts.Common.Helpers;
using UnityEngine;
using Object = UnityEngine.Object;
using Assets.Scripts.Billiards.App.WindowManager;

namespace Assets.Scripts.Billiards.App.ModalWindowsManager
{
    public class ModalWindowConstructor : StrangeBehaviour, IBindable
    {
        [Inject]
        public ShowWindowSignal ShowWindowSignal { get; set; }

        [Inject]
        public CloseTopWindowSignal CloseWindowSignal { get; set; }

        [SerializeField]
        private RectTransform ModalWindowPrefab;

        [SerializeField]
        private RectTransform ExpandPanelPrefab;

        public void CreateModalWindow(Window windowType, DialogWindowElement header, DialogWindowElement content, DialogWindowElement footer, GameObject additionalContent = null)
        {
            var panel = Instantiate(ExpandPanelPrefab.gameObject);

            var headerElement = GetElementObject(header);
            var contentElement = GetElementObject(content);
            var footerElement = GetElementObject(footer);

            // Passing false keeps each element's local position, rotation and scale rather than
            // preserving its world placement.
            headerElement.transform.SetParent(panel.transform, false);
            contentElement.transform.SetParent(panel.transform, false);
            footerElement.transform.SetParent(panel.transform, false);


            // The panel is handed over here, right after instantiation. The controller's Start,
            // and the deferred Layout that follows it, run later, so the panel is already set when
            // they read it.
            var modalWindow = Instantiate(ModalWindowPrefab).GetComponent<ModalWindowController>();
            modalWindow.SetDialogueWindowFrame(panel);

            if (additionalContent != null)
            {
                additionalContent.transform.SetParent(modalWindow.gameObject.transform, false);
            }

            ShowWindowSignal.Dispatch(new WindowContentVO(modalWindow.gameObject, false, windowType, true));
        }

        private GameObject GetElementObject(DialogWindowElement content)
        {
            // A null element becomes an empty GameObject, so the header, content and footer slots
            // are always filled and keep their order.
            return content == null ? new GameObject() : content.Create();
        }
    }
}
