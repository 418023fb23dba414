/*
 * Debug-build overlay that marks the screen safe area. In Awake it sizes its Image to the safe
 * area in canvas units, hides it and subscribes to a shared static event.
 * ToggleDebugSafeAreaVisibility raises that event and so flips every live overlay at once. In
 * other builds the component removes itself.
 */
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.Development.Implementation
{
    [RequireComponent(typeof(Image))]
    public class SafeAreaDebug : MonoBehaviour
    {
        private Image image;

        private static event UnityAction ToggleVisibility;

        private void Awake()
        {
            if (Debug.isDebugBuild)
            {
                Init();
            }
            else
            {
                // Destroy(this) removes only this component; the GameObject and its Image remain.
                Destroy(this);
            }
        }

        private void Init()
        {
            ToggleVisibility += OnToggleVisibility;

            image = GetComponent<Image>();
            image.enabled = false;
            SetupSize();
        }

        public static void ToggleDebugSafeAreaVisibility()
        {
            ToggleVisibility.Dispatch();
        }

        private void OnDestroy()
        {
            // Unsubscribing stops the static event from keeping references to destroyed instances.
            ToggleVisibility -= OnToggleVisibility;
        }

        private void OnToggleVisibility()
        {
            image.enabled = !image.enabled;
        }

        private void SetupSize()
        {
            var canvasRect = GetComponentInParent<Canvas>().GetComponent<RectTransform>();

            // These factors convert pixels to canvas units. For example, a canvas 1080 units wide
            // on a screen 2160 pixels wide gives 0.5, so a 100-pixel inset becomes 50.
            var widthMultiplier = canvasRect.rect.width / Screen.width;
            var heightMultiplier = canvasRect.rect.height / Screen.height;

            var x = Screen.safeArea.x * widthMultiplier;
            var y = Screen.safeArea.y * heightMultiplier;
            var width = Screen.safeArea.width * widthMultiplier;
            var height = Screen.safeArea.height * heightMultiplier;

            var rect = GetComponent<RectTransform>();
            rect.anchoredPosition = new Vector2(x, y);
            rect.sizeDelta = new Vector2(width, height);
        }
    }
}
