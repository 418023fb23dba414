/*
 * Config entry for one item: its id and its soft currency price.
 */
using System;

namespace CalsaLio.Economy.Customization
{
    [Serializable]
    public class CustomizationItemData
    {
        public string id;
        public int price;
    }
}
