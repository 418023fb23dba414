/*
 * Serializable pair of a gameplay UI color type and its color; GameplayUIViewConfig builds its
 * default entries with the constructor.
 */
using System;
using CalsaLio.Utils.Attributes;
using UnityEngine;

namespace CalsaLio.GameplayUI.Config
{
    [Serializable]
    public class GameplayUIColorData
    {
        public GameplayUIColorType type;
        public Color color;

        public GameplayUIColorData(GameplayUIColorType type, Color color)
        {
            this.type = type;
            this.color = color;
        }
    }
}
