/*
 * On a down vote, marks the rater model as rated and immediately shows a newly created feedback
 * window, using a show delay of zero.
 */
using CalsaLio.Feedback.API;
using CalsaLio.Rate.API;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;


namespace CalsaLio.Rate.Implementation
{
    public class DownVoteButtonMediator : HButtonMediator<DownVoteButton>
    {
        [Inject] private WindowFactory windowFactory;
        [Inject] private IRaterModel raterModel;

        protected override void OnClick()
        {
            raterModel.IsRated = true;
            windowFactory.CreateWindow<FeedbackWindow>().Show(0f);
        }

    }
}
