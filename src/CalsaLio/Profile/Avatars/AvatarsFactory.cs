/*
 * Holds the avatar sprites assigned in the inspector, where an avatar id is the array index;
 * GetAvatar returns null for ids at or past the count.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Profile.Avatars
{
    public class AvatarsFactory : View
    {
        [SerializeField]
        private Sprite[] avatars;

        public int AvatarsCount => avatars.Length;

        public Sprite GetAvatar(long avatarId)
        {
            if (avatarId < AvatarsCount )
            {
                return avatars[avatarId];
            }

            return null;
        }
    }
}
