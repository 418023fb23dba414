// Stand-in for the engine's asset database: reads the JSON data (the forms below) under
// <ContentRoot>/Resources and builds config assets, prefabs and text assets from them.
//
// Config asset:  { "type": "Full.Type.Name", "fields": { … }, "name": optional (default: the file name) }
// Prefab node:   { "name", "components": [ { "type", "fields" } ], "children": [ nodes ], "active", "tag", "layer" }
// Nested prefab: a node with "prefab": "@Path" builds that prefab there (its own "#" references stay
//   relative to its own root). The node may rename it ("name"), set "active"/"tag"/"layer", add
//   "components" and "children", and override fields:
//     "fields":    { "Full.Type.Name": { "field": value } }                  components on the nested root
//     "overrides": { "Child/Path": { "Full.Type.Name": { "field": value } } } objects below it, by path
//   e.g. { "prefab": "@Items/Coin", "name": "BigCoin", "fields": { "ChooChoo.Coin": { "value": 5 } },
//          "overrides": { "Icon": { "UnityEngine.UI.Image": { "sprite": "@Sprites/Gold" } } } }
//   Override values are written in the enclosing prefab, so their "#" references are relative to its root.
//   A whole prefab file may itself be such a node (a variant of another prefab).
// Field values follow the engine's serialization rules (see Serialization): plain JSON values, enums by
// name or number, arrays and lists, nested serializable classes and structs ({ "x": 1 }), "#Path/To/Child"
// (an object of the same prefab, "#" its root; the field's type picks the GameObject, the Transform or a
// component), "@Path" (a resource), and UnityEvents as persistent calls
// [ { "target": "#Path", "type": "Full.Type", "method": "Name", "arg": optional } ] resolved at load time
// (target: the component of that type on the object, or the GameObject without "type").
// A field named "x" not found is looked up as the engine's "m_X" (so "text" sets Text.m_Text); "enabled" sets a
// Behaviour's serialized enabled state; a UnityEvent
// exposed only as a property (e.g. "onClick") is filled through the property.
// Building is two passes: objects and components first, then every field, so "#" references resolve
// against the whole prefab.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine.Events;

namespace UnityEngine.DataLoading
{
    internal static class AssetLoader
    {
        private enum Kind
        {
            Text,
            Config,
            Prefab
        }

        private sealed class Entry
        {
            public string File;
            public string Display;
            public string Path;
            public bool IsJson;
            public bool Classified;
            public Kind Kind;
            public JObject Json;
            public Exception ParseError;
            public Object Asset;
        }

        private sealed class Node
        {
            public GameObject Go;
            public readonly List<Node> Children = new List<Node>();
        }

        private sealed class Scope
        {
            public Node Root;
            public string File;
        }

        private sealed class Build
        {
            public readonly List<Action> Fills = new List<Action>();
            public readonly List<Object> Parts = new List<Object>();
            public readonly Stack<string> Nesting = new Stack<string>();
        }

        private static readonly string[] textExtensions = { ".json", ".txt", ".bytes", ".csv", ".xml", ".yaml", ".html", ".htm", ".fnt" };
        private static readonly HashSet<string> configKeys = new HashSet<string> { "type", "fields", "name" };
        private static readonly HashSet<string> nodeKeys = new HashSet<string> { "name", "components", "children", "active", "tag", "layer", "prefab", "fields", "overrides" };
        private static readonly string[] layerNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        private static Dictionary<string, List<Entry>> index;
        private static readonly Dictionary<string, List<Object>> placeholders = new Dictionary<string, List<Object>>();
        private static readonly List<Object> loaded = new List<Object>();

        internal static IEnumerable<Object> Loaded => loaded;

        internal static void Clear()
        {
            index = null;
            placeholders.Clear();
            loaded.Clear();
        }

