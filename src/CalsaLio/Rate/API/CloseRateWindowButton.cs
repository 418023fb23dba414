/*
 * Distinct button type so the binder can attach the rate window's close mediators.
 */
using CalsaLio.Strange;

namespace CalsaLio.Rate.API
{
    public class CloseRateWindowButton : HButton { }
}
