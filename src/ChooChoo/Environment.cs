/*
 * Feeds environment blocks one at a time from a chain of environment presets, where each preset is
 * a list of blocks and each block repeats Count times. Environment walks the current preset's
 * blocks and asks each block whether it has uses left; when the list runs out it fetches the next
 * preset. Presets come in list order, wrapping around, or at random after the first one when
 * randomized. ForceTunnel ends the current block and jumps to the last index, so the next preset
 * fetched is the tunnel preset.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ChooChoo
{
    public class Environment
    {
        private bool isFirstPreset = true;
        private int blockIndex;
        private EnvironmentBlock currentBlock;
        private List<EnvironmentBlock> envBlocks;
        public List<EnvironmentPreset> EnvironmentPresets;
        public EnvironmentPreset CurrentPreset { get; private set; }
        private readonly ListLooper<EnvironmentPreset> envFeed;
        private readonly bool randomized;
        private readonly EnvironmentPreset tunnel;
        private bool forcedTunnel;

        public Environment(List<EnvironmentPreset> environmentPresets, EnvironmentPreset tunnel, bool randomized = false)
        {
            EnvironmentPresets = environmentPresets;
            this.randomized = randomized;
            this.tunnel = tunnel;
            envFeed = new ListLooper<EnvironmentPreset>(EnvironmentPresets, ListLooper<EnvironmentPreset>.LoopType.Continous);

            envBlocks = NextPreset();
            blockIndex = 0;
            currentBlock = envBlocks[blockIndex];
            currentBlock.Reset();
        }

        public EnvironmentBlock NextEnvironmentBlock()
        {
            // ShouldBeUsed advances the block's counter on every call, so a block with Count 2 is
            // returned on two calls and refused on the third.
            if (currentBlock.ShouldBeUsed())
            {
                return currentBlock;
            }
            else
            {
                blockIndex++;
                if (blockIndex == envBlocks.Count)
                {
                    envBlocks = NextPreset();
                    blockIndex = 0;
                }

                currentBlock = envBlocks[blockIndex];
                currentBlock.Reset();
                // The recursion checks the freshly reset block; a block with Count 0 is refused at
                // once and the next one is tried.
                return NextEnvironmentBlock();
            }
        }

        private List<EnvironmentBlock> NextPreset()
        {

            if (forcedTunnel)
            {
                forcedTunnel = false;
                CurrentPreset = tunnel;
                return CurrentPreset.EnvironmentBlocks;
            }

            if (!randomized)
            {
                CurrentPreset = envFeed.Next();
                return CurrentPreset.EnvironmentBlocks;
            }

            if (isFirstPreset)
            {
                CurrentPreset = EnvironmentPresets[0];
                isFirstPreset = false;
            }
            else
            {
                CurrentPreset = EnvironmentPresets[Random.Range(0, EnvironmentPresets.Count)];
            }

            return CurrentPreset.EnvironmentBlocks;
        }

        public void ForceTunnel()
        {
            // Pointing at the last block means the next increment reaches the list's end and calls
            // NextPreset, which then sees forcedTunnel.
            blockIndex = envBlocks.Count - 1;
            forcedTunnel = true;
            currentBlock.ForceEnd();
        }
    }

    [System.Serializable]
    public class EnvironmentBlock
    {
        public int wait = 0;
        private int currentIndex;

        [SerializeField] public SurroundingType SurroundingType;
        [SerializeField] public int Count = 1;

        public bool ShouldBeUsed()
        {
            // The post-increment compares the old value: with Count 1 the first call sees 0 and
            // returns true, and the second sees 1 and returns false.
            if (currentIndex++ >= Count)
                return false;
            else
                return true;
        }

        public void Reset()
        {
            currentIndex = 0;
        }

        public void ForceEnd()
        {
            // Marks the block exhausted, so its next ShouldBeUsed call returns false.
            currentIndex = Count;
        }


    }
}
