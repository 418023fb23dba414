/*
 * Shared string keys for analytics event parameters, covering identity, gameplay counters,
 * currency flow, gifts, ads, progression and challenges. When every caller uses these constants,
 * each parameter is written with the same spelling.
 */
namespace CalsaLio.Analytics
{
    public static class AnalyticsParam
    {
        public const string SKU = "sku";
        public const string ID = "id";
        public const string ID_TYPE = "id_type";
        public const string SESSIONS = "sessions";
        public const string AVATAR_ID = "avatar_id";
        public const string NICKNAME = "nickname";
        public const string ONLINE = "online";
        
        public const string CHIPS = "chips";
        public const string BEST_SCORE = "best_score";
        public const string TAPS = "taps";
        public const string GAMES = "games";
        public const string CHIPS_ADDED = "chips_added";
        public const string CHIPS_SPENT = "chips_spent";
        
        public const string GIFTS_CLAIMED = "gifts_claimed";
        
        public const string ADS_STATUS = "ads_status";
        
        public const string LEVEL = "level";
        
        public const string STAGE = "stage";
        
        public const string CHALLENGE_ID = "challenge_id";
        public const string CHALLENGE_N = "challenge_n";
        
        public const string DISPLAY_REWARDS = "display_rewards";
        
        /// <summary>
        /// The stored key is written without the underscore that the constant's name suggests.
        /// </summary>
        public const string AX_GROUP = "axgroup";
    }
}
