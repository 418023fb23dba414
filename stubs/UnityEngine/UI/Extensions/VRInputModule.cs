// Stand-in for VRInputModule of the Unity UI Extensions package: the cursor position and the
// enter / exit / submit events the VR cursor sends to the object under it.
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
    public class VRInputModule : BaseInputModule
    {
        public static Vector3 cursorPosition;

        public static void PointerEnter(GameObject target)
        {
            ExecuteEvents.Execute(target, new PointerEventData(EventSystem.current), ExecuteEvents.pointerEnterHandler);
        }

        public static void PointerExit(GameObject target)
        {
            ExecuteEvents.Execute(target, new PointerEventData(EventSystem.current), ExecuteEvents.pointerExitHandler);
        }

        public static void PointerSubmit(GameObject target)
        {
            ExecuteEvents.Execute(target, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
        }
    }
}
