/*
 * On game start, eases this object down 10 local units over 3 seconds, then destroys its parent
 * GameObject, which takes this component with it.
 */
using DG.Tweening;
using UnityEngine;

public class SlideDownOnGameStart : MonoBehaviour
{
    private Vector3 targetPosition;

    private void Start()
    {
        // The target is captured from the starting position, so the slide always ends 10 below
        // where the object began.
        targetPosition = transform.localPosition;
        targetPosition.y -= 10;

        ChooChoo.GameController.Instance.OnGameStart += SlideDown;
    }

    private void SlideDown()
    {
        transform.DOLocalMove(targetPosition, 3).SetEase(Ease.InQuad).OnComplete(SelfDestroy);
    }

    private void SelfDestroy()
    {
        // Destroying the parent also destroys this object, and its OnDestroy then unsubscribes.
        Destroy(transform.parent.gameObject);
    }

    private void OnDestroy()
    {
        ChooChoo.GameController.Instance.OnGameStart -= SlideDown;
    }
}
