// Stand-in only (not a Unity type): the player loop the host and the tests drive. One Frame() runs, in
// order: FrameStarted, time, input, scene loads/unloads, Start, FixedUpdate, Update, coroutines, Invoke,
// TweenUpdate, LateUpdate, trigger overlaps, WaitForEndOfFrame coroutines, destroys.
using System;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        private static bool quitMessageSent;

        public static bool QuitRequested { get; private set; }

        // (deltaTime, unscaledDeltaTime), raised each frame after coroutines and Invoke, before LateUpdate.
        public static event Action<float, float> TweenUpdate;

        public static event Action FrameStarted;

        // Forgets every object, scene, pending load, coroutine, invoke and time; handlers of the engine's
        // events that belong to objects are dropped, those of static code (library hooks) are kept.
        public static void Reset(string dataPath, bool development)
        {
            Lifecycle.Reset();
            CoroutineRunner.Reset();
            InvokeRunner.Reset();
            TriggerSystem.Reset();
            SceneManager.Reset();
            Input.Reset();
            Time.Reset();
            Screen.Reset();
            SystemInfo.Reset();
            Random.ResetSeed();
            QuitRequested = false;
            quitMessageSent = false;
            TweenUpdate = KeepStatic(TweenUpdate);
            FrameStarted = KeepStatic(FrameStarted);
            Application.targetFrameRate = -1;
            Directory.CreateDirectory(dataPath);
            Application.persistentDataPath = Path.GetFullPath(dataPath);
            Debug.isDebugBuild = development;
            PlayerPrefs.Reload();
            Resources.ClearCache();
        }

        internal static T KeepStatic<T>(T handlers) where T : Delegate
        {
            if (handlers == null)
            {
                return null;
            }
            Delegate kept = null;
            foreach (var h in handlers.GetInvocationList())
            {
                if (h.Target == null)
                {
                    kept = Delegate.Combine(kept, h);
                }
            }
            return (T)kept;
        }

        public static void LoadFirstScene(string name) => SceneManager.LoadNow(name);

        public static void Frame()
        {
            Guard(() => FrameStarted?.Invoke());
            Time.Advance(FrameTime);
            Input.Step();
            SceneManager.Step();
            Lifecycle.RunStarts();
            Lifecycle.RunFixedUpdates();
            CoroutineRunner.Run(CoroutineRunner.Phase.Fixed);
            Lifecycle.RunUpdates();
            CoroutineRunner.Run(CoroutineRunner.Phase.Normal);
            InvokeRunner.Run();
            Guard(() => TweenUpdate?.Invoke(Time.deltaTime, Time.unscaledDeltaTime));
            Lifecycle.RunLateUpdates();
            TriggerSystem.Step();
            CoroutineRunner.Run(CoroutineRunner.Phase.EndOfFrame);
            Lifecycle.RunDestroys();
            if (QuitRequested && !quitMessageSent)
            {
                quitMessageSent = true;
                Messages.Broadcast("OnApplicationQuit");
            }
        }

        public static void Run(float seconds)
        {
            int frames = Mathf.RoundToInt(seconds * 60f);
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                Frame();
            }
        }

        public static void QueueTouch(Vector2 from, Vector2 to, int frames) => Input.QueueTouch(from, to, frames);

        public static void QueueKey(KeyCode key) => Input.QueueKey(key);

        internal static void RequestQuit() => QuitRequested = true;

        private static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
