/*
 * Counts whole seconds on a coroutine started through CoroutineManager and raises OnTimeTick with
 * 1 once per real-time second. Start, Resume and Stop drive one coroutine; while paused the loop
 * stays alive and checks again every frame.
 */
using System.Collections;

using CalsaLio.Utils.Extensions;

using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Utils {
	public class Timer {
		public event UnityAction<int> OnTimeTick; 
		
		private int TimeElapsed { get; set; }
		private bool IsPaused { get; set; }
		
		private bool isCounting = false;
		private Coroutine countCoroutine;
		private const int TICK_SECONDS = 1;

		public void Start() {
			if (!isCounting) {
				isCounting = true;
				countCoroutine = CoroutineManager.StartCoroutine(CountTime());
			}

			// A Start call while already counting resets TimeElapsed and unpauses, but it doesn't
			// launch a second coroutine.
			TimeElapsed = 0;
			IsPaused = false;
		}

		public void Pause(bool isPaused = true) => IsPaused = isPaused;

		public void Pause() => Pause(true);

		public void Resume() {
			if (!isCounting) {
				Start();
			}

			Pause(false);
		}

		/// <summary>
		/// The coroutine is stopped at once, so a later Start launches a fresh one beside no other.
		/// </summary>
		public void Stop() {
			isCounting = false;
			if (countCoroutine != null) {
				CoroutineManager.StopCoroutine(countCoroutine);
			}
		}

		private IEnumerator CountTime() {
			while (isCounting) {
				yield return Tick();
				// The pause flag is checked only between ticks, so a pause set during the wait
				// still lets that second finish.
				while (IsPaused && isCounting) {
					yield return new WaitForEndOfFrame();
				}
			}
		}

		/// <summary>
		/// The event fires before the one-second wait, so the first tick arrives at once on Start
		/// and TimeElapsed counts ticks begun.
		/// </summary>
		private IEnumerator Tick() {
			TimeElapsed++;
			OnTimeTick.Dispatch(TICK_SECONDS);
			yield return new WaitForSecondsRealtime(TICK_SECONDS);
		}
	}
}
