/*
 * Maps the settings screen's views to their mediators. One view can be bound to several mediators,
 * such as its behaviour mediator plus a click or toggle sound mediator.
 */
using CalsaLio.GDPR.API;
using CalsaLio.Settings.API;
using CalsaLio.Settings.Implementation;
using CalsaLio.Strange;
using PrivacyPolicyButton = CalsaLio.Settings.API.PrivacyPolicyButton;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Settings.ContextBinding
{
    public class BindSettingsWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<TermsAndConditionsWindow>().ToMediator<SettingsTermsAndConditionsWindowMediator>();
            
            mediationBinder.BindView<SfxSwitch>().ToMediator<SfxSwitchMediator>().ToMediator<HToggleSoundMediator>();
            mediationBinder.BindView<MusicSwitch>().ToMediator<MusicSwitchMediator>().ToMediator<HToggleSoundMediator>();
            mediationBinder.BindView<AboutButton>().ToMediator<AboutButtonMediator>().ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<PrivacyPolicyButton>().ToMediator<PrivacyPolicyButtonMediator>().ToMediator<HButtonSoundMediator>();
            // The contact button gets only the sound mediator and no behaviour mediator of its
            // own.
            mediationBinder.BindView<ContactButton>().ToMediator<HButtonSoundMediator>();
            // The clear-data and confirm buttons are bound without a sound mediator.
            mediationBinder.BindView<ClearDataButton>().ToMediator<ClearDataButtonMediator>();
            mediationBinder.BindView<ConfirmClearDataButton>().ToMediator<ConfirmClearDataButtonMediator>();
            
            BindAdsToggle();
        }
        
        private void BindAdsToggle()
        {
            // The switch and the toggle use different consent mediators, and only the switch also
            // gets the toggle sound mediator.
            mediationBinder.BindView<AdsConsentSwitch>().ToMediator<AdsConsentToggleMediator>().ToMediator<HToggleSoundMediator>();
            mediationBinder.BindView<AdsConsentToggle>().ToMediator<SettingsAdsConsentToggleMediator>();
        }
    }
}
