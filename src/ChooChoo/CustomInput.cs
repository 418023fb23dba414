/*
 * Keeps one input hub that exposes the touch and mouse input components on its own object and four
 * turn events for other code to subscribe to. When the game controller uses HApi, the hub listens
 * for the pause signal and deactivates those input objects while the game is paused. The arrow-key
 * handlers raise before-turn events on key press and turn events on key release.
 */
namespace ChooChoo {
    using CalsaLio.API;
    using UnityEngine;
    using UnityEngine.Events;

    public class CustomInput : MonoBehaviour {
        public static CustomInput Instance;
        public BeforeTurnedLeft OnBeforeTurnedLeft;
        public BeforeTurnedRight OnBeforeTurnedRight;
        public TurnedLeft OnTurnedLeft;
        public TurnedRight OnTurnedRight;
        private ITurnable turner;
        private bool isPaused = false;

        public delegate void BeforeTurnedLeft();

        public delegate void BeforeTurnedRight();

        public delegate void TurnedLeft();

        public delegate void TurnedRight();

        public TouchInput TouchInput { get; private set; }

        public MouseInput MouseInput { get; private set; }

        private void Awake() {
            // Destroy takes effect at the end of the frame, so Init still runs on a duplicate
            // before it is removed.
            if (Instance == null) Instance = this;
            else {
                Destroy(gameObject);
            }
            Init();
        }

        private void Start() {
            if (GameController.Instance.UseHApi) {
                HApi.Gameplay.OnGamePause += ToggleTouchInputOnPause;
            }
        }

        private void ToggleTouchInputOnPause(bool isPaused) {
            this.isPaused = isPaused;
            // Both components come from this same object in Init, so pausing deactivates this
            // whole object along with them.
            TouchInput.gameObject.SetActive(!isPaused);
            MouseInput.gameObject.SetActive(!isPaused);
        }

        private void Init() {
            TouchInput = gameObject.GetComponent<TouchInput>();
            MouseInput = gameObject.GetComponent<MouseInput>();
        }

        private void Update() {
        }

        private void KeyDown() {
            // Each event fires only when it has subscribers; otherwise the key press is ignored.
            if (Input.GetKeyDown(KeyCode.LeftArrow) && OnBeforeTurnedLeft != null) {
                OnBeforeTurnedLeft();
            }

            if (Input.GetKeyDown(KeyCode.RightArrow) && OnBeforeTurnedRight != null) {
                OnBeforeTurnedRight();
            }
        }

        private void KeyUp() {
            // On release, left wins: if both arrows are released in the same frame, only the left
            // turn event is raised.
            if (Input.GetKeyUp(KeyCode.LeftArrow)) {
                if (OnTurnedLeft != null) {
                    OnTurnedLeft();
                }
            } else if (Input.GetKeyUp(KeyCode.RightArrow) && OnTurnedRight != null) {
                OnTurnedRight();
            }
        }

        private void OnDestroy() {
            // Any exception from removing the handler is swallowed, so this teardown does not
            // throw.
            try {
                HApi.Gameplay.OnGamePause -= ToggleTouchInputOnPause;
            } catch { }
        }
    }
}
