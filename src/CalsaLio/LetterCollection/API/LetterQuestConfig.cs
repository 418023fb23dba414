/*
 * Asset created from the editor menu that holds the letter quest settings. It holds an on/off
 * switch, letter and word timing structs, soft currency and item bonus data, and the gameplay
 * widget display time, all exposed read-only.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Config;
using UnityEngine;
using System.Collections.Generic;

namespace CalsaLio.LetterCollection.API
{
    [CreateAssetMenu(fileName = "LetterQuestConfig", menuName = "CalsaLio/LetterQuest/LetterQuestConfig")]
    public class LetterQuestConfig : AbstractConfig
    {
        [Header("Logic"), SerializeField]
        private bool isEnabled;
        [SerializeField]
        private LettersInfo lettersInfo;
        [SerializeField]
        private WordInfo wordInfo;

        [Header("Rewards"), SerializeField]
        private SoftCurrencyBonusData softCurrencyBonus;
        [SerializeField]
        private List<ItemBonusData> itemsBonuses;
        /// <summary>
        /// Stored as an int but exposed as a float, so only whole values can be set in the
        /// inspector.
        /// </summary>
        [SerializeField]
        private int gameplayWidgetShowTime = 2;

        public bool IsEnabled => isEnabled;
        public LettersInfo LettersInfo => lettersInfo;
        public WordInfo WordInfo => wordInfo;
        public float GameplayWidgetShowTime => gameplayWidgetShowTime;
        public SoftCurrencyBonusData SoftCurrencyBonus => softCurrencyBonus;
        /// <summary>
        /// Returns the serialized list itself, so callers that change it change the config's data.
        /// </summary>
        public List<ItemBonusData> ItemsBonuses => itemsBonuses;
    }
}
