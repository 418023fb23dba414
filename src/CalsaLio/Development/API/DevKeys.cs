/*
 * Keys for development values; SoftCurrencyValue is the only member.
 */
namespace CalsaLio.Development.API
{
    public enum DevKeys
    {
        SoftCurrencyValue
    }
}
