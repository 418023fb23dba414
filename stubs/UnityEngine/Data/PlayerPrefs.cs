// Stand-in for UnityEngine.PlayerPrefs: ints, floats and strings kept in one JSON file,
// <Application.persistentDataPath>/playerprefs.json, so progress lasts from run to run.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's PlayerPrefs, which throws when called off the main thread, this stub has no
    /// thread check.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "playerprefs.json";

        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private static string loadedFrom;
        private static bool loaded;
        private static bool dirty;

        public static int GetInt(string key, int defaultValue) => Get(key) is int v ? v : defaultValue;

        public static float GetFloat(string key, float defaultValue) => Get(key) is float v ? v : defaultValue;

        public static string GetString(string key) => GetString(key, "");

        public static string GetString(string key, string defaultValue) => Get(key) is string v ? v : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value);

        public static void SetFloat(string key, float value) => Set(key, value);

        public static void SetString(string key, string value) => Set(key, value ?? "");

        public static bool HasKey(string key) => Get(key) != null;

        public static void DeleteKey(string key)
        {
            EnsureLoaded();
            dirty |= values.Remove(key ?? "");
        }

        public static void DeleteAll()
        {
            EnsureLoaded();
            values.Clear();
            dirty = true;
        }

        // Writes the file when something changed since the last write.
        public static void Save()
        {
            EnsureLoaded();
            if (!dirty || string.IsNullOrEmpty(loadedFrom))
            {
                return;
            }
            var json = new JObject();
            foreach (var pair in values)
            {
                json[pair.Key] = JToken.FromObject(pair.Value);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
            File.WriteAllText(loadedFrom, json.ToString(Formatting.Indented));
            dirty = false;
        }

        // Stand-in only: writes pending changes to the file they came from, then reads
        // <persistentDataPath>/playerprefs.json afresh (empty if missing).
        public static void Reload()
        {
            if (loaded)
            {
                Save();
            }
            values.Clear();
            dirty = false;
            loaded = true;
            string dir = Application.persistentDataPath;
            loadedFrom = string.IsNullOrEmpty(dir) ? null : Path.Combine(dir, FileName);
            if (loadedFrom == null || !File.Exists(loadedFrom))
            {
                return;
            }
            JObject json;
            try
            {
                json = (JObject)DataLoading.AssetLoader.ParseJson(File.ReadAllText(loadedFrom));
            }
            catch (Exception e) when (e is JsonException || e is InvalidCastException)
            {
                Debug.LogWarning($"PlayerPrefs: {loadedFrom} is unreadable ({e.Message}); starting empty");
                return;
            }
            foreach (var property in json.Properties())
            {
                switch (property.Value.Type)
                {
                    case JTokenType.Integer:
                        values[property.Name] = (int)(long)property.Value;
                        break;
                    case JTokenType.Float:
                        values[property.Name] = (float)(double)property.Value;
                        break;
                    case JTokenType.String:
                        values[property.Name] = (string)property.Value;
                        break;
                }
            }
        }

        private static void EnsureLoaded()
        {
            if (!loaded)
            {
                Reload();
            }
        }

        private static object Get(string key)
        {
            EnsureLoaded();
            return values.TryGetValue(key ?? "", out var v) ? v : null;
        }

        private static void Set(string key, object value)
        {
            EnsureLoaded();
            values[key ?? ""] = value;
            dirty = true;
        }
    }
}
