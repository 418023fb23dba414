// Stand-in for UnityEngine.AnimationCurve and UnityEngine.Keyframe: a curve of keys, evaluated by
// linear interpolation between neighbouring keys (tangents are kept but not used); clamped outside.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value)
            : this(time, value, 0f, 0f)
        {
        }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    [Serializable]
    [JsonObject(MemberSerialization.Fields)]
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve()
        {
            keys = new Keyframe[0];
        }

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys ?? new Keyframe[0];
            Sort();
        }

        public int length => keys.Length;

        public Keyframe this[int index] => keys[index];

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float slope = timeEnd != timeStart ? (valueEnd - valueStart) / (timeEnd - timeStart) : 0f;
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
        }

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        }

        public static AnimationCurve Constant(float timeStart, float timeEnd, float value)
        {
            return new AnimationCurve(new Keyframe(timeStart, value), new Keyframe(timeEnd, value));
        }

        public int AddKey(float time, float value) => AddKey(new Keyframe(time, value));

        public int AddKey(Keyframe key)
        {
            foreach (Keyframe k in keys)
            {
                if (k.time == key.time)
                {
                    return -1;
                }
            }
            var list = new List<Keyframe>(keys) { key };
            keys = list.ToArray();
            Sort();
            return Array.FindIndex(keys, k => k.time == key.time);
        }

        public int MoveKey(int index, Keyframe key)
        {
            RemoveKey(index);
            return AddKey(key);
        }

        public void RemoveKey(int index)
        {
            var list = new List<Keyframe>(keys);
            list.RemoveAt(index);
            keys = list.ToArray();
        }

        public float Evaluate(float time)
        {
            if (keys == null || keys.Length == 0)
            {
                return 0f;
            }
            for (int i = 1; i < keys.Length; i++)
            {
                if (keys[i].time < keys[i - 1].time)
                {
                    Sort();
                    break;
                }
            }
            Keyframe[] k = keys;
            if (time <= k[0].time)
            {
                return k[0].value;
            }
            for (int i = 1; i < k.Length; i++)
            {
                if (time <= k[i].time)
                {
                    float span = k[i].time - k[i - 1].time;
                    float f = span > 0f ? (time - k[i - 1].time) / span : 1f;
                    return k[i - 1].value + (k[i].value - k[i - 1].value) * f;
                }
            }
            return k[k.Length - 1].value;
        }

        private void Sort()
        {
            Array.Sort(keys, (a, b) => a.time.CompareTo(b.time));
        }
    }
}
