/*
 * Tracks elapsed countdown time against a fixed duration using unscaled time, so a zero time scale
 * does not stop it.
 */
using UnityEngine;

namespace CalsaLio.GameplayUI.Content.Continue
{
    public struct ContinueProgress
    {
        private readonly float continueDuration;

        public ContinueProgress(float continueDuration)
        {
            this.continueDuration = continueDuration;
            TimePassed = 0;
        }


        public float TimePassed { get; private set; }
        public float TimeLeft => continueDuration - TimePassed;
        /// <summary>
        /// With a duration of 5 and 2 seconds passed, this gives 0.6; with 6 passed, it gives -0.2,
        /// clamped to 0.
        /// </summary>
        public float CountdownPercent => Mathf.Max(TimeLeft / continueDuration, 0);

        public void UpdateTimePassed() => TimePassed += Time.unscaledDeltaTime;

        public void Reset() => TimePassed = 0;
    }
}
