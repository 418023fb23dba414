/*
 * Switches a popup button between two color schemes, OK and claim. Each scheme sets the background
 * image, foreground image and text colors from serialized values. Both methods set all three
 * colors, so calling either one fully replaces the other's look.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ChooChoo
{
    public class PopupConfirmButton : MonoBehaviour
    {
        [SerializeField] private Image background;
        [SerializeField] private Image foreground;
        [SerializeField] private TextMeshProUGUI text;
        [Header("Colors")]
        [SerializeField] private Color colorOkFore;
        [SerializeField] private Color colorOkBg;
        [SerializeField] private Color colorOkText;

        [SerializeField] private Color colorClaimFore;
        [SerializeField] private Color colorClaimBg;
        [SerializeField] private Color colorClaimText;

        public void SetOkColor()
        {
            background.color = colorOkBg;
            foreground.color = colorOkFore;
            text.color = colorOkText;   
        }

        public void SetClaimColor()
        {
            background.color = colorClaimBg;
            foreground.color = colorClaimFore;
            text.color = colorClaimText;
        }
    }
}
