/*
 * Switches this object's canvas sorting order between two serialized values: the lower pre-game
 * order is set in Awake, and the gameplay order is set when the game controller raises its start
 * event.
 */
namespace ChooChoo {

    using UnityEngine;

    public class CanvasOrderChanger : MonoBehaviour {
        private Canvas canvas;
        [SerializeField]
        private int sortOrderDuringGameplay = 105;

        [SerializeField]
        private int sortOrderBeforeGameplay = 15;

        private void Awake() {
            // The canvas must be cached here, before BeforeGameStart writes to it.
            canvas = gameObject.GetComponent<Canvas>();
            BeforeGameStart();
        }

        private void Start() {
            GameController.Instance.OnGameStart += OnGameStart;
        }

        private void OnGameStart() {
            canvas.sortingOrder = sortOrderDuringGameplay;
        }

        private void BeforeGameStart() {
            canvas.sortingOrder = sortOrderBeforeGameplay;
        }

        /// <summary>
        /// Removes the handler so the controller's event stops calling into this destroyed
        /// component.
        /// </summary>
        private void OnDestroy() {
            GameController.Instance.OnGameStart -= OnGameStart;
        }
    }
}
