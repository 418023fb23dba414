/*
 * Button handler for the track switch UI. Switch calls Hide, then raises GUIController's
 * OnTrackSwitchUiToggle, to which an enabled TrackSwitch subscribes its own Switch.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ChooChoo
{
    public class TrackSwitchUI : MonoBehaviour
    {
        const string hideClipName = "TrainSwitchUIHide";

        Animator anim;
        Image img;

        private void Awake()
        {
            anim = gameObject.GetComponent<Animator>();
            Hide();
        }

        public void Show()
        {

        }

        public void Hide()
        {
        }

        public void Switch()
        {
            Hide();
            if (GUIController.Instance.OnTrackSwitchUiToggle != null)
            {
                GUIController.Instance.OnTrackSwitchUiToggle();
            }
        }
    }
}
