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
            // Awake destroys this view as soon as it is created, so Show and Hide only act on an
            // object that is already destroyed.
            Object.Destroy(gameObject);
        }

        public void Show(AdPlacement placement)
        {
            gameObject.SetActive(true);
            // GetComponentsInChildren skips inactive buttons, so only active buttons receive the
            // placement.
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
