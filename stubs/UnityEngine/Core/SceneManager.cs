// Stand-in for UnityEngine.SceneManagement (SceneManager, Scene, LoadSceneMode): a scene is the list of
// prefabs <ContentRoot>/Scenes/<name>.json names at its root; loads complete on a later frame.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1,
    }

    internal sealed class SceneRecord
    {
        public int handle;
        public string name;
        public int buildIndex = -1;
        public bool isLoaded;
        public bool unloadPending;
        public readonly List<GameObject> roots = new List<GameObject>();
    }

    public struct Scene : IEquatable<Scene>
    {
        private readonly int handleValue;

        internal Scene(SceneRecord record)
        {
            handleValue = record?.handle ?? 0;
        }

        internal SceneRecord Record => SceneManager.RecordOf(handleValue);

        public string name => Record?.name;

        public int buildIndex => Record?.buildIndex ?? -1;

        public bool isLoaded => Record?.isLoaded ?? false;

        public bool IsValid() => Record != null;

        public GameObject[] GetRootGameObjects() => Record?.roots.ToArray() ?? new GameObject[0];

        public bool Equals(Scene other) => handleValue == other.handleValue;

        public override bool Equals(object obj) => obj is Scene s && s.handleValue == handleValue;

        public override int GetHashCode() => handleValue;

        public override string ToString() => name ?? "";
    }

    public static class SceneManager
    {
        private sealed class Operation
        {
            public bool unload;
            public bool sync;
            public SceneRecord record;
            public LoadSceneMode mode;
            public AsyncOperation op;
            public int stage;
        }

        private static readonly Dictionary<int, SceneRecord> records = new Dictionary<int, SceneRecord>();
        private static readonly List<SceneRecord> loaded = new List<SceneRecord>();
        private static readonly List<Operation> pending = new List<Operation>();
        private static SceneRecord active;
        private static SceneRecord dontDestroy;
        private static int nextHandle;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static event UnityAction<Scene> sceneUnloaded;

        public static event UnityAction<Scene, Scene> activeSceneChanged;

        internal static void Reset()
        {
            // The old world's objects become destroyed (== null) without any message.
            foreach (var r in records.Values)
            {
                foreach (var root in r.roots)
                {
                    Lifecycle.Forget(root);
                }
            }
            records.Clear();
            loaded.Clear();
            pending.Clear();
            active = null;
            dontDestroy = null;
            sceneLoaded = Engine.KeepStatic(sceneLoaded);
            sceneUnloaded = Engine.KeepStatic(sceneUnloaded);
            activeSceneChanged = Engine.KeepStatic(activeSceneChanged);
        }

        internal static SceneRecord RecordOf(int handle) => handle != 0 && records.TryGetValue(handle, out var r) ? r : null;

        private static SceneRecord NewRecord(string name, int buildIndex)
        {
            var r = new SceneRecord { handle = ++nextHandle, name = name, buildIndex = buildIndex };
            records[r.handle] = r;
            return r;
        }

        // The scene new objects go to; an empty "Untitled" scene if nothing is loaded yet.
        internal static SceneRecord ActiveRecord
        {
            get
            {
                if (active == null || !records.ContainsKey(active.handle))
                {
                    active = NewRecord("Untitled", -1);
                    active.isLoaded = true;
                    loaded.Add(active);
                }
                return active;
            }
        }

        internal static SceneRecord DontDestroyRecord
        {
            get
            {
                if (dontDestroy == null)
                {
                    dontDestroy = NewRecord("DontDestroyOnLoad", -1);
                    dontDestroy.isLoaded = true;
                }
                return dontDestroy;
            }
        }

        // Moves a root GameObject to another scene's roots (null: out of every scene).
        internal static void MoveRoot(GameObject go, SceneRecord record)
        {
            go.sceneRecord?.roots.Remove(go);
            go.sceneRecord = record;
            record?.roots.Add(go);
        }

        // Roots of every loaded scene, then DontDestroyOnLoad.
        internal static List<GameObject> AllRootObjects()
        {
            var list = new List<GameObject>();
            foreach (var r in loaded)
            {
                list.AddRange(r.roots);
            }
            if (dontDestroy != null)
            {
                list.AddRange(dontDestroy.roots);
            }
            return list;
        }

        public static int sceneCount => loaded.Count;

        public static int sceneCountInBuildSettings => BuildScenes().Count;

        // Build order: Splash, GDPRScene, Core, GameplayUI, Gameplay, then the other scene files alphabetically.
        private static List<string> BuildScenes()
        {
            var names = new List<string>();
            // Build indices here come from the .json files in the Scenes folder, and they are read
            // again on every call. Unity takes them from the project's build settings list. A
            // scene file added or removed while running shifts every later index here.
            var dir = Path.Combine(Resources.ContentRoot ?? AppContext.BaseDirectory, "Scenes");
            if (Directory.Exists(dir))
            {
                foreach (var file in Directory.GetFiles(dir, "*.json"))
                {
                    names.Add(Path.GetFileNameWithoutExtension(file));
                }
            }
            names.Sort(StringComparer.Ordinal);
            var fixedOrder = new[] { "Splash", "GDPRScene", "Core", "GameplayUI", "Gameplay" };
            var ordered = new List<string>();
            foreach (var n in fixedOrder)
            {
                if (names.Remove(n))
                {
                    ordered.Add(n);
                }
            }
            ordered.AddRange(names);
            return ordered;
        }

        private static int BuildIndexOf(string name) => BuildScenes().IndexOf(name);

        public static Scene GetActiveScene() => new Scene(ActiveRecord);

        public static bool SetActiveScene(Scene scene)
        {
            var r = scene.Record;
            if (r == null || !r.isLoaded || r == dontDestroy)
            {
                Debug.LogError("SceneManager.SetActiveScene failed; scene is not loaded and therefore cannot be set active");
                return false;
            }
            SetActive(r);
            return true;
        }

        private static void SetActive(SceneRecord r)
        {
            if (active == r)
            {
                return;
            }
            var old = new Scene(active);
            active = r;
            Raise(activeSceneChanged, old, new Scene(r));
        }

        public static Scene GetSceneAt(int index)
        {
            if (index < 0 || index >= loaded.Count)
            {
                throw new ArgumentException("Invalid scene index");
            }
            return new Scene(loaded[index]);
        }

        public static Scene GetSceneByName(string name)
        {
            foreach (var r in loaded)
            {
                // Only the bare scene name matches here. Unity's GetSceneByName also accepts the
                // scene's path as shown in the build settings.
                if (r.name == name)
                {
                    return new Scene(r);
                }
            }
            return default;
        }

        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, LoadSceneMode.Single);

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => Request(NameAt(sceneBuildIndex), mode, true);

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => Request(sceneName, mode, false);

        private static string NameAt(int index)
        {
            var scenes = BuildScenes();
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError($"Scene with build index: {index} couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            return scenes[index];
        }

        private static AsyncOperation Request(string sceneName, LoadSceneMode mode, bool sync)
        {
            if (sceneName == null)
            {
                return null;
            }
            if (SceneData.RootsOf(sceneName) == null)
            {
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            var record = NewRecord(sceneName, BuildIndexOf(sceneName));
            loaded.Add(record);
            var operation = new Operation { record = record, mode = mode, sync = sync, op = new AsyncOperation() };
            pending.Add(operation);
            return operation.op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) => Unload(GetSceneByName(sceneName).Record, sceneName);

        private static AsyncOperation Unload(SceneRecord record, string label)
        {
            if (record == null || !loaded.Contains(record) || record.unloadPending)
            {
                Debug.LogError($"Scene to unload is invalid: {label}");
                return null;
            }
            int remaining = 0;
            foreach (var r in loaded)
            {
                if (!r.unloadPending)
                {
                    remaining++;
                }
            }
            if (remaining <= 1)
            {
                Debug.LogError($"Unloading the last loaded scene {record.name} is not supported");
                return null;
            }
            record.unloadPending = true;
            var operation = new Operation { unload = true, record = record, op = new AsyncOperation() };
            pending.Add(operation);
            return operation.op;
        }

        // Stand-in only: loads a scene at once (the first scene of a run).
        internal static void LoadNow(string sceneName)
        {
            var op = Request(sceneName, LoadSceneMode.Single, true);
            if (op == null)
            {
                return;
            }
            var operation = pending[pending.Count - 1];
            pending.Remove(operation);
            Complete(operation);
        }

        // One step per frame: a synchronous load completes at its first step, an async one a frame later
        // (progress 0.9 in between, held there while allowSceneActivation is false); operations complete in order.
        internal static void Step()
        {
            bool blocked = false;
            foreach (var operation in pending.ToArray())
            {
                bool ready = operation.sync || operation.unload ? true : operation.stage > 0 && operation.op.allowSceneActivation;
                if (!operation.unload && operation.stage == 0)
                {
                    operation.op.progress = 0.9f;
                }
                operation.stage++;
                if (ready && !blocked)
                {
                    pending.Remove(operation);
                    Complete(operation);
                }
                else
                {
                    blocked = true;
                }
            }
        }

        private static void Complete(Operation operation)
        {
            if (operation.unload)
            {
                UnloadNow(operation.record);
                operation.op.Complete();
                return;
            }
            var record = operation.record;
            if (!loaded.Contains(record))
            {
                operation.op.Complete();
                return;
            }
            // A Single load here only unloads the other scenes, makes this scene active and resets
            // the level-load time. After a Single load, Unity also calls
            // Resources.UnloadUnusedAssets automatically.
            if (operation.mode == LoadSceneMode.Single)
            {
                foreach (var other in loaded.ToArray())
                {
                    if (other != record && other.isLoaded)
                    {
                        UnloadNow(other);
                    }
                }
                SetActive(record);
                Time.levelLoadTimeD = Time.timeD;
            }
            else if (active == null || !active.isLoaded)
            {
                SetActive(record);
            }
            record.isLoaded = true;
            var roots = new List<GameObject>();
            foreach (var path in SceneData.RootsOf(record.name) ?? new string[0])
            {
                var asset = Resources.Load<GameObject>(path);
                if (asset == null)
                {
                    Debug.LogError($"Scene '{record.name}': the prefab '{path}' could not be loaded.");
                    continue;
                }
                roots.Add(Cloner.CloneIntoScene(asset, record));
            }
            foreach (var root in roots)
            {
                if (Object.IsAlive(root))
                {
                    Lifecycle.Activate(root);
                }
            }
            var scene = new Scene(record);
            var mode = operation.mode;
            Raise(sceneLoaded, scene, mode);
            operation.op.Complete();
        }

        private static void UnloadNow(SceneRecord record)
        {
            foreach (var root in record.roots.ToArray())
            {
                Lifecycle.DestroyNow(root);
            }
            record.isLoaded = false;
            loaded.Remove(record);
            if (active == record)
            {
                active = null;
                SceneRecord next = null;
                foreach (var r in loaded)
                {
                    if (r.isLoaded)
                    {
                        next = r;
                        break;
                    }
                }
                if (next != null)
                {
                    SetActive(next);
                }
            }
            var scene = new Scene(record);
            Raise(sceneUnloaded, scene);
        }

        // Each handler is called on its own, an exception in one is logged and the others still run.
        private static void Raise(Delegate handlers, params object[] args)
        {
            if (handlers == null)
            {
                return;
            }
            foreach (var h in handlers.GetInvocationList())
            {
                try
                {
                    h.DynamicInvoke(args);
                }
                catch (System.Reflection.TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException ?? e);
                }
            }
        }
    }
}
