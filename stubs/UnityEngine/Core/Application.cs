// Stand-in for UnityEngine.Application, RuntimePlatform, SystemInfo, Screen and SleepTimeout: a fixed
// Android phone (1080x1920, 420 dpi); Quit() asks the host to stop, OpenURL prints the address.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        IPhonePlayer = 8,
        Android = 11,
    }

    public static class Application
    {
        public static bool isEditor => false;

        public static RuntimePlatform platform => RuntimePlatform.Android;

        public static string identifier => "com.calsalio.choochoo";

        public static string version => "1.0";

        public static string persistentDataPath { get; internal set; } = "";

        // Files shipped beside the program: the content folder that holds Resources/ and Scenes/.
        public static string streamingAssetsPath => Resources.ContentRoot;

        public static int targetFrameRate { get; set; } = -1;

        public static void Quit() => Engine.RequestQuit();

        public static void OpenURL(string url) => Console.Out.WriteLine("OpenURL: " + url);
    }

    public static class SystemInfo
    {
        private static string deviceId;

        internal static void Reset() => deviceId = null;

        // A generated id kept in the player data folder, so it stays the same from run to run.
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (deviceId != null)
                {
                    return deviceId;
                }
                var file = Path.Combine(Application.persistentDataPath, "device-id.txt");
                if (File.Exists(file))
                {
                    deviceId = File.ReadAllText(file).Trim();
                }
                if (string.IsNullOrEmpty(deviceId))
                {
                    deviceId = Guid.NewGuid().ToString("N");
                    try
                    {
                        File.WriteAllText(file, deviceId);
                    }
                    catch (IOException)
                    {
                    }
                }
                return deviceId;
            }
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width => 1080;

        public static int height => 1920;

        public static float dpi => 420f;

        public static Rect safeArea => new Rect(0f, 0f, width, height);

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        internal static void Reset() => sleepTimeout = SleepTimeout.SystemSetting;
    }
}
