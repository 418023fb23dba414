/*
 * Caches path-segment lengths by pair index. Slot 0 holds the infinity distance and slot 1 holds
 * the full length of the turn path. Later slots are filled on demand.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChooChoo
{
	public class VectorMagnitudeCalculator
	{
		private readonly float infinityMagnitude;
		private readonly float turnMagnitude;
		private readonly List<float> magnitudes;

		public VectorMagnitudeCalculator(List<Vector3> turnCore, float infinityDistance)
		{
			this.turnMagnitude = CountSequenceDistance(turnCore);
			this.infinityMagnitude = infinityDistance;
			magnitudes = new List<float>() {infinityMagnitude, turnMagnitude };
		}

		public void Reset()
		{
			// Drops every computed slot and keeps the first two fixed ones.
			magnitudes.RemoveRange(2, magnitudes.Count - 2);
		}

		/// <summary>
		/// Computes a slot only when pairIndex equals the current count. So indices from 2 must be
		/// requested in order without gaps, because a larger index is out of range. An index
		/// already filled returns its stored value whatever v1 and v2 are. A change in x counts as
		/// a full turn.
		/// </summary>
		public float Magnitude(Vector3 v1, Vector3 v2, int pairIndex)
		{
			if (pairIndex == magnitudes.Count)
			{
				if (v1.x != v2.x)
					magnitudes.Add(turnMagnitude);
				else if (v1 == v2)
					magnitudes.Add(0f);
				else
					magnitudes.Add(Vector3.Distance(v1, v2));
			}

			return magnitudes[pairIndex];
		}

		private float CountSequenceDistance(List<Vector3> sequence)
		{
			float distance = 0f;
			// Sums the segment lengths: (0,0,0), (0,0,3), (4,0,3) gives 3 + 4 = 7. An empty or
			// single-point list gives 0.
			for (int i = 0; i < sequence.Count - 1; i++)
			{
				distance += Vector3.Distance(sequence[i], sequence[i + 1]);
			}

			return distance;
		}
	}
}
