/*
 * Splash object that removes itself once the gameplay scene has loaded. It listens to
 * SceneManager.sceneLoaded from Awake until OnDestroy. For the gameplay scene it fires the
 * Animator's hide trigger, or destroys its GameObject at once when there is no Animator. Pause and
 * Resume stop and restart the Animator.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CalsaLio.Loader
{
    public class SplashScreen : MonoBehaviour
    {
        /// <summary>
        /// Must match a trigger parameter in the Animator controller.
        /// </summary>
        [SerializeField]
        private string hidingTriggerName = "Hide";

        private void Awake() => SceneManager.sceneLoaded += OnLoadScene;

        /// <summary>
        /// sceneLoaded is a static event, so the handler is removed to stop callbacks reaching a
        /// destroyed object.
        /// </summary>
        private void OnDestroy() => SceneManager.sceneLoaded -= OnLoadScene;

        private void OnLoadScene(Scene scene, LoadSceneMode mode)
        {
            // Loads of any other scene are ignored.
            if (scene.name.Equals(SceneName.GAMEPLAY))
            {
                TryHideSplashScreen();
            }
        }

        private void TryHideSplashScreen() => Hide();

        private void Hide()
        {
            var animator = GetComponent<Animator>();

            if (animator != null)
            {
                animator.SetTrigger(hidingTriggerName);
            }
            else
            {
                Destroy(gameObject);
            }
        }
        
        public void Pause()
        {
            var animator = GetComponent<Animator>();
            if (animator == null)
            {
                return;
            }

            // Keeps the current animation state while disabled, so Resume continues where it
            // stopped instead of restarting.
            animator.keepAnimatorControllerStateOnDisable = true;
            animator.enabled = false;
        }
        
        public void Resume()
        {
            var animator = GetComponent<Animator>();
            if (animator == null)
            {
                return;
            }
            animator.enabled = true;
        }
    }
}
