/*
 * Remove-ads button in settings with three visual states: available to buy, not available, and
 * purchased. Each public state method sets interactability, the background sprite and materials,
 * the banner, the label, the icon animation and the owned indicator, and then applies a shared
 * alpha. Awake captures the default material once, and the non-gray states restore it.
 */
using CalsaLio.Settings.Implementation;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Settings.API
{
    public class RemoveAdsSettingsButton : HButton
    {
        [SerializeField]
        private float inactiveAlphaAmount = 0.6f;
        
        [SerializeField]
        private Image backgroundImage;

        [SerializeField]
        private Image iconImage;

        [SerializeField]
        private Image bannerImage;

        [SerializeField]
        private Image ownedIndicator;

        [SerializeField]
        private TMP_Text text;

        [SerializeField]
        private TMP_Text bannerText;

        [SerializeField]
        private Material grayImageMaterial;

        [SerializeField]
        private Sprite availableBackground;

        [SerializeField]
        private Sprite ownedBackground;

        [SerializeField]
        private Color bannerTextColor;

        [SerializeField]
        private Color grayBannerColor;
        
        [SerializeField]
        private string toBuyText;
        
        [SerializeField]
        private string ownedText;
        
        [SerializeField]
        private RemoveAdsAnimation adsIconAnimation;
        
        /// <summary>
        /// The background's material as set up in the scene, reused for the icon and the banner
        /// whenever the gray material is swapped out.
        /// </summary>
        private Material defaultMaterial;

        protected override void Awake()
        {
            // Captured in Awake, before the state methods can replace it with the gray material,
            // so the default can be restored later.
            defaultMaterial = backgroundImage.material;
            base.Awake();
        }
        
        /// <summary>
        /// ContextMenu lets each state be triggered from the component's inspector menu.
        /// </summary>
        [ContextMenu(nameof(SetStatusToAvailable))]
        public void SetStatusToAvailable()
        {
            MyButton.interactable = true;
            
            backgroundImage.sprite = availableBackground;
            backgroundImage.material = defaultMaterial;
            
            iconImage.material = defaultMaterial;
            
            bannerImage.gameObject.SetActive(true);
            bannerImage.material = defaultMaterial;
            
            text.text = toBuyText;

            adsIconAnimation.enabled = true;
            
            ownedIndicator.gameObject.SetActive(false);
            
            // The banner colors are reset here because the not-available state overrides them.
            // SetAlpha runs afterwards, so its alpha is applied on top of them.
            bannerText.color = bannerTextColor;
            bannerImage.color = Color.white;
            
            SetAlpha(1);
        }
        
        [ContextMenu(nameof(SetStatusToNotAvailable))]
        public void SetStatusToNotAvailable()
        {
            MyButton.interactable = false;

            backgroundImage.sprite = availableBackground;
            backgroundImage.material = grayImageMaterial;
            
            iconImage.material = grayImageMaterial;
            
            bannerImage.gameObject.SetActive(true);
            bannerImage.material = grayImageMaterial;
            
            text.text = toBuyText;
            
            adsIconAnimation.enabled = false;
            
            ownedIndicator.gameObject.SetActive(false);
            
            // SetAlpha below fades this white banner text, and the other listed graphics, to
            // inactiveAlphaAmount.
            bannerText.color = Color.white;
            bannerImage.color = grayBannerColor;
            
            SetAlpha(inactiveAlphaAmount);
        }

        [ContextMenu(nameof(SetStatusToPurchased))]
        public void SetStatusToPurchased()
        {
            MyButton.interactable = false;
            
            backgroundImage.sprite = ownedBackground;
            backgroundImage.material = defaultMaterial;
            
            iconImage.material = defaultMaterial;
            
            // The banner is hidden here, so its material and colors are left as they were.
            bannerImage.gameObject.SetActive(false);
            
            text.text = ownedText;

            adsIconAnimation.enabled = false;
            
            ownedIndicator.gameObject.SetActive(true);
            
            SetAlpha(1);
        }

        /// <summary>
        /// Changes only the alpha of the background, the icon, the owned indicator and both texts,
        /// through FromAlpha; the banner image is not included.
        /// </summary>
        private void SetAlpha(float alpha)
        {
            backgroundImage.color = backgroundImage.color.FromAlpha(alpha);
            iconImage.color = iconImage.color.FromAlpha(alpha);
            ownedIndicator.color = ownedIndicator.color.FromAlpha(alpha);
            text.color = text.color.FromAlpha(alpha);
            bannerText.color = bannerText.color.FromAlpha(alpha);
        }
    }
}
