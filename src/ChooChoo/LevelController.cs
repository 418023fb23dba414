/*
 * Drives level progression and hands out block presets for the track ahead. Awake picks the
 * starting temperature, builds the Environment and a forward-only feed of levels, and loads the
 * first level. Start skips the tutorial level and any levels whose high-score threshold the player
 * has already passed. Each NextBlockPreset call takes a block from the intro level before the game
 * starts and from the current level afterwards, then attaches an environment block, spawn-row
 * settings and the current temperature. Entering a tunnel preset forces the tunnel environment,
 * and the first non-tunnel block afterwards rolls a new temperature.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.Events;


namespace ChooChoo
{
    public class LevelController : MonoBehaviour
    {
        [Header("Environment")]
        [SerializeField] public List<EnvironmentPreset> EnvironmentPresets;

        public bool RandomizedEnvironments;

        [Header("Intro")]
        public Level IntroLevel;

        [Header("Default Levels")]
        [SerializeField] public List<Level> Levels;

        [Header("Tunnel")]
        public EnvironmentPreset TunnelEnvironment;

        [Header("Temperatures")]
        [SerializeField]
        List<GroundTemperature> temperatures;

        bool inTunnel;
        bool temperatureChange = false;
        ListLooper<Level> levelFeed;
        BlockPreset currentBlockPreset;
        int currentLevelIndex;

        Environment environment;

        WeatherProvider weatherProvider;
        TunnelChecker tunnelChecker;
        public GroundTemperature temperature { get; private set; }
        public Level currentLevel { get; private set; }

        void Awake()
        {
            this.tunnelChecker = new TunnelChecker();

            // The saved weather goes to WeatherProvider, which hands it back once on the first
            // NextTemperature call before it switches to random picks.
            var savedTemperature = (GroundTemperature)CalsaLio.Utils.PlayerPrefs.HPlayerPrefs.GetInt("weather", 0);
            this.weatherProvider = new WeatherProvider(temperatures, savedTemperature);
            
            
            // Players with no games played start in summer; if the games-played query throws, a
            // random temperature is used instead.
            try
            {
                if(CalsaLio.API.HApi.Utils.GetGamesPlayedCount() < 1)
                {
                    temperature = GroundTemperature.Summer;
                    CalsaLio.Utils.PlayerPrefs.HPlayerPrefs.SetInt("weather", (int)temperature);

                }
                else
                {
                    temperature = GetRandomTemperature();
                    
                }
            }
            catch
            {
                temperature = GetRandomTemperature();
            }
            environment = new Environment(EnvironmentPresets, TunnelEnvironment, randomized: RandomizedEnvironments);
            levelFeed = new ListLooper<Level>(Levels, ListLooper<Level>.LoopType.OneWayForward);
            LoadNextLevel();


        }

        void Start()
        {
            int skipIndex = 0;
            if (!Score.Instance.TutorialShouldBeShown())
            {
                LoadNextLevel();
                Debug.Log("Tutorial not shown");
                skipIndex++;
            }

            // Each pass loads the next level while the high score passes the current level's
            // threshold; skipIndex caps the passes at the number of levels and already counts the
            // tutorial skip.
            for(;currentLevel.HighScoreThresholdReached(Score.Instance.HighScore) && Levels.Count > skipIndex; skipIndex++)
            {
                Debug.Log("High score threshold reached, loading next level");
                LoadNextLevel();
                currentLevel.ActivateBaseScore();
            }
        }

        public BlockPreset NextBlockPreset()
        {
            if (!GameController.Instance.IsGameStarted)
            {
                // Before the game starts, the intro level's first block is reused, paired with the
                // first environment block of the first preset.
                currentBlockPreset = IntroLevel.LevelPresets [0].BlockPresets [0];
                currentBlockPreset.EnvironmentBlock = EnvironmentPresets[0].EnvironmentBlocks[0];
            }
            else
            {
                currentBlockPreset = currentLevel.NextBlockPreset();
                if(currentLevel.CurrentPreset != null && currentLevel.CurrentPreset.IsTunnel)
                {
                    // inTunnel makes ForceTunnel run only on the first tunnel block of a stretch.
                    if (!inTunnel)
                    {
                        inTunnel = true;
                        temperatureChange = true;
                        environment.ForceTunnel();
                    }
                }
                else
                {
                    // temperatureChange is set only on entering a tunnel, so the weather changes
                    // only after leaving one.
                    if (temperatureChange)
                    {
                        temperature = GetRandomTemperature();
                        temperatureChange = false;
                    }
                    inTunnel = false;
                }
                currentBlockPreset.EnvironmentBlock = environment.NextEnvironmentBlock();
            }

            if(environment.CurrentPreset != null)
            {
                currentBlockPreset.SecondSpawnRow = environment.CurrentPreset.SecondSpawnRow;
                currentBlockPreset.ThirdSpawnRow = environment.CurrentPreset.ThirdSpawnRow;
                currentBlockPreset.SecondRowObjects = environment.CurrentPreset.SecondRowObjects;
                
            }

            currentBlockPreset.Temperature = temperature;
            
           
            return currentBlockPreset;
        }

       
        void LoadNextLevel()
        {
            // Unsubscribing the previous level means only the current level's OnLevelChanged
            // advances the feed.
            if(currentLevel != null)
                currentLevel.OnLevelChanged -= LoadNextLevel;

            // The OneWayForward feed keeps returning the last level once the list is used up.
            currentLevel = levelFeed.Next();
           
            currentLevel.TunnelChecker = tunnelChecker;

            currentLevel.OnLevelChanged += LoadNextLevel;
        }

        private GroundTemperature GetRandomTemperature()
        {
            
            // Listeners of the static OnWeatherChanged are told of the pick, and it is saved under
            // "weather" for the next session.
            var randomizedTemperature = weatherProvider.NextTemperature(temperature);
            OnWeatherChanged(randomizedTemperature);
            CalsaLio.Utils.PlayerPrefs.HPlayerPrefs.SetInt("weather", (int)randomizedTemperature);
            return randomizedTemperature;
            
        }

        /// <summary>
        /// The empty default delegate lets OnWeatherChanged be invoked with no subscribers without
        /// a null check.
        /// </summary>
        public static UnityAction<GroundTemperature> OnWeatherChanged = delegate (GroundTemperature temperature)
        {

        };
    }
}
