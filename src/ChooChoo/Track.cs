/*
 * Spawned track piece. An enemy-train piece plays the pass sound at Start and hooks its
 * PrettyDestroy.DoIt to GameController.OnGameOver, and unhooks it in OnDestroy. OnGameOver is also
 * raised with false on a continue, so DoIt runs then too, receiving false.
 */
using ChooChoo.Audio;
using UnityEngine;
using UnityEngine.Events;

namespace ChooChoo
{
    public class Track : MonoBehaviour
    {
        public Rail.Type Type;
        private PrettyDestroy prettyDestroy;
        private SimpleMoveForward simpleMoveForward;

        private void Start()
        {
            if (Type.Equals(Rail.Type.EnemyTrain))
            {
                AudioController.Instance.PlaySound(SoundType.TrainPass);
                
                simpleMoveForward = gameObject.GetComponentInChildren<SimpleMoveForward>();
                prettyDestroy = gameObject.GetComponent<PrettyDestroy>();
                GameController.Instance.OnGameOver += prettyDestroy.DoIt;
            }
        }

        private void OnDestroy()
        {
            // Mirrors Start, so only enemy trains unhook.
            if (Type.Equals(Rail.Type.EnemyTrain))
            {
                GameController.Instance.OnGameOver -= prettyDestroy.DoIt;
            }
        }
    }
}
