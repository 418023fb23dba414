/*
 * Signal type that carries SoftCurrencyUpdateData payloads for soft currency updates.
 */
using CalsaLio.Economy.API;
using CalsaLio.Strange;

namespace  CalsaLio.Economy.Currency
{
    public class OnSoftCurrencySignal : HSignal<SoftCurrencyUpdateData> { }
}
