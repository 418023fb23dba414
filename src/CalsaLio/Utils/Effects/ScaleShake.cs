using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Utils.Effects
{
    /// <summary>
    /// This class is a helper that is used to shake the back button, OPtion Button and others. By plugging
    /// this class into one game object, it will automatically shake that object.
    /// </summary>
    public class ScaleShake : MonoBehaviour
    {
        //Public editable variables
        //-------------------------
        [SerializeField] private Vector3 value;
        [SerializeField] private float duration;
        [SerializeField] private float delay;
        [SerializeField] private int counts = 1;

        //Private variables
        //-----------------
        private Sequence sequence;

        private void OnEnable()
        {
            // A count of zero or less plays no shake.
            if (counts > 0)
                PlayShake();
        }

        /// <summary>
        /// This method play the shake animation, the count of the shake when the shake will restart and set the loops until the object is deactivated
        /// </summary>
        private void PlayShake()
        {
            sequence = DOTween.Sequence();

            // Each loop waits the delay and shakes counts times with vibrato 10 and randomness 90,
            // fading out.
            sequence.Append(transform.DOShakeScale(duration, value, 10, 90,true)
                .SetDelay(delay)
                .SetLoops(counts));
			
			// The outer sequence repeats endlessly until OnDisable kills it.
			sequence.SetLoops(int.MaxValue)
				.Play();
        }

		private void OnDisable()
        {
            // The sequence is killed on disable so a re-enable does not start a second one.
            if (sequence == null) return;
            sequence.Kill();
            sequence = null;
        }
    }
}
