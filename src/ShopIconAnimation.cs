/*
 * Cycles shop icons in a loop. One second after Start, the pivot eases 200 units right over half a
 * second. On completion, it swaps the sprite, jumps to -200, eases back to the origin, and
 * schedules the next slide-out two seconds later. Sprites are shown in list order and wrap to the
 * first.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopIconAnimation : MonoBehaviour
{
    [SerializeField] private List<Sprite> icons;
    [SerializeField] private RectTransform iconsPivot = null;

    private int iconIndex = 0;
    private Image icon;
    private Vector2 vecOut = new Vector2(200, 0);
    private Vector2 vecIn = new Vector2();

    void Start()
    {
        icon = iconsPivot.gameObject.GetComponentInChildren<Image>();
        Invoke("MoveOut", 1f);
    }
    private void MoveOut()
    {
        //Tween startova pozicija = poslednja prosledjena vrednost.
        iconsPivot.DOAnchorPos(vecOut, 0.5f).SetEase(Ease.InQuart).OnComplete(MoveIn);
    }

    private void MoveIn()
    {
        ChangeIcon();

        //Tween startova pozicija = poslednja prosledjena vrednost.
        iconsPivot.anchoredPosition = -vecOut;
        iconsPivot.DOAnchorPos(vecIn, 0.5f).SetEase(Ease.OutQuart);
        // The next MoveOut is scheduled as soon as the slide-in starts, so the 2 seconds include
        // its half-second tween.
        Invoke("MoveOut", 2f);
    }

    private void ChangeIcon()
    {
        // The wrap check runs before reading, so after the last sprite the index returns to 0.
        if (iconIndex == icons.Count)
        {
            iconIndex = 0;
        }

        icon.sprite = icons[iconIndex];
        iconIndex++;
    }
}
