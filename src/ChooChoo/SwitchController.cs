using UnityEngine;

namespace ChooChoo
{
    /// <summary>
    /// Scene singleton holding the switch the train is on. A tap (a touch that ends within the swipe
    /// distance of where it began) toggles it while it can still be turned off.
    /// </summary>
    public class SwitchController : MonoBehaviour
    {
        public static SwitchController Instance;

        public TrackSwitchNew CurrentSwitch { get; set; }

        Vector2 touchStart;

        private void Awake()
        {
            Instance = this;
        }

        private void Update()
        {
            if (Input.touchCount != 1 || GameController.Instance.IsGameOver)
                return;

            var touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
                touchStart = touch.position;
            else if (touch.phase == TouchPhase.Ended && CurrentSwitch != null && CurrentSwitch.SwitchCanBeTurnedOff
                && (touch.position - touchStart).magnitude < Screen.width * CustomInput.Instance.TouchInput.SwipeDistance)
                CurrentSwitch.Toggle();
        }
    }
}
