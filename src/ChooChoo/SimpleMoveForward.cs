/*
 * Tweens the object 10000 units along negative z. The duration is 10000 divided by
 * EnemyTrainTravelTime, so a larger value moves it faster.
 */
using DG.Tweening;
using UnityEngine;

namespace ChooChoo
{
    public class SimpleMoveForward : MonoBehaviour
    {
        private void Start()
        {
            var MoveDuration = 10000 / Settings.Instance.EnemyTrainTravelTime;
            transform.DOMove(new Vector3(transform.position.x, transform.position.y, transform.position.z - 10000), MoveDuration);
        }
    }
}
