/*
 * Binds the two feedback window buttons to their mediators. The send button gets its own send
 * mediator plus the shared close, sound and analytics mediators. One tap therefore sends feedback,
 * closes the window, plays a sound and logs an event.
 */
using CalsaLio.Feedback.API;
using CalsaLio.Feedback.Implementation;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Windows;

namespace CalsaLio.Feedback.ContextBinding
{
	public class BindFeedbackWindowCommand : HBindCommand
	{
		public override void Execute()
		{
			mediationBinder.BindView<SendFeedbackButton>()
				.ToMediator<SendFeedbackButtonMediator>()
				.ToMediator<CloseWindowButtonMediator>()
				.ToMediator<HButtonSoundMediator>()
				.ToMediator<SendFeedbackButtonAnalyticsMediator>();
			
			mediationBinder.BindView<CloseFeedbackWindowButton>()
				.ToMediator<CloseWindowButtonMediator>()
				.ToMediator<HButtonSoundMediator>()
				.ToMediator<CloseFeedbackWindowAnalyticsMediator>();
		}
	}
}
