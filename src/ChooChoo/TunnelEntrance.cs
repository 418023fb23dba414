/*
 * When the player enters this trigger, signals tunnel entry and records the current distance as
 * the tunnel start.
 */
using UnityEngine;

namespace ChooChoo
{
	public class TunnelEntrance : MonoBehaviour
	{
		private void OnTriggerEnter(Collider other)
		{
			if (!other.tag.Equals("Player"))
				return;

			Train.OnTunnelEnter();
			DistanceController.Instance.CurrentTunnelStart = DistanceController.Instance.TotalDistance;
		}
	}
}
