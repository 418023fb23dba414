using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Config
{
    /// <summary>
    /// The time of the last remote config fetch as saved text, or "never" while no fetch has
    /// happened. The remote service saves it under the key when it fetches.
    /// </summary>
    public class LastConfigFetchTime : ILastConfigFetchTime
    {
        private const string NEVER = "never";

        private readonly StringPP lastFetchTime = new StringPP("CalsaLio.Config.lastFetchTime");

        public string Value
        {
            get
            {
                string time = lastFetchTime;
                return string.IsNullOrEmpty(time) ? NEVER : time;
            }
        }
    }
}
