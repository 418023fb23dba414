/*
 * Averages the frame rate over half-second windows. A coroutine started in the constructor calls
 * CountFPS every frame. CountFPS adds up per-frame rates and, when the window ends, publishes
 * their mean as FPS and resets the sums. FPS stays 0 until the first window closes.
 */
using System.Collections;
using CalsaLio.Utils;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Development.Implementation.FPS
{
    [UsedImplicitly]
    public class FPSCounterModel : IFPSCounterModel
    {
        public float FPS { get; private set; }

        private float timeLeft;
        private float accum;
        private int frames;

        private const float UPDATE_INTERVAL = 0.5f;

        public FPSCounterModel()
        {
            //  Set the update interval to start count after delay
            timeLeft = UPDATE_INTERVAL;
            CoroutineManager.StartCoroutine(CountCoroutine());
        }

        private IEnumerator CountCoroutine()
        {
            while (true)
            {
                CountFPS();
                yield return null;
            }
        }

        private void CountFPS()
        {
            timeLeft -= Time.deltaTime;

            // Each sample is timeScale divided by deltaTime, capped at targetFrameRate. For
            // example, a deltaTime of 0.02 at timeScale 1 gives 50, or 30 if the target is 30.
            accum += Mathf.Min(Application.targetFrameRate, Time.timeScale / Time.deltaTime);
            frames++;

            //  Interval ended - compute FPS
            if (timeLeft <= 0)
            {
                // The result is a mean of per-frame samples, not frames divided by elapsed time.
                FPS = accum / frames;
                timeLeft = UPDATE_INTERVAL;
                accum = 0;
                frames = 0;
            }
        }
    }
}
