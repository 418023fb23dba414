using System;
using UnityEngine;

namespace ChooChoo
{
    /// <summary>
    /// Scene singleton for the game's HUD messages and the legacy track-switch button.
    /// </summary>
    public class GUIController : MonoBehaviour
    {
        public static GUIController Instance;

        /// <summary>
        /// Raised by the track-switch button (TrackSwitchUI); legacy switches listen.
        /// </summary>
        public Action OnTrackSwitchUiToggle;

        public DynamicMessage HighScoreMessage;
        public GameObject TrackSwitchToggle;

        private void Awake()
        {
            Instance = this;
        }

        public void ShowHighScoreMessage()
        {
            HighScoreMessage.gameObject.SetActive(true);
            HighScoreMessage.Show();
        }

        public void ShowTrackSwitchToggle()
        {
            TrackSwitchToggle.SetActive(true);
        }

        public void HideTrackSwitchToggle()
        {
            TrackSwitchToggle.SetActive(false);
        }
    }
}
