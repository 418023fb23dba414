/*
 * On click, passes this button's rail Type to DesignSchemeManager.SetTypeOfActiveSlots.
 */
using UnityEngine;

namespace ChooChoo
{
    public class LevelDesignButton : MonoBehaviour {
        public Rail.Type Type;
        

        public void Click()
        {
            DesignSchemeManager.Instance.SetTypeOfActiveSlots(Type);
        }
    }
}
