// Part of the console host: walks the active scene objects in hierarchy order, finds them by name or
// path, and prints what a player would see (UI under a Canvas) and the object tree as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// Builds its view from a fresh walk of the hierarchy on every call, so results always match
    /// the current frame. Nothing is cached between commands.
    /// </summary>
    internal static class ScreenText
    {
        /// <summary>
        /// One active object. Path is its slash-joined name chain from its root, and Depth is 0 for
        /// a root.
        /// </summary>
        private sealed class Entry
        {
            public GameObject Go;
            public string Path;
            public int Depth;
        }

        /// <summary>
        /// Removes tags such as &lt;b&gt;, &lt;/color&gt;, &lt;size=40&gt; or &lt;#ff0000&gt;. A
        /// tag must start with a letter or #, so text like "a &lt; b" or "&lt;3" is kept.
        /// </summary>
        private static readonly Regex RichTextTag = new Regex(@"</?[a-zA-Z][\w-]*(=[^<>]*|\s[^<>]*)?>|<#[0-9a-fA-F]{3,8}>");

        /// <summary>
        /// Returns the type from the first loaded assembly that declares this full name, or null
        /// when none does. Assemblies that are not loaded yet are not searched.
        /// </summary>
        public static Type FindType(string fullName)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(fullName, false);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }

        // The root objects of every loaded scene, then any other root (objects kept by DontDestroyOnLoad).
        private static List<GameObject> Roots()
        {
            var roots = new List<GameObject>();
            // Keeps an object found in both passes from being listed twice.
            var seen = new HashSet<GameObject>();
            for (int i = 0; i < SceneManager.sceneCount; i++)
            {
                Scene scene = SceneManager.GetSceneAt(i);
                // Only loaded scenes contribute roots. Scenes that are still loading are skipped.
                if (!scene.isLoaded)
                {
                    continue;
                }
                foreach (GameObject go in scene.GetRootGameObjects())
                {
                    if (seen.Add(go))
                    {
                        roots.Add(go);
                    }
                }
            }
            // FindObjectsOfType returns only active objects. An inactive kept-alive root is
            // therefore missed, but Collect and Walk would skip it anyway.
            foreach (Transform transform in UnityEngine.Object.FindObjectsOfType<Transform>())
            {
                if (transform.parent == null && seen.Add(transform.gameObject))
                {
                    roots.Add(transform.gameObject);
                }
            }
            return roots;
        }

        /// <summary>
        /// Builds a pre-order list, so each object's subtree is a contiguous run of deeper entries
        /// right after it. PrintObjects relies on this order.
        /// </summary>
        private static List<Entry> ActiveObjects()
        {
            var list = new List<Entry>();
            foreach (GameObject root in Roots())
            {
                Collect(root, root.name, 0, list);
            }
            return list;
        }

        private static void Collect(GameObject go, string path, int depth, List<Entry> list)
        {
            // Recursion stops at an inactive object, so checking activeSelf is enough. Every
            // listed object is also active in the hierarchy.
            if (go == null || !go.activeSelf)
            {
                return;
            }
            list.Add(new Entry { Go = go, Path = path, Depth = depth });
            Transform transform = go.transform;
            for (int i = 0; i < transform.childCount; i++)
            {
                GameObject child = transform.GetChild(i).gameObject;
                Collect(child, path + "/" + child.name, depth + 1, list);
            }
        }

        /// <summary>
        /// Matches by exact name, by full path, or by a path suffix on a slash boundary, using
        /// case-sensitive ordinal comparison. "Panel/OK" matches "Canvas/Panel/OK", but "K" does
        /// not match "OK".
        /// </summary>
        private static bool Matches(Entry entry, string query)
        {
            return entry.Go.name == query || entry.Path == query || entry.Path.EndsWith("/" + query, StringComparison.Ordinal);
        }

        // The first active object in hierarchy order named (or path-ending) `query` that holds a T;
        // for buttons and toggles, failing that, the first whose label reads `query`.
        // `NAME#N` takes the Nth of several objects of that name (a tile among equal tiles).
        public static T FindActive<T>(string query) where T : Component
        {
            List<Entry> all = ActiveObjects();
            int nth = 1;
            // hash > 0 keeps a leading # as part of the name. "Tile#3" becomes query "Tile" with
            // nth 3. "Tile#0" and "Tile#x" stay whole names.
            int hash = query.LastIndexOf('#');
            if (hash > 0 && int.TryParse(query.Substring(hash + 1), out int n) && n > 0)
            {
                nth = n;
                query = query.Substring(0, hash);
            }
            foreach (Entry entry in all)
            {
                if (Matches(entry, query))
                {
                    T component = entry.Go.GetComponent<T>();
                    // Only matches that hold a T are counted. "Tile#2" is therefore the second
                    // matching Tile that has a T, not the second Tile.
                    if (component != null && --nth == 0)
                    {
                        return component;
                    }
                }
            }
            // The fallback compares the cleaned label, so rich-text tags and line breaks in the
            // label do not prevent a match.
            if (typeof(T) == typeof(Selectable))
            {
                foreach (Entry entry in all)
                {
                    T component = entry.Go.GetComponent<T>();
                    if (component != null && Label(entry.Go, out _) == query)
                    {
                        return component;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Prints one line per visible UI element under an enabled Canvas. A single consumed set is
        /// shared across all roots, so a label already shown inside a button is not printed again
        /// as a plain text line.
        /// </summary>
        public static void Print()
        {
            var lines = new List<string>();
            var consumed = new HashSet<Component>();
            foreach (GameObject root in Roots())
            {
                Walk(root, 0, false, lines, consumed);
            }
            if (lines.Count == 0)
            {
                lines.Add("(nothing on screen)");
            }
            foreach (string line in lines)
            {
                Console.WriteLine(line);
            }

            // The windows line appears only when the game's window type is loaded. It lists active
            // objects that hold that component, in hierarchy order.
            Type windowType = FindType("CalsaLio.Windows.Window");
            if (windowType != null)
            {
                var windows = new List<string>();
                foreach (Entry entry in ActiveObjects())
                {
                    if (entry.Go.GetComponent(windowType) != null)
                    {
                        windows.Add(entry.Go.name);
                    }
                }
                Console.WriteLine("windows: " + (windows.Count == 0 ? "none" : string.Join(", ", windows)));
            }
        }

        /// <summary>
        /// Once a Canvas is met, onCanvas passes down to every descendant. A disabled Canvas hides
        /// its whole subtree. Objects outside any canvas print nothing, but their children are
        /// still visited.
        /// </summary>
        private static void Walk(GameObject go, int depth, bool onCanvas, List<string> lines, HashSet<Component> consumed)
        {
            if (go == null || !go.activeSelf)
            {
                return;
            }
            Canvas canvas = go.GetComponent<Canvas>();
            if (canvas != null)
            {
                if (!canvas.enabled)
                {
                    return;
                }
                onCanvas = true;
            }
            int childDepth = depth;
            if (onCanvas)
            {
                // Children are indented one level deeper only when this object printed something,
                // so empty containers add no indentation. A silent panel's text lines sit at the
                // panel's own depth.
                int before = lines.Count;
                if (!Describe(go, new string(' ', depth * 2), lines, consumed))
                {
                    return;
                }
                if (lines.Count > before)
                {
                    childDepth = depth + 1;
                }
            }
            Transform transform = go.transform;
            for (int i = 0; i < transform.childCount; i++)
            {
                Walk(transform.GetChild(i).gameObject, childDepth, onCanvas, lines, consumed);
            }
        }

        // Adds the lines for one object; false when its children are already told (input fields).
        private static bool Describe(GameObject go, string indent, List<string> lines, HashSet<Component> consumed)
        {
            InputField input = go.GetComponent<InputField>();
            TMP_InputField tmpInput = input == null ? go.GetComponent<TMP_InputField>() : null;
            if (input != null || tmpInput != null)
            {
                // tmpInput is non-null whenever input is null here, because the test above
                // required one of them.
                string value = input != null ? input.text : tmpInput.text;
                lines.Add(indent + go.name + ": " + (string.IsNullOrEmpty(value) ? "(empty)" : Clean(value)));
                // Returning false stops Walk below the field, so the field's child texts are not
                // printed next to its value.
                return false;
            }
            Selectable selectable = go.GetComponent<Selectable>();
            if (selectable != null)
            {
                string greyed = selectable.interactable ? "" : " (greyed)";
                string label = Label(go, out Component labelComponent);
                // The text used as the label, whether on this object or a child, is marked as
                // consumed. When Walk reaches that child, it does not print the text again.
                if (labelComponent != null)
                {
                    consumed.Add(labelComponent);
                }
                Toggle toggle = go.GetComponent<Toggle>();
                if (toggle != null)
                {
                    // Prints the toggle as "(x) Sound" or "( ) Sound". The label is added in
                    // quotes only when it differs from the object's name.
                    string shown = label == null || label == go.name ? "" : " \"" + label + "\"";
                    lines.Add(indent + (toggle.isOn ? "(x) " : "( ) ") + go.name + shown + greyed);
                }
                else
                {
                    // Buttons and other selectables print as [label], or as [name] when no text is
                    // found.
                    lines.Add(indent + "[" + (label ?? go.name) + "]" + greyed);
                }
                return true;
            }
            // An object can print both a legacy and a TMP text. Disabled texts, consumed texts and
            // whitespace-only texts are skipped.
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled && !consumed.Contains(text) && !string.IsNullOrWhiteSpace(text.text))
            {
                lines.Add(indent + Clean(text.text));
            }
            TMP_Text tmpText = go.GetComponent<TMP_Text>();
            if (tmpText != null && tmpText.enabled && !consumed.Contains(tmpText) && !string.IsNullOrWhiteSpace(tmpText.text))
            {
                lines.Add(indent + Clean(tmpText.text));
            }
            Image image = go.GetComponent<Image>();
            // Only images with a sprite are shown, for example as "<img icon>". Plain coloured
            // panels print nothing.
            if (image != null && image.enabled && image.sprite != null)
            {
                lines.Add(indent + "<img " + image.sprite.name + ">");
            }
            return true;
        }

        // The first non-empty text on the object or its active children, depth-first.
        private static string Label(GameObject go, out Component source)
        {
            source = null;
            // Every call starts by setting source to null, so a failed search below always leaves
            // the caller's source null.
            if (go == null || !go.activeSelf)
            {
                return null;
            }
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled && !string.IsNullOrWhiteSpace(text.text))
            {
                source = text;
                return Clean(text.text);
            }
            TMP_Text tmpText = go.GetComponent<TMP_Text>();
            if (tmpText != null && tmpText.enabled && !string.IsNullOrWhiteSpace(tmpText.text))
            {
                source = tmpText;
                return Clean(tmpText.text);
            }
            Transform transform = go.transform;
            for (int i = 0; i < transform.childCount; i++)
            {
                string label = Label(transform.GetChild(i).gameObject, out source);
                if (label != null)
                {
                    return label;
                }
            }
            return null;
        }

        // Rich-text tags dropped, lines joined, so each text reads on one line.
        private static string Clean(string text)
        {
            string plain = RichTextTag.Replace(text, "");
            // "<b>Level</b>\n\n 3 " becomes "Level" and " 3 ", and the result is "Level / 3".
            string[] parts = plain.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
            var kept = new List<string>();
            foreach (string part in parts)
            {
                if (part.Trim().Length > 0)
                {
                    kept.Add(part.Trim());
                }
            }
            return string.Join(" / ", kept);
        }

        /// <summary>
        /// With no name, prints every active object. Otherwise it prints the first match and its
        /// subtree, which is the run of deeper entries that follows it. Depths are counted from the
        /// match, so the match starts at column 0. Positions are in world space.
        /// </summary>
        public static void PrintObjects(string name)
        {
            List<Entry> all = ActiveObjects();
            int start = 0;
            int end = all.Count;
            int baseDepth = 0;
            if (name.Length > 0)
            {
                start = all.FindIndex(entry => Matches(entry, name));
                if (start < 0)
                {
                    Console.WriteLine("no active object " + name);
                    return;
                }
                baseDepth = all[start].Depth;
                end = start + 1;
                while (end < all.Count && all[end].Depth > baseDepth)
                {
                    end++;
                }
            }
            // Reached with an empty list only when no name was given, because a named search on an
            // empty list already returned through the not-found branch.
            if (all.Count == 0)
            {
                Console.WriteLine("(no active objects)");
            }
            for (int i = start; i < end; i++)
            {
                Vector3 p = all[i].Go.transform.position;
                Console.WriteLine($"{new string(' ', (all[i].Depth - baseDepth) * 2)}{all[i].Go.name} ({Number(p.x)}, {Number(p.y)}, {Number(p.z)})");
            }
        }

        /// <summary>
        /// -0.001 formats as "-0.00" and is normalized to "0.00", so tiny negative drift does not
        /// change the transcript.
        /// </summary>
        private static string Number(float value)
        {
            string text = value.ToString("F2", CultureInfo.InvariantCulture);
            return text == "-0.00" ? "0.00" : text;
        }
    }
}
