/*
 * Grows or shrinks its children to match a requested node count. RefreshList stops any refresh
 * still running and starts a coroutine on CoroutineManager. The coroutine creates missing nodes
 * from the prefab, one per frame, then destroys extra children. OnDestroy stops the coroutine.
 */
using System.Collections;
using CalsaLio.Utils;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Leaderboards
{
	public class LeaderboardListView : View
	{
		[SerializeField] private LeaderboardNodeView nodePrefab = null;
		
		private Coroutine refreshingCoroutine = null;

		public void RefreshList(int nodesCount)
		{
			// Stopping the earlier run first means only the latest requested count is applied; the
			// new run starts from whatever children already exist.
			if (refreshingCoroutine != null)
			{
				CoroutineManager.StopCoroutine(refreshingCoroutine);
			}
			refreshingCoroutine = CoroutineManager.StartCoroutine(ProcessRefreshing(nodesCount));
		}

		private IEnumerator ProcessRefreshing(int nodesCount)
		{
			int listCount = transform.childCount;

			for (int i = listCount; i < nodesCount; i++)
			{
				Instantiate(nodePrefab, transform);
				// Creating one node per frame spreads the cost of a long list over several frames.
				yield return null;
			}

			// Destroy only takes effect at the end of the frame, so childCount does not drop
			// inside this loop. For example, with 5 children and a count of 2, indices 2, 3 and 4
			// are all destroyed.
			for (int i = nodesCount; i < transform.childCount; i++)
			{
				GameObject child = transform.GetChild(i).gameObject;
				Destroy(child);
			}
		}
		
		protected override void OnDestroy()
		{
			if (refreshingCoroutine != null)
			{
				CoroutineManager.StopCoroutine(refreshingCoroutine);
			}
			base.OnDestroy();
		}
	}
}
