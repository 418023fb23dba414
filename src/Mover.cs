/*
 * Tweens a transform in a straight line at constant speed, first killing any tweens already on it.
 */
using DG.Tweening;
using UnityEngine;

public class Mover
{
    public float speed { get; private set; }

    public Mover(float speed)
    {
        this.speed = speed;
    }
    public void Move(Transform t, Vector3 target)
    {
        Debug.Log($"Killed { DOTween.Kill(t, false) }");
        Debug.Log(target);
        // Duration is distance over speed, with linear easing; for example, 10 units at speed 5
        // takes 2 seconds.
        float time = Vector3.Distance(t.position, target) / speed;
        t.DOMove(target, time).SetEase(Ease.Linear).OnComplete(() =>
        {
            Move(t, target * 2);
        });

    }

    public void Turn(Transform t, Vector3 target)
    {
        
    }
}
