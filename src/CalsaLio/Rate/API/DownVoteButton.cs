/*
 * Distinct button type so the binder can attach the down-vote mediators.
 */
using CalsaLio.Strange;

namespace CalsaLio.Rate.API
{
    public class DownVoteButton : HButton { }
}
