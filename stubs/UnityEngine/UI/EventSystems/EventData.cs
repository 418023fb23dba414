// Stand-in for UnityEngine.EventSystems.BaseEventData and PointerEventData: plain data objects
// passed to the handlers (the host builds them to click).
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        // The event system is not needed by anything here.
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public Vector2 pressPosition { get; set; }
        public InputButton button { get; set; }
    }
}
