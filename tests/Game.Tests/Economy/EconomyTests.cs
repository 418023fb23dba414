using System.Collections.Generic;
using CalsaLio.API;
using CalsaLio.Challenges.API;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.AdItems.API;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.LetterCollection.API;
using CalsaLio.Statistics.API;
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
        public void SoftCurrencyBuysAndEquipsAnItemOnlyWhenEnough()
        {
            var economy = Start();
            var failed = new List<string>();
            economy.OnCustomizationUnlockFailed.AddListener(id => failed.Add(id.itemID));
            economy.SoftCurrency = 50;

            Assert.False(economy.TrySetActiveCustomizationItem(Train("2")));
            Assert.Equal(new[] { "2" }, failed);
            Assert.Equal("0", economy.GetActiveCustomizationItemID("Trains"));

            economy.SoftCurrency = 150;
            Assert.True(economy.TrySetActiveCustomizationItem(Train("2")));
            Assert.Equal(50, economy.SoftCurrency);
            Assert.Equal("2", economy.GetActiveCustomizationItemID("Trains"));
        }

        [Fact]
        public void LaunchGivesFreeItemsButNeverBlockedOrBonusItems()
        {
            var economy = Start();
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
        public void CurrencyBonusIsReadyAfterEnoughGamesAndDoublesLargerEarnings()
        {
            var economy = Start();
            var bonus = GameStart.Get<ICurrencyBonusModel>();
            var gameplay = GameStart.Get<IGameplayStatistics>();
            var lifetime = GameStart.Get<ILifetimeStatistics>();
            gameplay.Reset();
            gameplay.IsInGameplay = true;
            gameplay.LastGameEndTime = Time.unscaledTime + 20;
            lifetime.GamesPlayed = 1;
            Assert.False(bonus.IsReady);

            lifetime.GamesPlayed = 2;
            economy.SoftCurrency += 30;
            Assert.True(bonus.IsReady);
            Assert.Equal(50, bonus.AmountToCollect);
            economy.SoftCurrency += 50;
            Assert.Equal(80, bonus.AmountToCollect);

            gameplay.LastGameEndTime = Time.unscaledTime + 5;
            Assert.False(bonus.IsReady);
        }

        [Fact]
        public void RetentionGiftCountsDownThenCollectsOnceAndOffersTheNext()
        {
            var economy = Start();
            var retention = GameStart.Get<IRetentionBonusModel>();
            GameStart.Get<IConfigService>().GetConfig<RetentionBonusConfig>().ApplyJson(
                "{\"itemsBonuses\":[{\"customizationID\":{\"categoryID\":\"Trains\",\"itemID\":\"5\"},\"secondsToClaim\":3}]}");
            var ticks = new List<int>();
            retention.OnTimerUpdate.AddListener(ticks.Add);
            retention.Refresh();
            Assert.Equal(3, retention.SecondsToCollect);

            retention.CollectItem();
            Assert.False(economy.IsCustomizationItemUnlocked(Train("5")));

            Engine.Run(3.5f);
            Assert.Equal(0, retention.SecondsToCollect);
            Assert.Equal(0, ticks[^1]);
            retention.CollectItem();
            Assert.Equal("5", economy.GetActiveCustomizationItemID("Trains"));
            Assert.Equal(SoftCurrencyBonusData.CURRENCY_BONUS_ID, retention.GetBonusData().ID);
            Assert.Equal(1800, retention.SecondsToCollect);
            Assert.Equal(1, GameStart.Get<IEconomyStatistics>().RetentionBonusesClaimed);
        }

        [Fact]
        public void WordStartedByItsTimerIsCollectedInOrderPaysItsItemAndSpeedUpSkipsUpToItsLimit()
        {
            var economy = Start();
            var letters = GameStart.Get<ILetterQuestModel>();
            string word = letters.WordData.CurrentWord;
            Assert.True(letters.WordData.IsWordActive);

            letters.CollectLetter(word[1] == word[0] ? '#' : word[1]);
            letters.CollectLetter(word[0]);
            Assert.Equal(word.Substring(0, 1), letters.WordData.CollectedString);
            letters.ClaimWord();
            Assert.True(letters.WordData.IsWordActive);

            foreach (char c in word.Substring(1))
            {
                letters.CollectLetter(c);
            }
            letters.ClaimWord();
            Assert.False(letters.WordData.IsWordActive);
            Assert.Equal("6", economy.GetActiveCustomizationItemID("Trains"));
            Assert.Equal(SoftCurrencyBonusData.CURRENCY_BONUS_ID, GameStart.Get<ILettersBonusModel>().GetBonusData().ID);
            Assert.InRange(letters.WordData.TimeUntil, 3598, 3600);

            for (int i = 0; i < 3; i++)
            {
                letters.WordData.SkipWordTime();
            }
            Assert.InRange(letters.WordData.TimeUntil, 1798, 1800);
        }

        [Fact]
        public void ChallengeStartsOnlyWhenEnabledAndKnownAndHoldsLettersBack()
        {
            GameStart.ToMenu();
            var challenges = GameStart.Get<IChallengesModel>();
            var config = GameStart.Get<IConfigService>().GetConfig<ChallengesConfig>();
            config.ApplyJson("{\"isEnabled\":false}");
            challenges.Init();
            challenges.Start("long_run");
            Assert.False(challenges.IsChallengeActive);

            config.ApplyJson("{\"isEnabled\":true}");
            challenges.Init();
            challenges.Start("unknown");
            Assert.False(challenges.IsChallengeActive);
            challenges.Start("long_run");
            Assert.False(GameStart.Get<ILetterQuestModel>().TryGetLetter(out _, true));
        }
    }
}
