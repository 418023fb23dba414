/*
 * Distinct button type so the binder can attach the up-vote mediators.
 */
using CalsaLio.Strange;

namespace CalsaLio.Rate.API
{
    public class UpVoteButton : HButton { }
}
