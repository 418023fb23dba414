// Stand-in for the engine's build scene list: each scene is <ContentRoot>/Scenes/<name>.json,
// { "roots": [ "@Core/CoreContext", … ] }, the prefabs its root holds (ENGINE's SceneManager instantiates them).
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    internal static class SceneData
    {
        private static string Folder => Path.Combine(Resources.ContentRoot, "Scenes");

        // The resource paths of the scene's root prefabs (leading '@' removed), or null without a scene file.
        internal static string[] RootsOf(string sceneName)
        {
            string file = Path.Combine(Folder, sceneName + ".json");
            if (string.IsNullOrEmpty(sceneName) || !File.Exists(file))
            {
                return null;
            }
            JObject json;
            try
            {
                json = (JObject)DataLoading.AssetLoader.ParseJson(File.ReadAllText(file));
            }
            catch (Exception e)
            {
                throw new InvalidDataException($"{file}: {e.Message}", e);
            }
            if (json["roots"] is not JArray roots)
            {
                throw new InvalidDataException($"{file}: a scene needs \"roots\": [\"@Path\", …]");
            }
            return roots.Select(r => ((string)r ?? "").TrimStart('@')).ToArray();
        }
    }
}
