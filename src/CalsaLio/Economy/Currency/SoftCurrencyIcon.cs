/*
 * View for a soft currency image. Its mediator either hides it or assigns a sprite, and picks the
 * high resolution sprite when useHighResolution is set in the inspector.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Currency
{
    [RequireComponent(typeof(Image))]
    public class SoftCurrencyIcon : View
    {
        [SerializeField] private bool useHighResolution;
        
        public bool UseHighResolution => useHighResolution;

        public void SetIcon(Sprite sprite)
        {
            Image image = GetComponent<Image>();
            image.sprite = sprite;
        }
        
        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
