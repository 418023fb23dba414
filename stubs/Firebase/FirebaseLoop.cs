// Stand-in only (no Firebase type): runs the Firebase stand-ins on the player loop. Every task they
// return is completed from a hook on Engine.FrameStarted on the frame after the call, and value events
// are raised from the same hook, so callbacks never come from another thread.
// Continuations: `await` and ContinueWith(..., ExecuteSynchronously) run inline when the task completes.
// A plain ContinueWith (thread pool) is made to behave the same: before completing a task the hook notes
// its ContinueWith continuations (and theirs, also behind async methods and Task.WhenAll/Unwrap) through
// the runtime's private Task fields, then blocks the loop until each that became ready has run, so nothing
// runs alongside the loop (up to 10 s each; a continuation that waits for a later frame gets a warning).
// Exceptions thrown by continuations are logged.
// Engine.Reset (new data folder, time back to 0) is detected on each use and on each frame: everything is
// then forgotten and read again from the new Application.persistentDataPath (a reset to the same folder
// is seen from the frame count going back, so one made before any frame has run goes unnoticed).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
    internal static class FirebaseLoop
    {
        private static readonly FieldInfo ContinuationField =
            typeof(Task).GetField("m_continuationObject", BindingFlags.NonPublic | BindingFlags.Instance);

        private static readonly object Gate = new object();
        private static List<Action> pending = new List<Action>();
        private static readonly List<Task> Watched = new List<Task>();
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
            Watched.Clear();
            FirebaseApp.Forget();
            Auth.FirebaseAuth.Forget();
            Database.Store.Forget();
            Analytics.FirebaseAnalytics.Forget();
        }

        // A file in the player data folder, or null before the engine has a data folder.
        internal static string DataFile(string name) =>
            string.IsNullOrEmpty(Application.persistentDataPath) ? null : Path.Combine(Application.persistentDataPath, name);

        internal static Task<T> Later<T>(Action<TaskCompletionSource<T>> finish)
        {
            var source = new TaskCompletionSource<T>();
            lock (Gate)
            {
                pending.Add(() =>
                {
                    Collect(source.Task);
                    finish(source);
                    foreach (var continuation in Watched.ToArray())
                    {
                        if (continuation.Status != TaskStatus.WaitingForActivation)
                        {
                            Watched.Remove(continuation);
                            Settle(continuation);
                        }
                    }
                });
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

        // Watches the tasks ContinueWith attached to `task`, and recursively to those and to the promise
        // tasks (async methods, WhenAll, Unwrap) waiting on it.
        private static void Collect(Task task)
        {
            object value = ContinuationField?.GetValue(task);
            foreach (object item in value as IList ?? new[] { value })
            {
                if (item is Task promise)
                {
                    Collect(promise);
                }
                else if (item?.GetType().Name == "ContinueWithTaskContinuation"
                    && item.GetType().GetField("m_task", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(item) is Task next
                    && !Watched.Contains(next))
                {
                    Watched.Add(next);
                    Collect(next);
                }
            }
        }

        private static void Settle(Task continuation)
        {
            try
            {
                if (!continuation.Wait(TimeSpan.FromSeconds(10)))
                {
                    Debug.LogWarning("[Firebase] a task continuation is still running after 10 s; the loop goes on.");
                }
            }
            catch (AggregateException)
            {
            }
            if (continuation.IsFaulted)
            {
                Debug.LogException(continuation.Exception.InnerException ?? continuation.Exception);
            }
        }
    }
}
