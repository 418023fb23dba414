// Stand-in for DOTween's easing: the ease functions, mapping a 0..1 fraction to eased progress.
using System;

namespace DG.Tweening
{
    internal static class EaseMath
    {
        private const float Back = 1.70158f;
        private const float BackInOut = Back * 1.525f;
        private const float HalfPi = (float)(Math.PI / 2);
        private const float Pi = (float)Math.PI;

        public static float Evaluate(Ease ease, float t)
        {
            if (ease == Ease.Unset)
                ease = DOTween.defaultEaseType == Ease.Unset ? Ease.OutQuad : DOTween.defaultEaseType;
            if (t <= 0f)
                return 0f;
            if (t >= 1f)
                return 1f;
            switch (ease)
            {
                // The Flash eases reuse the linear and quadratic curves here, while in DOTween
                // they flash back and forth, with the overshoot value setting how many flashes.
                case Ease.Linear:
                case Ease.Flash:
                    return t;
                case Ease.InSine: return 1f - MathF.Cos(t * HalfPi);
                case Ease.OutSine: return MathF.Sin(t * HalfPi);
                case Ease.InOutSine: return -(MathF.Cos(Pi * t) - 1f) / 2f;
                case Ease.InQuad:
                case Ease.InFlash:
                    return t * t;
                case Ease.OutQuad:
                case Ease.OutFlash:
                    return 1f - (1f - t) * (1f - t);
                case Ease.InOutQuad:
                case Ease.InOutFlash:
                    return InOut(t, 2);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1f - MathF.Pow(1f - t, 3);
                case Ease.InOutCubic: return InOut(t, 3);
                case Ease.InQuart: return MathF.Pow(t, 4);
                case Ease.OutQuart: return 1f - MathF.Pow(1f - t, 4);
                case Ease.InOutQuart: return InOut(t, 4);
                case Ease.InQuint: return MathF.Pow(t, 5);
                case Ease.OutQuint: return 1f - MathF.Pow(1f - t, 5);
                case Ease.InOutQuint: return InOut(t, 5);
                case Ease.InExpo: return MathF.Pow(2f, 10f * t - 10f);
                case Ease.OutExpo: return 1f - MathF.Pow(2f, -10f * t);
                case Ease.InOutExpo:
                    return t < 0.5f ? MathF.Pow(2f, 20f * t - 10f) / 2f : (2f - MathF.Pow(2f, -20f * t + 10f)) / 2f;
                case Ease.InCirc: return 1f - MathF.Sqrt(1f - t * t);
                case Ease.OutCirc: return MathF.Sqrt(1f - (t - 1f) * (t - 1f));
                case Ease.InOutCirc:
                    return t < 0.5f
                        ? (1f - MathF.Sqrt(1f - 4f * t * t)) / 2f
                        : (MathF.Sqrt(1f - (-2f * t + 2f) * (-2f * t + 2f)) + 1f) / 2f;
                case Ease.InElastic:
                    return -MathF.Pow(2f, 10f * t - 10f) * MathF.Sin((t * 10f - 10.75f) * (2f * Pi / 3f));
                case Ease.OutElastic:
                    return MathF.Pow(2f, -10f * t) * MathF.Sin((t * 10f - 0.75f) * (2f * Pi / 3f)) + 1f;
                case Ease.InOutElastic:
                {
                    float c = 2f * Pi / 4.5f;
                    return t < 0.5f
                        ? -(MathF.Pow(2f, 20f * t - 10f) * MathF.Sin((20f * t - 11.125f) * c)) / 2f
                        : MathF.Pow(2f, -20f * t + 10f) * MathF.Sin((20f * t - 11.125f) * c) / 2f + 1f;
                }
                case Ease.InBack: return (Back + 1f) * t * t * t - Back * t * t;
                case Ease.OutBack:
                {
                    float u = t - 1f;
                    return 1f + (Back + 1f) * u * u * u + Back * u * u;
                }
                case Ease.InOutBack:
                {
                    float u = 2f * t;
                    return t < 0.5f
                        ? u * u * ((BackInOut + 1f) * u - BackInOut) / 2f
                        : ((u - 2f) * (u - 2f) * ((BackInOut + 1f) * (u - 2f) + BackInOut) + 2f) / 2f;
                }
                case Ease.InBounce: return 1f - OutBounce(1f - t);
                case Ease.OutBounce: return OutBounce(t);
                case Ease.InOutBounce:
                    return t < 0.5f ? (1f - OutBounce(1f - 2f * t)) / 2f : (1f + OutBounce(2f * t - 1f)) / 2f;
                default:
                    return t;
            }
        }

        private static float InOut(float t, int power)
        {
            return t < 0.5f
                ? MathF.Pow(2f, power - 1) * MathF.Pow(t, power)
                : 1f - MathF.Pow(-2f * t + 2f, power) / 2f;
        }

        private static float OutBounce(float t)
        {
            const float n = 7.5625f;
            const float d = 2.75f;
            if (t < 1f / d)
                return n * t * t;
            if (t < 2f / d)
            {
                t -= 1.5f / d;
                return n * t * t + 0.75f;
            }
            if (t < 2.5f / d)
            {
                t -= 2.25f / d;
                return n * t * t + 0.9375f;
            }
            t -= 2.625f / d;
            return n * t * t + 0.984375f;
        }
    }
}
