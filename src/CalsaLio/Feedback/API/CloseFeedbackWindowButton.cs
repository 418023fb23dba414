/*
 * Close button type for the feedback window, with its own mediator binding.
 */
using CalsaLio.Windows;

namespace CalsaLio.Feedback.API
{
	public class CloseFeedbackWindowButton : CloseWindowButton
	{
	}
}
