using CalsaLio.Utils.Extensions;
using UnityEngine.Events;

namespace CalsaLio.Utils
{
    /// <summary>
    /// Passes the engine's application pause and focus messages to static events. The first
    /// subscription creates the scene-independent object that receives those messages.
    /// </summary>
    public class PauseManager : HSingleton<PauseManager>
    {
        private static UnityAction<bool> onPause;
        private static UnityAction<bool> onFocus;

        /// <summary>
        /// True when the application goes to the background, false when it comes back.
        /// </summary>
        public static event UnityAction<bool> OnPause
        {
            add
            {
                EnsureInstance();
                onPause += value;
            }
            remove => onPause -= value;
        }

        /// <summary>
        /// True when the application gains focus, false when it loses it.
        /// </summary>
        public static event UnityAction<bool> OnFocus
        {
            add
            {
                EnsureInstance();
                onFocus += value;
            }
            remove => onFocus -= value;
        }

        private static void EnsureInstance()
        {
            if (!isQuitting)
            {
                _ = Instance;
            }
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            onPause.Dispatch(pauseStatus);
        }

        private void OnApplicationFocus(bool hasFocus)
        {
            onFocus.Dispatch(hasFocus);
        }
    }
}
