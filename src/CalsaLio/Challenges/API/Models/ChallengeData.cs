namespace CalsaLio.Challenges.API.Models
{
    /// <summary>
    /// A configured challenge and its position in the config list.
    /// </summary>
    public class ChallengeData
    {
        public ChallengeData(ChallengeConfigData configData, int index)
        {
            ConfigData = configData;
            Index = index;
        }

        public ChallengeConfigData ConfigData { get; }
        public int Index { get; }
    }
}
