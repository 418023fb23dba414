/*
 * Counts player taps into lifetime statistics by checking input once per frame in an endless
 * coroutine that Init starts.
 */
using System.Collections;
using CalsaLio.Statistics.API;
using CalsaLio.Utils;

namespace CalsaLio.Analytics
{
	public class InputAnalyticsModel
	{
		#region INJECT

		[Inject]
		private ILifetimeStatistics lifetimeStatistics;

		#endregion

		#region PUBLIC METHODS

		/// <summary>
		/// Each call starts another polling loop, so calling it twice would count every tap twice.
		/// </summary>
		public void Init()
		{
			CoroutineManager.StartCoroutine( OnUpdate() );
		}

		#endregion

		#region PRIVATE METHODS

		private IEnumerator OnUpdate()
		{
			while (true)
			{
				if (HInput.IsInputDown())
				{
					lifetimeStatistics.TapsCount++;
				}

				// Yielding null resumes the loop on the next frame.
				yield return null;
			}
		}

		#endregion
	}
}
