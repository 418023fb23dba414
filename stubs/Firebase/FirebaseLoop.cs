// Stand-in only (no Firebase type): runs the Firebase stand-ins on the player loop. Every task they
// return is completed from a hook on Engine.FrameStarted on the frame after the call, and value events
// are raised from the same hook, so callbacks never come from another thread.
// Continuations made with ContinueWith(..., ExecuteSynchronously), as the project's, run inline when the
// task completes, on the loop.
// Engine.Reset (new data folder, time back to 0) is detected on each use and on each frame: everything is
// then forgotten and read again from the new Application.persistentDataPath (a reset to the same folder
// is seen from the frame count going back, so one made before any frame has run goes unnoticed).
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
    internal static class FirebaseLoop
    {
        private static readonly object Gate = new object();
        private static List<Action> pending = new List<Action>();
        private static string seenPath;
        private static int seenFrame;

        static FirebaseLoop()
        {
            // A static method, so the engine keeps the hook across Engine.Reset.
            Engine.FrameStarted += OnFrameStarted;
        }

        // Call at the start of every public entry point: starts afresh after an engine reset.
        internal static void Use()
        {
            string path = Application.persistentDataPath;
            if (ReferenceEquals(path, seenPath) && Time.frameCount >= seenFrame)
            {
                seenFrame = Time.frameCount;
                return;
            }
            seenPath = path;
            seenFrame = Time.frameCount;
            lock (Gate)
            {
                pending = new List<Action>();
            }
            FirebaseApp.Forget();
            Auth.FirebaseAuth.Forget();
            Database.Store.Forget();
        }

        // A file in the player data folder, or null before the engine has a data folder.
        internal static string DataFile(string name) =>
            string.IsNullOrEmpty(Application.persistentDataPath) ? null : Path.Combine(Application.persistentDataPath, name);

        internal static Task<T> Later<T>(Action<TaskCompletionSource<T>> finish)
        {
            var source = new TaskCompletionSource<T>();
            lock (Gate)
            {
                pending.Add(() => finish(source));
            }
            return source.Task;
        }

        private static void OnFrameStarted()
        {
            try
            {
                Use();
                Database.Store.DeliverEvents();
                List<Action> due;
                lock (Gate)
                {
                    due = pending;
                    pending = new List<Action>();
                }
                foreach (var action in due)
                {
                    Guard(action);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void Guard(Action action)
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