        internal static Object Load(string path, Type type)
        {
            if (path == null)
            {
                return null;
            }
            string key = Key(path);
            if (Index().TryGetValue(key, out var entries))
            {
                foreach (var e in entries)
                {
                    var found = Resolve(e, type);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            // A missing texture, sprite or other art type gives a new placeholder object here,
            // named after the last path segment and reused for later requests of that path and
            // type. Unity's Resources.Load instead returns null when no asset of the requested
            // type exists at the path.
            return IsArt(type) ? Placeholder(key, path, type) : null;
        }

        internal static List<Object> LoadAll(string path, Type type)
        {
            string prefix = Key(path ?? "");
            var result = new List<Object>();
            foreach (var pair in Index().OrderBy(p => p.Key, StringComparer.Ordinal))
            {
                if (prefix.Length > 0 && pair.Key != prefix && !pair.Key.StartsWith(prefix + "/", StringComparison.Ordinal))
                {
                    continue;
                }
                foreach (var e in pair.Value)
                {
                    if (MayFit(e, type) && Resolve(e, type) is Object o)
                    {
                        result.Add(o);
                    }
                }
            }
            return result;
        }

        private static string Key(string path) => path.Replace('\\', '/').Trim('/').ToLowerInvariant();

        private static Dictionary<string, List<Entry>> Index()
        {
            if (index != null)
            {
                return index;
            }
            index = new Dictionary<string, List<Entry>>();
            string root = System.IO.Path.Combine(Resources.ContentRoot, "Resources");
            if (!Directory.Exists(root))
            {
                return index;
            }
            foreach (var file in Directory.GetFiles(root, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                string ext = System.IO.Path.GetExtension(file).ToLowerInvariant();
                if (!textExtensions.Contains(ext))
                {
                    continue;
                }
                string relative = System.IO.Path.GetRelativePath(root, file).Replace('\\', '/');
                string path = relative.Substring(0, relative.Length - ext.Length);
                var entry = new Entry { File = file, Display = "Resources/" + relative, Path = path, IsJson = ext == ".json" };
                string key = Key(path);
                if (!index.TryGetValue(key, out var list))
                {
                    index[key] = list = new List<Entry>();
                }
                list.Add(entry);
            }
            foreach (var key in index.Keys.ToList())
            {
                index[key] = index[key].OrderByDescending(x => x.IsJson).ToList();
            }
            return index;
        }

        private static Kind KindOf(Entry e)
        {
            if (e.Classified)
            {
                return e.Kind;
            }
            e.Classified = true;
            e.Kind = Kind.Text;
            if (!e.IsJson)
            {
                return e.Kind;
            }
            try
            {
                e.Json = ParseJson(File.ReadAllText(e.File)) as JObject;
            }
            catch (JsonException ex)
            {
                e.ParseError = ex;
                return e.Kind;
            }
            if (e.Json == null)
            {
                return e.Kind;
            }
            var keys = e.Json.Properties().Select(p => p.Name).ToList();
            if (e.Json["type"]?.Type == JTokenType.String && keys.All(configKeys.Contains))
            {
                e.Kind = Kind.Config;
            }
            else if (keys.Count > 0 && keys.All(nodeKeys.Contains) && keys.Any(k => k == "name" || k == "components" || k == "children" || k == "prefab"))
            {
                e.Kind = Kind.Prefab;
            }
            return e.Kind;
        }

        // Dates stay strings.
        internal static JToken ParseJson(string text) =>
            JToken.ReadFrom(new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None });

        private static bool IsComponentType(Type t) => typeof(Component).IsAssignableFrom(t);

        private static bool IsArt(Type t) =>
            typeof(Object).IsAssignableFrom(t) && t != typeof(Object) && !typeof(GameObject).IsAssignableFrom(t)
            && !IsComponentType(t) && !typeof(ScriptableObject).IsAssignableFrom(t) && !typeof(TextAsset).IsAssignableFrom(t);

        // A cheap test before building, so LoadAll builds only what fits.
        private static bool MayFit(Entry e, Type type)
        {
            switch (KindOf(e))
            {
                case Kind.Config:
                    return type.IsAssignableFrom(TypeOf((string)e.Json["type"], e.Display));
                case Kind.Prefab:
                    if (!IsComponentType(type) || e.Json["prefab"] != null || type == typeof(Transform))
                    {
                        return true;
                    }
                    return e.Json["components"] is JArray components
                        && components.Any(c => c is JObject co && type.IsAssignableFrom(TypeOf((string)co["type"], e.Display)));
                default:
                    return type.IsAssignableFrom(typeof(TextAsset));
            }
        }

        private static Object Resolve(Entry e, Type type)
        {
            switch (KindOf(e))
            {
                case Kind.Config:
                    return type.IsAssignableFrom(TypeOf((string)e.Json["type"], e.Display)) ? Asset(e) : null;
                case Kind.Prefab:
                    if (IsComponentType(type))
                    {
                        var component = ((GameObject)Asset(e)).GetComponent(type);
                        return component != null ? component : null;
                    }
                    return type.IsAssignableFrom(typeof(GameObject)) ? Asset(e) : null;
                default:
                    if (type.IsAssignableFrom(typeof(TextAsset)))
                    {
                        return Asset(e);
                    }
                    if (e.ParseError != null)
                    {
                        // Asking a malformed or unrecognised JSON file for any type other than
                        // TextAsset throws here. Unity's Resources.Load just returns null when the
                        // file holds no asset of the requested type.
                        throw new InvalidDataException($"{e.Display}: {e.ParseError.Message}", e.ParseError);
                    }
                    if (e.Json != null && (e.Json["type"] != null || e.Json["components"] != null || e.Json["children"] != null))
                    {
                        throw new InvalidDataException($"{e.Display}: neither a config asset {{ \"type\", \"fields\" }} nor a prefab "
                            + $"{{ \"name\", \"components\", \"children\", … }}: keys {string.Join(", ", e.Json.Properties().Select(p => p.Name))}");
                    }
                    return null;
            }
        }

        private static Object Asset(Entry e)
        {
            if (e.Asset != null)
            {
                return e.Asset;
            }
            string name = e.Path.Substring(e.Path.LastIndexOf('/') + 1);
            switch (e.Kind)
            {
                case Kind.Config:
                    var config = ScriptableObject.CreateInstance(TypeOf((string)e.Json["type"], e.Display));
                    config.name = (string)e.Json["name"] ?? name;
                    e.Asset = config;
                    try
                    {
                        if (e.Json["fields"] is JObject fields)
                        {
                            Fill(config, fields, new Scope { File = e.Display }, null);
                        }
                    }
                    catch
                    {
                        e.Asset = null;
                        throw;
                    }
                    loaded.Add(config);
                    break;
                case Kind.Prefab:
                    var build = new Build();
                    build.Nesting.Push(e.File);
                    try
                    {
                        var node = BuildNode(e.Json, null, new Scope { File = e.Display }, build, name, go => e.Asset = go);
                        foreach (var fill in build.Fills)
                        {
                            fill();
                        }
                        loaded.AddRange(build.Parts);
                        return node.Go;
                    }
                    catch
                    {
                        e.Asset = null;
                        throw;
                    }
                default:
                    e.Asset = new TextAsset(File.ReadAllBytes(e.File), name);
                    loaded.Add(e.Asset);
                    break;
            }
            return e.Asset;
        }

        private static Object Placeholder(string key, string path, Type type)
        {
            if (!placeholders.TryGetValue(key, out var list))
            {
                placeholders[key] = list = new List<Object>();
            }
            var found = list.FirstOrDefault(type.IsInstanceOfType);
            if (found != null)
            {
                return found;
            }
            var concrete = type;
            if (type.IsAbstract)
            {
                // e.g. Texture → Texture2D: a concrete subclass, its name extending the abstract one's first.
                concrete = type.Assembly.GetTypes().Where(t => !t.IsAbstract && type.IsAssignableFrom(t))
                    .OrderBy(t => t.Name.StartsWith(type.Name, StringComparison.Ordinal) ? 0 : 1)
                    .ThenBy(t => t.Name.Length).ThenBy(t => t.Name, StringComparer.Ordinal).FirstOrDefault();
                if (concrete == null)
                {
                    return null;
                }
            }
            var placeholder = (Object)Activator.CreateInstance(concrete, true);
            string trimmed = path.Replace('\\', '/').Trim('/');
            placeholder.name = trimmed.Substring(trimmed.LastIndexOf('/') + 1);
            list.Add(placeholder);
            loaded.Add(placeholder);
            return placeholder;
        }

        private static Type TypeOf(string name, string file) =>
            Serialization.FindType(name) ?? throw new InvalidDataException($"{file}: unknown type '{name}'");

        private static InvalidDataException Error(Scope scope, string message) => new InvalidDataException($"{scope.File}: {message}");

        // Pass one: the objects and components of a node and its children; their fields are queued.
        private static Node BuildNode(JObject j, Transform parent, Scope scope, Build build, string defaultName, Action<GameObject> onRoot)
        {
            var unknown = j.Properties().Select(p => p.Name).FirstOrDefault(k => !nodeKeys.Contains(k));
            if (unknown != null)
            {
                throw Error(scope, $"unknown prefab key '{unknown}' (known: {string.Join(", ", nodeKeys)})");
            }
            Node node;
            if (j["prefab"] != null)
            {
                string reference = ((string)j["prefab"] ?? "").TrimStart('@');
                var entry = Index().TryGetValue(Key(reference), out var entries) ? entries.FirstOrDefault(x => KindOf(x) == Kind.Prefab) : null;
                if (entry == null)
                {
                    throw Error(scope, $"no prefab '@{reference}'");
                }
                if (build.Nesting.Contains(entry.File))
                {
                    throw Error(scope, $"prefab '@{reference}' contains itself");
                }
                build.Nesting.Push(entry.File);
                string nestedName = entry.Path.Substring(entry.Path.LastIndexOf('/') + 1);
                node = BuildNode(entry.Json, parent, new Scope { File = entry.Display }, build, nestedName, onRoot);
                build.Nesting.Pop();
                if (j["name"] != null)
                {
                    node.Go.name = (string)j["name"];
                }
                scope.Root ??= node;
                if (j["fields"] is JObject rootFields)
                {
                    QueueOverrides(node, rootFields, scope, build);
                }
                if (j["overrides"] is JObject overrides)
                {
                    foreach (var o in overrides.Properties())
                    {
                        var target = FindNode(node, o.Name) ?? throw Error(scope, $"override path '{o.Name}' not found in '@{reference}'");
                        QueueOverrides(target, o.Value as JObject ?? throw Error(scope, $"override '{o.Name}' must be {{ \"Type\": {{ fields }} }}"), scope, build);
                    }
                }
            }
            else
            {
                if (j["fields"] != null || j["overrides"] != null)
                {
                    throw Error(scope, "\"fields\"/\"overrides\" on a node belong with \"prefab\"; put fields inside \"components\"");
                }
                var go = GameObject.CreateAsset((string)j["name"] ?? defaultName);
                onRoot?.Invoke(go);
                if (parent != null)
                {
                    go.transform.SetParent(parent, false);
                }
                build.Parts.Add(go);
                build.Parts.Add(go.transform);
                node = new Node { Go = go };
                scope.Root ??= node;
            }
            if (j["components"] is JArray components)
            {
                var added = new List<Component>();
                foreach (var c in components)
                {
                    var type = TypeOf((string)c["type"], scope.File);
                    var component = AddComponent(node.Go, type, added, scope);
                    build.Parts.Add(component);
                    if (c["fields"] is JObject fields)
                    {
                        build.Fills.Add(() => Fill(component, fields, scope, type.FullName));
                    }
                }
            }
            if (j["children"] is JArray children)
            {
                foreach (var child in children)
                {
                    node.Children.Add(BuildNode(child as JObject ?? throw Error(scope, "a child must be an object"), node.Go.transform, scope, build, "GameObject", null));
                }
            }
            if (j["tag"] != null)
            {
                node.Go.tag = (string)j["tag"];
            }
            if (j["layer"] is JToken layer)
            {
                // Only the built-in layer names in layerNames resolve here, so a layer name
                // defined in a project's tag manager raises the unknown-layer error. Unity's
                // LayerMask.NameToLayer also finds those project-defined names.
                int number = layer.Type == JTokenType.Integer ? (int)layer : Array.IndexOf(layerNames, (string)layer);
                node.Go.layer = number >= 0 ? number : throw Error(scope, $"unknown layer '{layer}'");
            }
            if (j["active"] != null)
            {
                node.Go.SetActive((bool)j["active"]);
            }
            return node;
        }

        private static Component AddComponent(GameObject go, Type type, List<Component> added, Scope scope)
        {
            if (!IsComponentType(type))
            {
                throw Error(scope, $"'{type.FullName}' is not a component");
            }
            if (type == typeof(Transform))
            {
                return go.transform;
            }
            // One already there (the Transform, or one a [RequireComponent] brought) is used, not doubled.
            var existing = go.GetComponent(type);
            if (existing != null && existing.GetType() == type && !added.Contains(existing))
            {
                added.Add(existing);
                return existing;
            }
            var component = go.AddComponent(type) ?? throw Error(scope, $"cannot add component '{type.FullName}'");
            added.Add(component);
            return component;
        }

        private static void QueueOverrides(Node node, JObject byType, Scope scope, Build build)
        {
            foreach (var p in byType.Properties())
            {
                var type = TypeOf(p.Name, scope.File);
                var component = (IsComponentType(type) ? node.Go.GetComponent(type) : null)
                    ?? throw Error(scope, $"'{node.Go.name}' has no component {p.Name} to override");
                var fields = p.Value as JObject ?? throw Error(scope, $"override of {p.Name} must be {{ field: value }}");
                build.Fills.Add(() => Fill(component, fields, scope, type.FullName));
            }
        }

        private static Node FindNode(Node root, string path)
        {
            var node = root;
            foreach (var part in path.Trim('/').Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                node = node.Children.FirstOrDefault(c => c.Go.name == part);
                if (node == null)
                {
                    return null;
                }
            }
            return node;
        }

        // Pass two: field values, by the engine's serialization rules.
        private static void Fill(object target, JObject fields, Scope scope, string where)
        {
            var type = target.GetType();
            where ??= type.FullName;
            foreach (var p in fields.Properties())
            {
                var field = Serialization.Field(type, p.Name);
                if (field == null && p.Name == "enabled" && target is Behaviour behaviour)
                {
                    behaviour.enabled = (bool)p.Value;
                    continue;
                }
                if (field == null)
                {
                    var property = type.GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public);
                    if (property != null && property.GetIndexParameters().Length == 0 && property.GetValue(target) is UnityEventBase exposed)
                    {
                        AddCalls(exposed, p.Value, scope, where + "." + p.Name);
                        continue;
                    }
                    throw Error(scope, $"{where} has no serialized field '{p.Name}'");
                }
                field.SetValue(target, Convert(field.FieldType, p.Value, field.GetValue(target), scope, where + "." + p.Name));
            }
        }

        private static object Convert(Type t, JToken v, object existing, Scope scope, string where)
        {
            try
            {
                if (v.Type == JTokenType.Null)
                {
                    return t.IsValueType ? Activator.CreateInstance(t) : null;
                }
                if (typeof(UnityEventBase).IsAssignableFrom(t))
                {
                    var ev = existing as UnityEventBase ?? (UnityEventBase)JsonUtility.New(t);
                    AddCalls(ev, v, scope, where);
                    return ev;
                }
                if (typeof(Object).IsAssignableFrom(t))
                {
                    return Reference(t, v, scope, where);
                }
                if (t == typeof(string))
                {
                    return v is JValue s ? System.Convert.ToString(s.Value, CultureInfo.InvariantCulture) : throw Error(scope, $"{where}: expected a string");
                }
                if (t.IsEnum)
                {
                    return v.Type == JTokenType.String ? Enum.Parse(t, (string)v, true) : Enum.ToObject(t, (long)v);
                }
                if (t.IsPrimitive || t == typeof(decimal))
                {
                    return v.ToObject(t);
                }
                if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
                {
                    var items = v as JArray ?? throw Error(scope, $"{where}: expected an array");
                    var element = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                    var values = items.Select((item, i) => Convert(element, item, null, scope, $"{where}[{i}]")).ToList();
                    if (t.IsArray)
                    {
                        var array = Array.CreateInstance(element, values.Count);
                        for (int i = 0; i < values.Count; i++)
                        {
                            array.SetValue(values[i], i);
                        }
                        return array;
                    }
                    var list = (IList)Activator.CreateInstance(t);
                    values.ForEach(x => list.Add(x));
                    return list;
                }
                if (v is JObject nested && !t.IsAbstract && !t.IsInterface)
                {
                    var value = existing ?? (t.IsValueType ? Activator.CreateInstance(t) : JsonUtility.New(t));
                    Fill(value, nested, scope, where);
                    return value;
                }
                throw Error(scope, $"{where}: cannot set a {t.Name} from {v.Type}");
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is OverflowException || e is JsonException)
            {
                throw Error(scope, $"{where}: {e.Message}");
            }
        }

        // "#Path" (an object of this prefab) or "@Path" (a resource), seen as the type wanted.
        private static Object Reference(Type t, JToken v, Scope scope, string where)
        {
            string s = v.Type == JTokenType.String ? (string)v : "";
            if (s.StartsWith("#", StringComparison.Ordinal))
            {
                if (scope.Root == null)
                {
                    throw Error(scope, $"{where}: '#' references exist only inside a prefab");
                }
                var node = FindNode(scope.Root, s.Substring(1)) ?? throw Error(scope, $"{where}: no object '{s}' in this prefab");
                Object picked = null;
                if (t.IsAssignableFrom(typeof(GameObject)))
                {
                    picked = node.Go;
                }
                else if (IsComponentType(t))
                {
                    var component = node.Go.GetComponent(t);
                    picked = component != null ? component : null;
                }
                return picked ?? throw Error(scope, $"{where}: '{s}' has no {t.Name}");
            }
            if (s.StartsWith("@", StringComparison.Ordinal))
            {
                return Load(s.Substring(1), t) ?? throw Error(scope, $"{where}: no {t.Name} at '{s}'");
            }
            throw Error(scope, $"{where}: expected \"#Path\" or \"@Path\" for a {t.Name}, got {v.ToString(Formatting.None)}");
        }

        private static int ArgumentRank(Type p, JToken arg)
        {
            bool reference = arg.Type == JTokenType.String && ((string)arg).Length > 0 && "#@".Contains(((string)arg)[0]);
            bool exact = arg.Type switch
            {
                JTokenType.String => reference ? typeof(Object).IsAssignableFrom(p) : p == typeof(string),
                JTokenType.Boolean => p == typeof(bool),
                JTokenType.Integer => p == typeof(int) || p == typeof(long) || p.IsEnum,
                JTokenType.Float => p == typeof(float) || p == typeof(double),
                _ => false
            };
            return exact ? 0 : p.IsPrimitive || p == typeof(string) ? 1 : 2;
        }

        // Persistent calls: [ { "target": "#Path", "type": "Full.Type", "method": "Name", "arg": optional } ].
        private static void AddCalls(UnityEventBase ev, JToken v, Scope scope, string where)
        {
            var calls = v as JArray ?? throw Error(scope, $"{where}: expected [ {{ \"target\", \"type\", \"method\", \"arg\" }} ]");
            foreach (var c in calls.OfType<JObject>())
            {
                var targetType = c["type"] != null ? TypeOf((string)c["type"], scope.File) : typeof(GameObject);
                var target = Reference(targetType, c["target"] ?? JValue.CreateNull(), scope, where);
                string method = (string)c["method"] ?? throw Error(scope, $"{where}: a call needs \"method\"");
                object argument = null;
                var methods = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.Name == method && !m.IsGenericMethodDefinition).ToList();
                if (c["arg"] is JToken arg && arg.Type != JTokenType.Null)
                {
                    // Among overloads, the parameter type closest to the JSON value's kind.
                    var one = methods.Where(m => m.GetParameters().Length == 1)
                        .OrderBy(m => ArgumentRank(m.GetParameters()[0].ParameterType, arg)).FirstOrDefault()
                        ?? throw Error(scope, $"{where}: {target.GetType().FullName} has no method {method}(one argument)");
                    // Any parameter type that Convert can fill is accepted as the stored argument
                    // here. A Unity persistent call carries only no argument or one static
                    // argument of type int, float, string, bool or an Object.
                    argument = Convert(one.GetParameters()[0].ParameterType, arg, null, scope, where + "." + method);
                }
                else if (methods.Count == 0)
                {
                    throw Error(scope, $"{where}: {target.GetType().FullName} has no method {method}");
                }
                ev.AddPersistentCall(target, method, argument);
            }
        }
    }
}
