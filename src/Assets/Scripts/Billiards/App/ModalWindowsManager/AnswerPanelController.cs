/*
 * Moves the supplied button objects under this panel. Passing false to SetParent keeps their local
 * position, rotation and scale rather than their world placement.
 */
using Assets.Scripts.Common.Helpers;
using Assets.Scripts.Billiards.App.WindowManager;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.ModalWindowsManager
{
    public class AnswerPanelController : StrangeBehaviour
    {
        [Inject]
        public CloseTopWindowSignal CloseWindowSignal { get; set; }

        public void CreateButtons(GameObject[] buttons)
        {
            foreach (var button in buttons)
            {
                button.transform.SetParent(this.transform, false);
            }
        }
    }
}
