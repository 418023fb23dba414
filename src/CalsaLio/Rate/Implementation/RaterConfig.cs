/*
 * Config asset for when the rating prompt may show. Defaults are 3 games before the first show, 10
 * games between later shows, and a minimum score of 75 percent. MinScorePortionForNextShow turns
 * the percent into a fraction, so 75 becomes 0.75.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Rate.Implementation
{
    [CreateAssetMenu(fileName = "RaterConfig.asset", menuName = "CalsaLio/Redirect/RaterConfig")]
    public class RaterConfig : AbstractConfig
    {
        [SerializeField] private int gamesBeforeFirstShow = 3;
        [SerializeField] private int gamesBetweenNextShow = 10;
        [SerializeField] private float minOwnScorePercentReachedForNextShow = 75f;

        public int BeforeFirstShow => gamesBeforeFirstShow;
        public int GamesBetweenNextShow => gamesBetweenNextShow;
        public float MinScorePortionForNextShow => minOwnScorePercentReachedForNextShow / 100f;
    }
}
