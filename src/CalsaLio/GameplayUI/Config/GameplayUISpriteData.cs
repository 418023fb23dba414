/*
 * Serializable entry pairing a sprite type with its sprite for GameplayUIReferencesConfig.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.GameplayUI.Config
{
    [System.Serializable]
    public class GameplayUISpriteData
    {
        public GameplayUISpriteType type;
        public Sprite sprite;
    }
}
