// The console host: plays the engine's part (loads the first scene, runs frames on typed commands,
// feeds clicks, text, touches and keys, and prints the screen as text).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// Drives the game from standard input. It reads the flags, resets the engine, and loads the
    /// first scene. After that it reads one command per line, echoes it, and executes it. Every
    /// engine call goes through Guarded, so an exception prints one ERROR line and the next command
    /// still runs.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Set only by --development. The dev command checks it before doing anything else.
        /// </summary>
        private static bool development;
        /// <summary>
        /// CheckQuit runs on every loop pass and again after the loop, so this flag keeps
        /// "(application quit)" from being printed more than once.
        /// </summary>
        private static bool quitShown;

        /// <summary>
        /// Exits with 2 after printing usage when a flag is unknown or a flag is missing its value.
        /// For example, "--scene" as the last argument fails the i + 1 &lt; args.Length test and
        /// lands in the usage branch. A normal run returns 0.
        /// </summary>
        public static int Main(string[] args)
        {
            string scene = "Splash";
            string data = "player-data";
            development = false;
            quitShown = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--development")
                {
                    development = true;
                }
                else if ((args[i] == "--scene" || args[i] == "--data") && i + 1 < args.Length)
                {
                    if (args[i] == "--scene")
                    {
                        scene = args[++i];
                    }
                    else
                    {
                        data = args[++i];
                    }
                }
                else
                {
                    Console.Error.WriteLine("usage: player [--development] [--scene NAME] [--data DIR]  (commands on standard input)");
                    return 2;
                }
            }

            // ScreenText.FindType searches only assemblies that are already loaded. Loading the
            // game assembly here lets its types be found by name later.
            Assembly.Load("Game");
            // The data directory is made absolute here, so a relative argument is resolved against
            // the directory the player started in.
            Engine.Reset(Path.GetFullPath(data), development);
            // Scene changes are shown in the transcript, as a player sees the screen change.
            SceneManager.sceneLoaded += (loaded, mode) => Console.WriteLine($"(scene {loaded.name} loaded, {mode})");
            SceneManager.sceneUnloaded += unloaded => Console.WriteLine($"(scene {unloaded.name} unloaded)");
            // Runs guarded, so if the first scene fails to load, the command loop still starts and
            // the failure shows in the transcript.
            Guarded(() => Engine.LoadFirstScene(scene));

            string line;
            // The quit check comes before the read, so once the game asks to quit, no further
            // input is read. The loop also ends when standard input runs out, because ReadLine
            // then returns null.
            while (!CheckQuit() && (line = Console.ReadLine()) != null)
            {
                line = line.TrimEnd('\r', '\n');
                string trimmed = line.Trim();
                // Blank lines and lines starting with # are skipped without an echo.
                if (trimmed.Length == 0 || trimmed.StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }
                // The line is echoed with its leading spaces before it runs, so each command
                // appears just above its own output.
                Console.WriteLine("> " + line);
                Guarded(() => Execute(line.TrimStart()));
            }

            // If input ended without a quit, one more second of game time runs, the same as "wait
            // 1", so the last command gets time to take effect.
            if (!Engine.QuitRequested)
            {
                Guarded(() => Engine.Run(1f));
                CheckQuit();
            }
            // Stored preferences are written out on every exit path that reaches this line,
            // including after a quit.
            Guarded(PlayerPrefs.Save);
            return 0;
        }

        private static bool CheckQuit()
        {
            if (Engine.QuitRequested && !quitShown)
            {
                quitShown = true;
                Console.WriteLine("(application quit)");
            }
            return Engine.QuitRequested;
        }

        /// <summary>
        /// Calls made through MethodInfo.Invoke, such as those in Dev, wrap any exception in
        /// TargetInvocationException. The loop unwraps it so the printed type and message belong to
        /// the real exception. When TargetSite is null, the location suffix is left off.
        /// </summary>
        private static void Guarded(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null)
                {
                    e = e.InnerException;
                }
                string where = e.TargetSite != null ? $" (at {e.TargetSite.DeclaringType?.FullName}.{e.TargetSite.Name})" : "";
                Console.WriteLine($"ERROR: {e.GetType().Name}: {e.Message}{where}");
            }
        }

        /// <summary>
        /// Stops early as soon as a quit is requested, so no frames run after the game has asked to
        /// exit.
        /// </summary>
        private static void Frames(int count)
        {
            for (int i = 0; i < count && !Engine.QuitRequested; i++)
            {
                Engine.Frame();
            }
        }

        /// <summary>
        /// Splits the line at the first space or tab. The command word is matched
        /// case-insensitively, and the rest is trimmed for most commands. "type" gets rawRest with
        /// only leading blanks removed, so the typed text keeps its inner and trailing spaces. For
        /// example, "type Name hi " types "hi ".
        /// </summary>
        private static void Execute(string line)
        {
            int space = line.IndexOfAny(new[] { ' ', '\t' });
            string word = space < 0 ? line : line.Substring(0, space);
            string command = word.ToLowerInvariant();
            string rawRest = space < 0 ? "" : line.Substring(space + 1);
            string rest = rawRest.Trim();
            switch (command)
            {
                case "wait":
                    // The invariant culture makes "2.5" parse on every locale. Because
                    // NumberStyles.Float does not allow thousands separators, "2,5" is rejected.
                    // NaN, infinity and negative values are rejected too.
                    if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)
                        || float.IsNaN(seconds) || float.IsInfinity(seconds) || seconds < 0f)
                    {
                        Console.WriteLine("usage: wait SECONDS  (e.g. wait 2.5)");
                        return;
                    }
                    Engine.Run(seconds);
                    break;
                case "screen":
                    ScreenText.Print();
                    break;
                case "click":
                    Click(rest);
                    break;
                case "type":
                    TypeText(rawRest.TrimStart(' ', '\t'));
                    break;
                case "tap":
                    // Queues a touch that starts and ends at the screen centre, then runs three
                    // frames.
                    Vector2 centre = Centre();
                    Engine.QueueTouch(centre, centre, 2);
                    Frames(3);
                    break;
                case "swipe":
                    Swipe(rest.ToLowerInvariant());
                    break;
                case "key":
                    // Enum.TryParse also accepts numeric strings, so "key 27" would otherwise
                    // become a KeyCode. Numbers are rejected first, and names are matched
                    // case-insensitively.
                    if (rest.Length == 0 || int.TryParse(rest, out _) || !Enum.TryParse(rest, true, out KeyCode key))
                    {
                        Console.WriteLine(rest.Length == 0 ? "usage: key NAME  (a KeyCode name, e.g. key Escape)" : "unknown key " + rest);
                        return;
                    }
                    Engine.QueueKey(key);
                    Frames(2);
                    break;
                case "objects":
                    ScreenText.PrintObjects(rest);
                    break;
                case "dev":
                    Dev(rest);
                    break;
                case "quit":
                    // Presses Escape and runs up to 30 frames, stopping as soon as a quit is
                    // requested. Whether the game actually quits depends on how it handles Escape.
                    Engine.QueueKey(KeyCode.Escape);
                    Frames(30);
                    break;
                default:
                    Console.WriteLine("unknown command: " + word);
                    break;
            }
        }

        /// <summary>
        /// Halves in float, so odd sizes keep the half pixel. A width of 1081 gives x = 540.5.
        /// </summary>
        private static Vector2 Centre()
        {
            return new Vector2(Screen.width / 2f, Screen.height / 2f);
        }

        /// <summary>
        /// The caller has already lowercased the direction. Horizontal swipes cover 40% of the
        /// width and vertical ones 30% of the height, both starting at the centre. On a 1080-wide
        /// screen, "left" runs from x 540 to 108.
        /// </summary>
        private static void Swipe(string direction)
        {
            Vector2 delta;
            switch (direction)
            {
                case "left": delta = new Vector2(-Screen.width * 0.4f, 0f); break;
                case "right": delta = new Vector2(Screen.width * 0.4f, 0f); break;
                case "up": delta = new Vector2(0f, Screen.height * 0.3f); break;
                case "down": delta = new Vector2(0f, -Screen.height * 0.3f); break;
                default:
                    Console.WriteLine("usage: swipe left|right|up|down");
                    return;
            }
            Vector2 centre = Centre();
            Engine.QueueTouch(centre, centre + delta, 8);
            Frames(10);
        }

        /// <summary>
        /// Sends pointer down, up and click straight to the found object, without a raycast, so
        /// anything drawn over it cannot intercept the click. The events go out even when the
        /// control is not interactable, and then "(greyed)" is printed as well.
        /// </summary>
        private static void Click(string name)
        {
            if (name.Length == 0)
            {
                Console.WriteLine("usage: click NAME");
                return;
            }
            Selectable target = ScreenText.FindActive<Selectable>(name);
            if (target == null)
            {
                Console.WriteLine("no active button or toggle " + name);
                return;
            }
            GameObject go = target.gameObject;
            var eventData = new PointerEventData(EventSystem.current);
            ExecuteEvents.Execute(go, eventData, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(go, eventData, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(go, eventData, ExecuteEvents.pointerClickHandler);
            if (!target.interactable)
            {
                Console.WriteLine("(greyed)");
            }
            Frames(1);
        }

        /// <summary>
        /// The name runs up to the first space or tab, and everything after it is the text exactly
        /// as typed. With no text, the field is set to empty. A legacy InputField is preferred, and
        /// a TMP_InputField is looked up only when none is found. onEndEdit is raised afterwards,
        /// so listeners that act when editing ends also run.
        /// </summary>
        private static void TypeText(string args)
        {
            int space = args.IndexOfAny(new[] { ' ', '\t' });
            string name = space < 0 ? args : args.Substring(0, space);
            string text = space < 0 ? "" : args.Substring(space + 1);
            if (name.Length == 0)
            {
                Console.WriteLine("usage: type NAME TEXT");
                return;
            }
            InputField field = ScreenText.FindActive<InputField>(name);
            TMP_InputField tmpField = field == null ? ScreenText.FindActive<TMP_InputField>(name) : null;
            if (field != null)
            {
                field.text = text;
                field.onEndEdit.Invoke(field.text);
            }
            else if (tmpField != null)
            {
                tmpField.text = text;
                tmpField.onEndEdit.Invoke(tmpField.text);
            }
            else
            {
                Console.WriteLine("no active input field " + name);
                return;
            }
            Frames(1);
        }

        /// <summary>
        /// Finds the panel by reflection at run time. It needs a public static Options() that
        /// returns strings and a public static Run(string) that returns bool. With no name, the
        /// options are listed and no frame runs. When Run returns false, the name is reported as
        /// unknown.
        /// </summary>
        private static void Dev(string name)
        {
            if (!development)
            {
                Console.WriteLine("dev: not a development build");
                return;
            }
            Type panel = ScreenText.FindType("SRDebugger.DevPanel");
            MethodInfo options = panel?.GetMethod("Options", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
            MethodInfo run = panel?.GetMethod("Run", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string) }, null);
            if (options == null || run == null)
            {
                Console.WriteLine("no debug panel is loaded");
                return;
            }
            if (name.Length == 0)
            {
                int count = 0;
                foreach (string option in (IEnumerable<string>)options.Invoke(null, null))
                {
                    Console.WriteLine(option);
                    count++;
                }
                if (count == 0)
                {
                    Console.WriteLine("(no debug options)");
                }
                return;
            }
            if (!(bool)run.Invoke(null, new object[] { name }))
            {
                Console.WriteLine("no debug option " + name);
                return;
            }
            Frames(1);
        }
    }
}
