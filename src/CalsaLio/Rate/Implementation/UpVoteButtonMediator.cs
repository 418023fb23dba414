/*
 * On click, marks the game as rated before opening the store page, so the rate window is not
 * offered again even when no link can be built.
 */
using CalsaLio.Rate.API;
using CalsaLio.Strange;

namespace CalsaLio.Rate.Implementation
{
    public class UpVoteButtonMediator : HButtonMediator<UpVoteButton>
    {
        [Inject] private IRaterModel raterModel;
	
        protected override void OnClick()
        {
            raterModel.IsRated = true;
            raterModel.OpenRatingPage();
        }
    }
}
