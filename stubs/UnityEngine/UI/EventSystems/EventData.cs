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

        public bool used { get; private set; }

        public void Use()
        {
            used = true;
        }

        public void Reset()
        {
            used = false;
        }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
        public InputButton button { get; set; }
        public int clickCount { get; set; }
        public int pointerId { get; set; }
        public GameObject pointerPress { get; set; }
        public bool dragging { get; set; }
    }
}
