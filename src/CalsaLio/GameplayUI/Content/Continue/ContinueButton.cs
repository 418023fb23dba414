/*
 * Continue button view whose fill image shows the remaining countdown as a fraction, with 1 being
 * full.
 */
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.Content.Continue
{
    [RequireComponent(typeof(Button))]
    public class ContinueButton : HButton
    {
        [SerializeField] private Image fillImage;

        public void SetProgress(float fillPercent)
        {
            fillImage.fillAmount = fillPercent;
        }
    }
}
