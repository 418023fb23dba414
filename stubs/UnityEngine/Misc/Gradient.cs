// Stand-in for UnityEngine.Gradient, GradientColorKey, GradientAlphaKey and GradientMode: colour
// keys over time 0..1, evaluated by blending (or stepping) between keys.
using System;
using Newtonsoft.Json;

namespace UnityEngine
{
    public enum GradientMode
    {
        Blend = 0,
        Fixed = 1
    }

    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time)
        {
            this.alpha = alpha;
            this.time = time;
        }
    }

    [Serializable]
    [JsonObject(MemberSerialization.Fields)]
    public class Gradient
    {
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };
        public GradientMode mode = GradientMode.Blend;

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }

        public Color Evaluate(float time)
        {
            Color c = Color.white;
            if (colorKeys != null && colorKeys.Length > 0)
            {
                c = Sample(colorKeys.Length, i => colorKeys[i].time, i => (Vector4)colorKeys[i].color, time);
            }
            float a = 1f;
            if (alphaKeys != null && alphaKeys.Length > 0)
            {
                a = Sample(alphaKeys.Length, i => alphaKeys[i].time, i => new Vector4(alphaKeys[i].alpha, 0f, 0f, 0f), time).x;
            }
            c.a = a;
            return c;
        }

        private Vector4 Sample(int count, Func<int, float> timeOf, Func<int, Vector4> valueOf, float time)
        {
            // Keys are taken in time order; before the first and after the last the end values hold.
            var order = new int[count];
            for (int i = 0; i < count; i++)
            {
                order[i] = i;
            }
            Array.Sort(order, (p, q) => timeOf(p).CompareTo(timeOf(q)));
            if (time <= timeOf(order[0]))
            {
                return valueOf(order[0]);
            }
            for (int k = 1; k < count; k++)
            {
                float t1 = timeOf(order[k]);
                if (time <= t1)
                {
                    if (mode == GradientMode.Fixed)
                    {
                        return valueOf(order[k]);
                    }
                    float t0 = timeOf(order[k - 1]);
                    float f = t1 > t0 ? (time - t0) / (t1 - t0) : 1f;
                    return Vector4.LerpUnclamped(valueOf(order[k - 1]), valueOf(order[k]), f);
                }
            }
            return valueOf(order[count - 1]);
        }
    }
}
