/*
 * Button for one avatar choice that shows its sprite and shows a frame while it is the current
 * avatar.
 */
using CalsaLio.Strange;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Profile.Avatars
{
    public class ChooseAvatarButton : HButton
    {
        [SerializeField]
        private GameObject frameObject;

        [SerializeField]
        private Image avatarImage;

        /// <summary>
        /// The id is the button's position in its container, so spawn order must match the sprite
        /// order in AvatarsFactory.
        /// </summary>
        public int AvatarId => transform.GetSiblingIndex();

        public bool IsCurrent
        {
            set => frameObject.SetActive(value);
        }

        public void SetSprite(Sprite sprite)
        {
            avatarImage.sprite = sprite;
        }
    }
}
