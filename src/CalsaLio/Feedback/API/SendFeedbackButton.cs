/*
 * Send button type, distinct so that feedback mediators can bind to it.
 */
using CalsaLio.Strange;

namespace CalsaLio.Feedback.API
{
	public class SendFeedbackButton : HButton
	{
	}
}
