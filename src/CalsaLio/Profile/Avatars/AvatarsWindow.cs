/*
 * Window that spawns one choose-avatar button per avatar into a container each time it is shown,
 * one button per frame. AvatarsCount must be set before Show.
 */
using System.Collections;
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.Profile.Avatars
{
    public class AvatarsWindow : Window
    {
        [SerializeField]
        private ChooseAvatarButton buttonPrefab;

        [SerializeField]
        private Transform buttonsContainer;

        public int AvatarsCount { get; set; }

        protected override void OnShow()
        {
            // Stops a spawning loop left from an earlier show, so two loops don't run at once.
            StopAllCoroutines();

            StartCoroutine(ProcessRefreshing());
        }

        private IEnumerator ProcessRefreshing()
        {
            for (int i = 0; i < AvatarsCount; i++)
            {
                Instantiate(buttonPrefab, buttonsContainer);

                yield return null;
            }
        }
    }
}
