/*
 * Image display for the current avatar. The required Image component on the same object is fetched
 * on first use and then cached.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Profile.Avatars
{
    [RequireComponent(typeof(Image))]
    public class CurrentAvatarView : View
    {
        private Image image;

        private Image Image
        {
            get => image != null ? image : image = GetComponent<Image>();
        }

        public void SetSprite(Sprite sprite)
        {
            Image.sprite = sprite;
        }
    }
}
