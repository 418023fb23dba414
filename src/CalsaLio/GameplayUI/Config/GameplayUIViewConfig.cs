/*
 * Config asset holding the colors of gameplay UI elements, keyed by color type. The serialized
 * array is turned into a lookup dictionary on first use, and TryGetColor reads from that
 * dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Utils;
using CalsaLio.Utils.Attributes;
using UnityEngine;

namespace CalsaLio.GameplayUI.Config
{
    [CreateAssetMenu(menuName = "CalsaLio/UI/GameplayUIViewConfig", fileName = "GameplayUIViewConfig.asset")]
    public class GameplayUIViewConfig : AbstractConfig
    {
        private static readonly Color defaultColor = ColorsPresets.DorraniaRed;

        /// <summary>
        /// New assets start with these five entries, all set to the same default color.
        /// </summary>
        [ArrayElementTitle("type")] [SerializeField]
        private GameplayUIColorData[] colors =
        {
            new GameplayUIColorData(GameplayUIColorType.MainColor,       defaultColor),
            new GameplayUIColorData(GameplayUIColorType.ResumeButton,    defaultColor),
            new GameplayUIColorData(GameplayUIColorType.ContinueBackground,    defaultColor),
            new GameplayUIColorData(GameplayUIColorType.ContinueOutline, defaultColor),
            new GameplayUIColorData(GameplayUIColorType.TopBar,          defaultColor),
        };

        private Dictionary<GameplayUIColorType, Color> colorsDictionary;

        /// <summary>
        /// Built once and cached, so edits to colors after the first lookup are not picked up, and
        /// a type listed twice makes ToDictionary throw.
        /// </summary>
        private Dictionary<GameplayUIColorType, Color> ColorsDictionary =>
            colorsDictionary ?? (colorsDictionary =
                colors.ToDictionary(q => q.type, q => q.color));

        public bool TryGetColor(GameplayUIColorType type, out Color color)
        {
            color = Color.clear;
            if (ColorsDictionary.ContainsKey(type))
            {
                color = ColorsDictionary[type];
                return true;
            }

            return false;
        }
    }
}
