// Stand-in for UnityEngine.Resources: assets read from <ContentRoot>/Resources (JSON config assets and
// prefabs, text files), art as blank placeholders; one shared instance per path, as in the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.DataLoading;

namespace UnityEngine
{
    public static class Resources
    {
        private static string contentRoot;

        // Stand-in only: the folder holding Resources/ and Scenes/ (default: beside the program).
        public static string ContentRoot
        {
            get => contentRoot ?? AppContext.BaseDirectory;
            set
            {
                contentRoot = value;
                ClearCache();
            }
        }

        public static Object Load(string path) => AssetLoader.Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => AssetLoader.Load(path, typeof(T)) as T;

        // Every asset under Resources/<path> (recursively; "" is all) whose type fits T, in path order.
        public static T[] LoadAll<T>(string path) where T : Object => AssetLoader.LoadAll(path, typeof(T)).OfType<T>().ToArray();

        // Assets stay cached (the engine would reload them on the next Load).
        public static void UnloadAsset(Object assetToUnload)
        {
        }

        // Loaded assets and live objects of the type.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            var seen = new HashSet<object>(ReferenceEqualityComparer.Instance);
            var result = new List<T>();
            foreach (var o in AssetLoader.Loaded.OfType<T>().Concat(Object.FindObjectsOfType(typeof(T)).OfType<T>()))
            {
                if (o != null && seen.Add(o))
                {
                    result.Add(o);
                }
            }
            return result.ToArray();
        }

        // Stand-in only: forgets the loaded assets and the file index (Engine.Reset calls it).
        public static void ClearCache() => AssetLoader.Clear();
    }
}
