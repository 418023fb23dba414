/*
 * Checks the economy through the started game. Start brings the game to the menu and returns the
 * economy model, and Train builds IDs in the Trains category. The tests cover which items a new
 * player owns, unlocking an item by watching ads, and when a challenge may start.
 */
using CalsaLio.API;
using CalsaLio.Challenges.API;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.AdItems.API;
using CalsaLio.LetterCollection.API;
using UnityEngine;
using Xunit;

namespace Game.Tests.Economy
{
    public class EconomyTests : EngineTest
    {
        private static CustomizationID Train(string id) => new CustomizationID("Trains", id);

        private static IEconomyModel Start()
        {
            GameStart.ToMenu();
            return GameStart.Get<IEconomyModel>();
        }

        [Fact]
        public void LaunchGivesFreeItemsButNeverBlockedOrBonusItems()
        {
            var economy = Start();
            // Enough currency is given that a refusal below cannot come from lack of money. The
            // unchanged total then shows nothing was paid.
            economy.SoftCurrency = 1000;

            Assert.True(economy.IsCustomizationItemUnlocked(Train("0")));
            Assert.True(economy.IsCustomizationItemUnlocked(Train("1")));
            foreach (var id in new[] { "5", "6", "7" })
            {
                Assert.False(economy.TrySetActiveCustomizationItem(Train(id)));
            }
            Assert.Equal(1000, economy.SoftCurrency);
        }

        [Fact]
        public void AdItemUnlocksAndEquipsAfterItsCountOfWatchedAds()
        {
            var economy = Start();
            var adItems = GameStart.Get<IAdItemsModel>();

            // Each UnlockItem call plays one ad, and 2 s of engine time raise the watched count by
            // one. This item needs two ads: after the first it stays locked, and after the second
            // it is unlocked and equipped.
            adItems.UnlockItem(Train("3"));
            Assert.Equal(0, adItems.GetWatchedAdsCount(Train("3")));
            Engine.Run(2f);
            Assert.Equal(1, adItems.GetWatchedAdsCount(Train("3")));
            Assert.False(economy.IsCustomizationItemUnlocked(Train("3")));

            adItems.UnlockItem(Train("3"));
            Engine.Run(2f);
            Assert.Equal(2, adItems.GetWatchedAdsCount(Train("3")));
            Assert.Equal("3", economy.GetActiveCustomizationItemID("Trains"));
        }

        [Fact]
        public void ChallengeStartsOnlyWhenEnabledAndKnownAndHoldsLettersBack()
        {
            GameStart.ToMenu();
            var challenges = GameStart.Get<IChallengesModel>();
            var config = GameStart.Get<IConfigService>().GetConfig<ChallengesConfig>();
            // Init rereads the config after each ApplyJson. A disabled feature or an unknown name
            // leaves no challenge active.
            config.ApplyJson("{\"isEnabled\":false}");
            challenges.Init();
            challenges.Start("long_run");
            Assert.False(challenges.IsChallengeActive);

            config.ApplyJson("{\"isEnabled\":true}");
            challenges.Init();
            challenges.Start("unknown");
            Assert.False(challenges.IsChallengeActive);
            challenges.Start("long_run");
            // While long_run is running, the letter quest hands out no letter.
            Assert.False(GameStart.Get<ILetterQuestModel>().TryGetLetter(out _, true));
        }
    }
}
