/*
 * Signal carrying the CustomizationID of an item whose unlock attempt failed.
 */
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Customization
{
    public class OnCustomizationUnlockFailedSignal : HSignal<CustomizationID> { }
}
