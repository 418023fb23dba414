/*
 * A first start on empty data must accept the terms, load both gameplay scenes, show the menu with
 * Best 0 and send the launch event without errors. A second start on the same data must skip the
 * terms window and go straight to the menu.
 */
using CalsaLio.GDPR.API;
using Xunit;

namespace Game.Tests.Start
{
    public class StartToMenuTests : EngineTest
    {
        [Fact]
        public void FirstStartGoesThroughConsentToTheMenu()
        {
            string first = PlayerRun.Play(DataPath, "wait 2\nclick AcceptTermsButton\nwait 3\nscreen\n");
            Assert.Contains("(scene GameplayUI loaded", first);
            Assert.Contains("(scene Gameplay loaded", first);
            Assert.Contains("[Settings]", first);
            Assert.Contains("Best 0", first);
            Assert.Contains("[Analytics] Sending analytics event: launch ", first);
            Assert.DoesNotMatch(EngineTest.Errors, first);
            Assert.True(PlayerConsents.GetGDPRConsent() && PlayerConsents.GetAdsConsent());

            string second = PlayerRun.Play(DataPath, "wait 3\nscreen\n");
            Assert.DoesNotContain("TermsAndConditionsWindow", second);
            Assert.Contains("[Settings]", second);
        }
    }
}
