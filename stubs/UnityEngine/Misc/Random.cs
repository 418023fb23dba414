// Stand-in for UnityEngine.Random: a deterministic xorshift128 generator. It starts from a fixed
// seed (so every run is the same) until InitState changes it.
using System;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Random
    {
        private const int DefaultSeed = 0x5EED;

        [Serializable]
        [JsonObject(MemberSerialization.Fields)]
        public struct State
        {
            [SerializeField] private uint s0;
            [SerializeField] private uint s1;
            [SerializeField] private uint s2;
            [SerializeField] private uint s3;

            internal State(int seed)
            {
                s0 = (uint)seed;
                s1 = s0 * 1812433253u + 1u;
                s2 = s1 * 1812433253u + 1u;
                s3 = s2 * 1812433253u + 1u;
            }

            internal uint Next()
            {
                uint t = s0 ^ (s0 << 11);
                s0 = s1;
                s1 = s2;
                s2 = s3;
                s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
                return s3;
            }
        }

        private static State current = new State(DefaultSeed);

        // Stand-in only: back to the fixed start seed.
        internal static void ResetSeed()
        {
            current = new State(DefaultSeed);
        }

        public static void InitState(int seed)
        {
            current = new State(seed);
        }

        // In [0, 1], both ends included.
        public static float value => (current.Next() & 0x7FFFFFu) / 8388607f;

        // Both ends included.
        public static float Range(float minInclusive, float maxInclusive)
        {
            float t = value;
            return minInclusive + (maxInclusive - minInclusive) * t;
        }

        // The maximum excluded; with min > max the result lies in (max, min].
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive)
            {
                return minInclusive;
            }
            if (minInclusive < maxExclusive)
            {
                uint span = (uint)((long)maxExclusive - minInclusive);
                return (int)(minInclusive + current.Next() % span);
            }
            uint back = (uint)((long)minInclusive - maxExclusive);
            return (int)(minInclusive - current.Next() % back);
        }
    }
}
