/*
 * Drives the cross-promo button's look and motion with DOTween. It slides in from a mirrored
 * off-screen point to the destination and then shakes repeatedly. It slides back out at twice that
 * speed. The mediator is expected to call ChangePromotedGame and SetToOrigin before Show and
 * SlideIn.
 */
using DG.Tweening;
using CalsaLio.Strange;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.Content.CrossPromo.Implementation.View
{
  public class CrossPromoButton : HButton
  {
    public string PromotedGameName { get; private set; }

    [Header("Animation Parameters")]
    [SerializeField] private float shakeDuration = 1.5f;
    [SerializeField] private float shakePower = 0.25f;
    [SerializeField] private float delayBetweenShakes = 1.5f;
    [SerializeField] private float slideInDuration = 1.5f;

    [SerializeField] private Transform destination;
    [SerializeField] private Image promotedGameImage;

    private Vector3 OnScreenPosition => destination.position;
    /// <summary>
    /// The x coordinate is mirrored in world space, so a destination x of 300 starts the button at
    /// x = -300.
    /// </summary>
    private Vector3 OffScreenPosition => destination.position.Modify(x: destination.position.x * -1);
    private Sequence shakeSeq;

    public void ChangePromotedGame(Sprite icon, string bundleId)
    {
      promotedGameImage.sprite = icon;
      PromotedGameName = GameName.BundleIdToGameName(bundleId);
    }

    public void SetToOrigin()
    {
      transform.position = OffScreenPosition;
    }

    private void StartShake()
    {
      StopShake();

      shakeSeq = DOTween.Sequence();
      // The delay is part of each loop, so there is a pause of delayBetweenShakes before every
      // shake.
      shakeSeq.Append(transform.DOShakeScale(shakeDuration, shakePower).SetDelay(delayBetweenShakes));
      // The effectively endless loop is ended only through StopShake.
      shakeSeq.SetLoops(int.MaxValue);
      shakeSeq.Play();
    }

    public void StopShake()
    {
      // Kill(false) stops the shake without completing it, so the scale can be left mid-shake, and
      // SlideIn resets it.
      shakeSeq?.Kill(false);
    }

    public void SlideIn()
    {
      // This kills any move still running on the transform. The shake sequence is a separate tween
      // and is stopped with StopShake.
      transform.DOKill(false);
      SetToOrigin();
      transform.localScale = Vector3.one;
      // Shaking starts only once the slide finishes, so an interrupted slide never shakes.
      transform.DOMove(OnScreenPosition, slideInDuration).SetEase(Ease.InOutQuart).OnComplete(StartShake);
    }

    public void SlideOut(TweenCallback onComplete = null)
    {
      StopShake();
      transform.DOKill(false);
      // Takes half the slide-in time, so 1.5 s becomes 0.75 s.
      transform.DOMove(OffScreenPosition, slideInDuration / 2f).SetEase(Ease.OutCirc).OnComplete(onComplete);
    }

    public override float Show(float delay = 0, bool shouldAnimate = true)
    {
      // Shows at once and reports zero duration, leaving the motion to SlideIn.
      gameObject.SetActive(true);
      OnShowCompletedHandler();
      return 0f;
    }

    public override float Hide(float delay = 0, bool shouldAnimate = true)
    {
      // Does not deactivate the object itself and only reports completion.
      OnHideCompleteHandler();
      return 0f;
    }

    public bool IsActive()
    {
      return gameObject.activeInHierarchy;
    }
  }
}
