/*
 * Pairs a customization item id with its icon sprite for asset configs.
 */
using System;
using CalsaLio.API;
using UnityEngine;

namespace CalsaLio.Economy
{
    [Serializable]
    public class CustomizationItemAssetsData
    {
        public CustomizationID id;
        public Sprite icon;
    }
}
