/*
 * Finds the Block on this object or a parent at Start, and asks the manager to remove that block
 * when clicked.
 */
using UnityEngine;

namespace ChooChoo
{
    public class LevelDesignRemoveBlock : MonoBehaviour {
        private Block block;

        void Start ()
        {
            block = gameObject.GetComponentInParent<Block>();
        }

        public void Click()
        {
            DesignSchemeManager.Instance.RemoveBlock(block);
        }
    }
}
