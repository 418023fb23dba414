/*
 * Fixed string values for analytics parameters, nested by the parameter they fill: a placeholder
 * for missing data, game states, identity types, a letters state and redirect link types.
 */
namespace CalsaLio.Analytics
{
    public static class AnalyticsValue
    {
        /// <summary>
        /// Sends the literal text rather than a null reference.
        /// </summary>
        public const string NULL = "NULL";
        
        public static class GameState 
        {
            public const string MENU = "menu";
            public const string PAUSE = "pause";
            public const string GAME_END = "game_end";
        }

        public static class IDType
        {
            public const string OFFLINE = "offline";
            public const string ONLINE = "online";
            public const string FACEBOOK = "facebook";
        }

        public static class LetterGameState
        {
            public const string LETTERS_TIMER = "letters_timer";
        }

        public static class RedirectLinkType
        {
            public const string FACEBOOK_TTG = "facebook_ttg";
            public const string MORE_TTG = "more_ttg";
        }
    }
}
