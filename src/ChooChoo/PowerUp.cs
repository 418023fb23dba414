/*
 * Handles a collectible that the player picks up by entering its trigger. On pickup it disables
 * its collider, attaches itself to the player, plays a sound chosen by its type, adds score
 * through Score with its Modificator, and can show that score as a floating message. With collect
 * animations on, it plays them and destroys itself after half a second; otherwise it is destroyed
 * at once.
 */
using ChooChoo.Audio;
using UnityEngine;

namespace ChooChoo
{
    public class PowerUp : MonoBehaviour
    {
        const string PlayerTag = "Player";
        const string ANIM_COLLECTED_NAME = "CollectibleCollected";
        const string ANIM_RING_COLLECTED_NAME = "StarRingCollected";
        const string ANIM_SCORE_INDICATOR = "StarScoreAmount";

        private Animator anim;
        private Animator animRing;
        private Animator scoreIndicator;
        private AudioSource audioSource;
        private Collider coll;
        /// <summary>
        /// A static field, so one yield instruction is shared by every delayed destroy.
        /// </summary>
        private static readonly WaitForSeconds wait = new WaitForSeconds(0.5f);

        public Modificator Modificator;
        public bool ShowMessageOnCollect;
        public bool PlayAnimationOnCollect = true;

        // Use this for initialization
        void Start()
        {
            anim = gameObject.GetComponentInChildren<Animator>();

            if (Modificator.Equals(Modificator.ScoreGolden))
            {
                // Golden pickups expect the ring animator on child 1 and the score indicator on
                // child 2.
                animRing = transform.GetChild(1).gameObject.GetComponent<Animator>();
                scoreIndicator = transform.GetChild(2).gameObject.GetComponent<Animator>();
            }

            coll = gameObject.GetComponent<BoxCollider>();
        }

        void OnTriggerEnter(Collider other)
        {
            if (!other.tag.Equals(PlayerTag))
                return;

            // Disabling the collider first keeps a second trigger entry from scoring again during
            // the delayed destroy.
            coll.enabled = false;
            transform.SetParent(other.transform);
            audioSource = AudioController.Instance.PlaySound(DetermineSoundType());

            var score = Score.Instance.AddScore(Modificator);

            if (ShowMessageOnCollect)
            {
                InGameMessageManager.Instance.ShowMessage(score.ToString(), transform.position, 5);
            }

            if (PlayAnimationOnCollect)
            {
                anim.Play(ANIM_COLLECTED_NAME);
                // animRing is set only for golden pickups, so other pickups play just the base
                // animation.
                if (animRing != null)
                {
                    animRing.Play(ANIM_RING_COLLECTED_NAME);
                    scoreIndicator.Play(ANIM_SCORE_INDICATOR);
                }
            }
            else
            {
                Destroy(gameObject);
                return;
            }

            PrettyDestroy();

        }

        private void PrettyDestroy() {
            StartCoroutine(DestroyAfterDelay());
        }
        private System.Collections.IEnumerator DestroyAfterDelay() {
            yield return wait;
            Destroy(gameObject);
        }

        private SoundType DetermineSoundType()
        {
            if (Modificator.Equals(Modificator.ScoreGolden))
                return SoundType.CollectibleSuper;
            else
                return SoundType.Collectible;
        }
    }

   

}
