/*
 * Holds the scene names used by the loaders, plus one ordered list of them.
 */
namespace CalsaLio.Loader
{
    public static class SceneName
    {
        public const string GDPR_SCENE = "GDPRScene";
        public const string SPLASH = "Splash";
        public const string CORE = "Core";
        public const string GAMEPLAY = "Gameplay";
        public const string GAMEPLAY_UI = "GameplayUI";

        /// <summary>
        /// Runs from the splash scene to gameplay, with the GDPR scene placed before the core
        /// scene, as at startup.
        /// </summary>
        public static readonly string[] TargetOrder =
        {
            SPLASH,
            GDPR_SCENE,
            CORE,
            GAMEPLAY_UI,
            GAMEPLAY,
        };
    }
}
