/*
 * Moves the RectTransform's anchored position to (0, smallY) when the flag is set, or to (0,
 * fullY) otherwise; x is reset to 0 both times.
 */
using UnityEngine;

public class RectPositionChanger : MonoBehaviour
{
    [SerializeField]
    private float fullY;

    private RectTransform rect;

    [SerializeField]
    private float smallY = 90;

    public void UseYOffset(bool use)
    {
        // The RectTransform is fetched on the first call and reused after that.
        if (rect == null)
        {
            rect = gameObject.GetComponent<RectTransform>();
        }

        if (use)
        {
            rect.anchoredPosition = new Vector2(0, smallY);
        }
        else
        {
            rect.anchoredPosition = new Vector2(0, fullY);
        }
    }
}
