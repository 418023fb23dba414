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

            string second = PlayerRun.Play(DataPath, "wait 3\nscreen\n");
            Assert.DoesNotContain("TermsAndConditionsWindow", second);
            Assert.Contains("[Settings]", second);
        }

        [Fact]
        public void DevelopmentOptionAddsSoftCurrency()
        {
            PlayerRun.Play(DataPath, "wait 2\nclick AcceptTermsButton\nwait 1\n");
            string run = PlayerRun.Play(DataPath, "wait 3\ndev Add soft currency\nwait 1\nscreen\n", "--development");
            Assert.Contains("Default/Add soft currency", PlayerRun.Play(DataPath, "wait 3\ndev\n", "--development"));
            Assert.Contains("\n1000\n", run.Replace("\r", ""));
            Assert.DoesNotMatch(EngineTest.Errors, run);
        }
    }
}
