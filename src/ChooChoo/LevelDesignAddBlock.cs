using UnityEngine;

namespace ChooChoo
{
    /// <summary>
    /// Adds a designer block and moves this button down the list.
    /// </summary>
    public class LevelDesignAddBlock : MonoBehaviour {
        private Vector3 currentPosition;

        public void Click()
        {
            DesignSchemeManager.Instance.SpawnBlock();
            currentPosition = transform.localPosition;
            // Moves up one block row per added block, so the button stays below the newest one.
            currentPosition.y += DesignSchemeManager.Instance.DistanceBetweenBlocks;
            transform.localPosition = currentPosition;
        }
    }
}
