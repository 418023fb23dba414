/*
 * Overlay view for editor ads. Outside the editor it destroys itself on wake. Show activates it
 * and stamps the current placement on the result buttons under the container, so a click reports
 * the placement being shown.
 */
using CalsaLio.Ads.API.Data;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CalsaLio.Ads.Implementation.EditorAds
{
    public class EditorAdView : strange.extensions.mediation.impl.View
    {
        [SerializeField] private EditorAdButton buttonPrefab;
        [SerializeField] private Transform buttonsContainer;

        protected override void Awake()
        {
            // Editor ads are shown only in the editor; elsewhere the view is destroyed at once.
            if (!Application.isEditor)
            {
                Object.Destroy(gameObject);
                return;
            }
            base.Awake();
        }

        public void Show(AdPlacement placement)
        {
            gameObject.SetActive(true);
            // GetComponentsInChildren skips inactive objects by default, so only active buttons
            // get the new placement.
            var buttons = buttonsContainer.GetComponentsInChildren<EditorAdButton>();
            foreach (EditorAdButton button in buttons)
            {
                button.Placement = placement;
            }
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
