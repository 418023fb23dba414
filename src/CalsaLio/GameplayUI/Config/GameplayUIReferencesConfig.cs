/*
 * Config asset mapping gameplay UI sprite types to sprites, searched linearly on each request.
 */
using System.Linq;
using CalsaLio.Economy.Customization;
using CalsaLio.Utils.Attributes;
using UnityEngine;

namespace CalsaLio.GameplayUI.Config
{
    [CreateAssetMenu(menuName = "CalsaLio/UI/GameplayUIReferencesConfig", fileName = "GameplayUIReferencesConfig.asset")]
    public class GameplayUIReferencesConfig : CalsaLio.Config.AbstractConfig
    {
        [SerializeField] private GameplayUISpriteData[] sprites;

        public Sprite GetSpriteByType(GameplayUISpriteType type)
        {
            // silently fail with null sprite
            var foundEntry = sprites.FirstOrDefault(x => x.type == type);
            // FirstOrDefault returns the first entry with a matching type, so later duplicates are
            // never returned.
            if (foundEntry != null)
            {
                return foundEntry.sprite;
            }
            return null;
        }
    }
}
