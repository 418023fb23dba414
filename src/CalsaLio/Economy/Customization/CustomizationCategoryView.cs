/*
 * Holds the button prefab that is instantiated once per item under this view.
 */
using strange.extensions.mediation.impl;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationCategoryView : View
    {
        public CustomizationItemButton itemButtonPrefab;
    }
}
