// Stand-in for UnityEngine.Time: virtual time advanced by the player loop (1/60 s a frame, scaled by
// timeScale); never the wall clock.
namespace UnityEngine
{
    public static class Time
    {
        internal static double timeD;
        internal static double unscaledTimeD;
        internal static double levelLoadTimeD;
        private static float scale = 1f;

        internal static void Reset()
        {
            timeD = 0;
            unscaledTimeD = 0;
            levelLoadTimeD = 0;
            scale = 1f;
            deltaTime = 0f;
            unscaledDeltaTime = 0f;
            frameCount = 0;
            fixedDeltaTime = 0.02f;
        }

        /// <summary>
        /// Frames here advance by exactly the frame time passed in, with no cap. Unity clamps
        /// deltaTime to Time.maximumDeltaTime.
        /// </summary>
        internal static void Advance(float frameTime)
        {
            frameCount++;
            unscaledDeltaTime = frameTime;
            deltaTime = frameTime * scale;
            unscaledTimeD += frameTime;
            timeD += deltaTime;
        }

        public static float deltaTime { get; private set; }

        public static float unscaledTime => (float)unscaledTimeD;

        public static float unscaledDeltaTime { get; private set; }

        public static float timeSinceLevelLoad => (float)(timeD - levelLoadTimeD);

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get => scale;
            set => scale = value < 0f ? 0f : value;
        }
    }
}
