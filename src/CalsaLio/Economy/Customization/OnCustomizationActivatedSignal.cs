/*
 * Signal carrying the CustomizationID of an item that became active.
 */
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Customization
{
    public class OnCustomizationActivatedSignal : HSignal<CustomizationID> { }
}
