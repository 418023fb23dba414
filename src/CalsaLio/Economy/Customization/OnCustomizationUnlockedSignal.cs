/*
 * Signal carrying the CustomizationID of an item that was unlocked.
 */
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Customization
{
    public class OnCustomizationUnlockedSignal : HSignal<CustomizationID> { }
}
