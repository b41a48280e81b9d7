/*
 * Dialog element that instantiates the AnswerPanel prefab and hands it the buttons given to the
 * constructor. Because of params, a caller can pass any number of buttons, including none. Setup
 * needs an AnswerPanelController on the prefab's root object.
 */
using Assets.Scripts.Billiards.App.WindowManager;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.ModalWindowsManager.Elements
{
    public class AnswerButtonsDialogWindowElement : BaseDialogWindowElement
    {
        protected override string PREFAB { get { return "Prefabs/Windows/AnswerPanel"; } }
        private GameObject[] buttons;

        [Inject]
        public CloseTopWindowSignal CloseWindowSignal { get; set; }

        public AnswerButtonsDialogWindowElement(params GameObject[] buttons)
        {
            this.buttons = buttons;
        }

        protected override void Setup(GameObject objectToSetup)
        {
            objectToSetup.GetComponent<AnswerPanelController>().CreateButtons(buttons);
        }
    }
}
