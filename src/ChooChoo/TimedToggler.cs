/*
 * After each interval, in seconds, it inverts the active state of every direct child, starting
 * from Start. Nothing in the class clears isToggling, so the loop lasts while the coroutine lives.
 */
using System.Collections;
using UnityEngine;

namespace ChooChoo
{
    public class TimedToggler : MonoBehaviour
    {
        [SerializeField] private float interval;

        private WaitForSeconds wait;
        private bool isToggling = true;

        private void Start()
        {
            // The wait is built once from interval, so later changes to interval have no effect.
            wait = new WaitForSeconds(interval);
            StartCoroutine(ToggleOnInterval());
        }

        private IEnumerator ToggleOnInterval()
        {
            while (isToggling)
            {
                yield return wait;
                foreach (Transform child in transform)
                {
                    child.gameObject.SetActive(!child.gameObject.activeSelf);
                };
            }
        }
    }
}
