// Stand-in only (no Firebase type): the in-process tree behind the Firebase.Database stand-in, its file
// <persistentDataPath>/firebase-database.json, the ordering rules of the real service (keys: 32-bit
// integers first, numerically, then text; OrderByChild: missing, false, true, numbers, text, nodes, ties
// by key) and the ValueChanged listeners. Nodes are Dictionary<string, object>; leaves string, long
// (whole numbers), double or bool; empty nodes do not exist.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Firebase.Database
{
    internal static class Store
    {
        private const string FileName = "firebase-database.json";

        private sealed class Listener
        {
            public Query Query;
            public EventHandler<ValueChangedEventArgs> Handler;
            public int SeenVersion = -1;
            public string LastJson;
        }

        private static readonly List<Listener> Listeners = new List<Listener>();
        private static object root;
        private static bool loaded;
        private static int version;

        internal static void Forget()
        {
            Listeners.Clear();
            root = null;
            loaded = false;
        }

        internal static void Listen(Query query, EventHandler<ValueChangedEventArgs> handler)
        {
            FirebaseLoop.Use();
            Listeners.Add(new Listener { Query = query, Handler = handler });
        }

        internal static void Unlisten(Query query, EventHandler<ValueChangedEventArgs> handler)
        {
            FirebaseLoop.Use();
            int i = Listeners.FindIndex(l => l.Handler == handler && l.Query.Spec == query.Spec);
            if (i >= 0)
            {
                Listeners.RemoveAt(i);
            }
        }

        // Called at each frame start: first value for new listeners, then one event per changed value.
        internal static void DeliverEvents()
        {
            foreach (var listener in Listeners.ToArray())
            {
                if (listener.SeenVersion == version || !Listeners.Contains(listener))
                {
                    continue;
                }
                bool first = listener.SeenVersion < 0;
                listener.SeenVersion = version;
                var snapshot = Snapshot(listener.Query);
                string json = JsonConvert.SerializeObject(snapshot.Value);
                if (!first && json == listener.LastJson)
                {
                    continue;
                }
                listener.LastJson = json;
                FirebaseLoop.Guard(() => listener.Handler(listener.Query, new ValueChangedEventArgs(snapshot)));
            }
        }

        internal static string[] Split(string path, bool atRoot)
        {
            string[] segments = (path ?? throw new ArgumentNullException(nameof(path)))
                .Split('/', StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < segments.Length; i++)
            {
                bool info = atRoot && i == 0 && segments[0] == ".info";
                if (!info && segments[i].IndexOfAny(new[] { '.', '#', '$', '[', ']' }) >= 0)
                {
                    throw new ArgumentException("Invalid Firebase Database path: " + path + " (keys may not hold . # $ [ ])");
                }
            }
            return segments;
        }

        internal static void Set(string[] path, object value)
        {
            if (path.Length > 0 && path[0] == ".info")
            {
                throw new ArgumentException("Firebase Database: .info is read-only.");
            }
            object converted = Convert(value);
            Load();
            root = SetIn(root, path, 0, converted);
            version++;
            // Every write is saved to a JSON file on this device and is not sent to any server.
            // Load reads that file back after Forget or in a later run.
            string file = FirebaseLoop.DataFile(FileName);
            if (file != null)
            {
                File.WriteAllText(file, JsonConvert.SerializeObject(root, Formatting.Indented));
            }
        }

        internal static object Walk(object node, string[] path, int from)
        {
            for (int i = from; i < path.Length && node != null; i++)
            {
                node = node is Dictionary<string, object> children && children.TryGetValue(path[i], out var child) ? child : null;
            }
            return node;
        }

        // A snapshot holds its own copy, so later writes never change it.
        internal static DataSnapshot Snapshot(Query query)
        {
            Load();
            string[] path = query.Path;
            // In this stub, .info/connected always reads true. In Firebase it follows the client's
            // live connection to the server.
            object data = path.Length > 0 && path[0] == ".info"
                ? Walk(new Dictionary<string, object> { ["connected"] = true }, path, 1)
                : Walk(root, path, 0);
            data = Copy(data, null);
            string key = path.Length == 0 ? null : path[path.Length - 1];
            if (!(data is Dictionary<string, object> node) || (query.OrderBy == null && query.LimitFirst == 0 && query.LimitLast == 0))
            {
                return new DataSnapshot(key, data, null);
            }
            var keys = KeyOrder(node);
            if (query.OrderBy != null)
            {
                string[] by = Split(query.OrderBy, false);
                keys = keys.OrderBy(k => Walk(node[k], by, 0), Comparer<object>.Create(CompareValues)).ToList();
            }
            if (query.LimitFirst > 0)
            {
                keys = keys.Take(query.LimitFirst).ToList();
            }
            if (query.LimitLast > 0)
            {
                keys = keys.Skip(Math.Max(0, keys.Count - query.LimitLast)).ToList();
            }
            var kept = keys.ToDictionary(k => k, k => node[k]);
            return new DataSnapshot(key, kept.Count == 0 ? null : kept, keys);
        }

        // A fresh copy of a stored value; nodes list their children in `order` (else key order).
        internal static object Copy(object data, List<string> order)
        {
            if (!(data is Dictionary<string, object> node))
            {
                return data;
            }
            return (order ?? KeyOrder(node)).ToDictionary(k => k, k => Copy(node[k], null));
        }

        internal static List<string> KeyOrder(Dictionary<string, object> node)
        {
            var keys = node.Keys.ToList();
            keys.Sort(CompareKeys);
            return keys;
        }

        private static int CompareKeys(string a, string b)
        {
            bool aInt = IsIntKey(a, out int x);
            bool bInt = IsIntKey(b, out int y);
            if (aInt && bInt)
            {
                return x.CompareTo(y);
            }
            return aInt ? -1 : bInt ? 1 : string.CompareOrdinal(a, b);
        }

        private static bool IsIntKey(string key, out int value) =>
            int.TryParse(key, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value)
            && value.ToString(CultureInfo.InvariantCulture) == key;

        // OrderBy is a stable sort over keys already in key order, so ties stay in key order.
        private static int CompareValues(object a, object b)
        {
            int rank = Rank(a).CompareTo(Rank(b));
            if (rank != 0)
            {
                return rank;
            }
            if (a is long la && b is long lb)
            {
                return la.CompareTo(lb);
            }
            if (Rank(a) == 3)
            {
                return System.Convert.ToDouble(a).CompareTo(System.Convert.ToDouble(b));
            }
            return a is string sa ? string.CompareOrdinal(sa, (string)b) : 0;
        }

        private static int Rank(object v) =>
            v == null ? 0 : v is bool flag ? (flag ? 2 : 1) : v is long || v is double ? 3 : v is string ? 4 : 5;

        private static object SetIn(object node, string[] path, int i, object value)
        {
            if (i == path.Length)
            {
                return value;
            }
            var children = node as Dictionary<string, object> ?? new Dictionary<string, object>();
            object child = SetIn(children.TryGetValue(path[i], out var old) ? old : null, path, i + 1, value);
            if (child == null)
            {
                children.Remove(path[i]);
            }
            else
            {
                children[path[i]] = child;
            }
            return children.Count == 0 ? null : children;
        }

        // What the service stores for a value given to SetValueAsync.
        private static object Convert(object value)
        {
            switch (value)
            {
                case null:
                    return null;
                case string _:
                case bool _:
                    return value;
                case sbyte _: case byte _: case short _: case ushort _: case int _: case uint _: case long _:
                    return System.Convert.ToInt64(value);
                case ulong u:
                    return u <= long.MaxValue ? (object)(long)u : (double)u;
                case float _: case double _: case decimal _:
                    double d = System.Convert.ToDouble(value);
                    if (double.IsNaN(d) || double.IsInfinity(d))
                    {
                        throw new ArgumentException("Firebase Database cannot store " + d);
                    }
                    return Math.Floor(d) == d && Math.Abs(d) < 9007199254740992d ? (object)(long)d : d;
                case IDictionary map:
                    return Node(map.Keys.Cast<object>().Select(k => (System.Convert.ToString(k, CultureInfo.InvariantCulture), map[k])));
                case IList list:
                    return Node(list.Cast<object>().Select((v, i) => (i.ToString(CultureInfo.InvariantCulture), v)));
                default:
                    throw new ArgumentException("Firebase Database cannot store a value of type " + value.GetType());
            }
        }

        private static object Node(IEnumerable<(string Key, object Value)> entries)
        {
            var node = new Dictionary<string, object>();
            foreach (var (key, value) in entries)
            {
                Split(key, false);
                object child = Convert(value);
                if (child != null)
                {
                    node[key] = child;
                }
            }
            return node.Count == 0 ? null : node;
        }

        private static void Load()
        {
            FirebaseLoop.Use();
            if (loaded)
            {
                return;
            }
            loaded = true;
            root = null;
            string file = FirebaseLoop.DataFile(FileName);
            try
            {
                if (file != null && File.Exists(file))
                {
                    root = FromJson(JToken.Parse(File.ReadAllText(file)));
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("[Firebase] cannot read " + file + ", starting with an empty database: " + e.Message);
            }
        }

        private static object FromJson(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return Node(((JObject)token).Properties().Select(p => (p.Name, FromJson(p.Value))));
                case JTokenType.Array:
                    return Node(((JArray)token).Select((v, i) => (i.ToString(CultureInfo.InvariantCulture), FromJson(v))));
                case JTokenType.Integer:
                case JTokenType.Float:
                case JTokenType.String:
                case JTokenType.Boolean:
                    return Convert(((JValue)token).Value);
                default:
                    return null;
            }
        }
    }
}
