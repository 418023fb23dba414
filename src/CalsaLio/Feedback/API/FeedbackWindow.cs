/*
 * Feedback window type; it adds nothing to Window beyond being a distinct type.
 */
using CalsaLio.Windows;

namespace CalsaLio.Feedback.API
{
	public class FeedbackWindow : Window
	{
	}
}
