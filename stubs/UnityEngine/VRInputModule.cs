// Stand-in for Unity UI Extensions' VRInputModule: the VR cursor's position and the pointer events it passes on.
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
    public class VRInputModule : BaseInputModule
    {
        public static Vector3 cursorPosition { get; set; }
        static PointerEventData Data() { return new PointerEventData(EventSystem.current) { position = cursorPosition }; }
        public static void PointerSubmit(GameObject obj) { ExecuteEvents.Execute(obj, Data(), ExecuteEvents.submitHandler); }
        public static void PointerEnter(GameObject obj) { ExecuteEvents.Execute(obj, Data(), ExecuteEvents.pointerEnterHandler); }
        public static void PointerExit(GameObject obj) { ExecuteEvents.Execute(obj, Data(), ExecuteEvents.pointerExitHandler); }
    }
}
