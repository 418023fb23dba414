/*
 * Serializable level definition that hands out block presets one at a time. When a level preset
 * runs out it moves to the next one, which is either a random tunnel preset or a level preset
 * chosen in order or at random. It raises OnLevelChanged near the end of a preset when the score
 * allows it. Setup is lazy on the first NextBlockPreset call. TunnelChecker must be assigned
 * before the first preset runs out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChooChoo
{
    [Serializable]
    public class Level
    {
        [SerializeField] private float levelChangeScore;
        [SerializeField] private float levelBaseScore;
        [SerializeField] private bool infiniteLoop;
        /// <summary>
        /// Any negative value turns off HighScoreThresholdReached.
        /// </summary>
        [SerializeField] private float levelHighScoreLimit = -1;

        [SerializeField] public List<LevelPreset> LevelPresets;

        [SerializeField] public bool Randomized;

        public int TunnelInterval;

        public List<LevelPreset> TunnelPresets;
        private TunnelChecker tunnelChecker;
        private int blockUntilNextTunnel;
        private int currentBlockPresetIndex;
        private int currentLevelPresetIndex;
        private bool initiated;
        private NumberProvider randomNumberProvider;

        public Action OnLevelChanged;

        public LevelPreset CurrentPreset { get; private set; }

        public TunnelChecker TunnelChecker
        {
            get { return tunnelChecker; }
            // TunnelInterval is pushed into the checker on assignment, so it must be set first.
            set
            {
                tunnelChecker = value;
                tunnelChecker.SetTunnelInterval(TunnelInterval);
            }
        }

        private void Init()
        {
            CurrentPreset = LevelPresets[currentLevelPresetIndex];
            // The bounds 0 and Count-1 match the valid indices of LevelPresets.
            randomNumberProvider = new NumberProvider(0, LevelPresets.Count - 1);
            initiated = true;
        }

        public BlockPreset NextBlockPreset()
        {
            if (!initiated)
            {
                Init();
            }

            ChangeLevelIfNeeded();

            // Past the last block it resets the block index, advances the level index, picks a new
            // preset and recurses to return that preset's first block. With 3 blocks, calls return
            // blocks 0, 1 and 2; the fourth call switches presets and returns the new block 0. A
            // preset with no blocks triggers another switch.
            if (currentBlockPresetIndex == CurrentPreset.BlockPresets.Count)
            {
                currentBlockPresetIndex = 0;
                
                currentLevelPresetIndex += 1;
                
                CurrentPreset = TunnelTime()
                    ? TunnelPresets[UnityEngine.Random.Range(0, TunnelPresets.Count)]
                    : LevelPresets[Randomized ? randomNumberProvider.NextNumber() : currentLevelPresetIndex % LevelPresets.Count];
                
                return NextBlockPreset();
            }
            
            var blockPreset = CurrentPreset.BlockPresets[currentBlockPresetIndex++];

            // Every returned block gets Summer temperature, whatever the preset held.
            blockPreset.Temperature = GroundTemperature.Summer;
            
            return blockPreset;
        }

        private void ChangeLevelIfNeeded()
        {
            if (infiniteLoop)
            {
                return;
            }

            // The check runs when the preset has a single block or two blocks remain. With 5
            // blocks, that is at index 3.
            if (CurrentPreset.BlockPresets.Count == 1 ||
                currentBlockPresetIndex == CurrentPreset.BlockPresets.Count - 2)
            {
                // A change is allowed on the last preset in sequential mode, or when Score
                // approves levelChangeScore.
                if ((currentLevelPresetIndex == LevelPresets.Count - 1 && !Randomized) ||
                    Score.Instance.LevelCanBeChangedForScore(levelChangeScore))
                {
                    // The index is reset only if someone listens. The level index is incremented
                    // before use, so the next sequential switch picks preset 1, not preset 0.
                    if (OnLevelChanged != null)
                    {
                        currentLevelPresetIndex = 0;
                        OnLevelChanged();
                    }
                }
            }
        }

        public bool TunnelTime()
        {
            return tunnelChecker.IsTunnelTime();
        }

        public bool HighScoreThresholdReached(int score)
        {
            // Example: with a limit of 500, a score of 500 returns true and 499 returns false.
            if (levelHighScoreLimit < 0) return false;

            if (score >= levelHighScoreLimit)
            {
                Debug.Log("Threshold = " + levelHighScoreLimit);
                return true;
            }

            return false;
        }

        public void ActivateBaseScore()
        {
            Score.Instance.SetBaseScore(levelBaseScore);
        }

        public int BlocksUntilNextTunnel()
        {
            // Adds up block counts of presets up to and including the first tunnel preset. With
            // sizes 4, 6 (tunnel) and 5, the sum is 10.
            foreach (var lp in LevelPresets)
            {
                blockUntilNextTunnel += lp.BlockPresets.Count;
                if (lp.IsTunnel)
                {
                    break;
                }
            }

            return blockUntilNextTunnel;
        }
    }
}
