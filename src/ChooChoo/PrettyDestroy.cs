/*
 * DoIt moves the dust particles 3 units up and 7 along z from the train's local position, shows
 * them and hides the train.
 */
using UnityEngine;

namespace ChooChoo
{
    public class PrettyDestroy : MonoBehaviour
    {
        [SerializeField]
        private ParticleSystem dust;

        [SerializeField]
        private GameObject train;

        public void DoIt(bool isGameOver) {
            dust.transform.localPosition = new Vector3(train.transform.localPosition.x, train.transform.localPosition.y + 3, train.transform.localPosition.z + 7);
            dust.gameObject.SetActive(true);
            train.SetActive(false);
        }
    }
}
