/*
 * Makes the Button on the same object dispatch CloseTopWindowSignal when clicked. Each call to
 * Initialize adds another listener, so a single click then dispatches once per call. ForcedOrder
 * always reports 1.
 */
using Assets.Scripts.Billiards.App.WindowManager;
using Assets.Scripts.Common.Helpers;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.App.ModalWindowsManager
{
    public class CloseOnClick : StrangeBehaviour, IDialogButtonController
    {
        private Button button;

        private UnityEngine.Events.UnityAction buttonAction;

        [Inject]
        public CloseTopWindowSignal CloseWindowSignal { get; set; }

        public void Initialize()
        {
            button = this.GetComponent<Button>();
            button.onClick.AddListener(() =>
            {
                CloseWindowSignal.Dispatch();
            });
        }

        public int ForcedOrder
        {
            get { return 1; }
        }
    }
}
