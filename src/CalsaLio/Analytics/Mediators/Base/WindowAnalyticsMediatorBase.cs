/*
 * Base for window analytics mediators: it subscribes LogCloseEvent to the window's hide event on
 * register and unsubscribes on removal.
 */
using CalsaLio.Strange;
using CalsaLio.Windows;

namespace CalsaLio.Analytics.Mediators.Base
{
	public abstract class WindowAnalyticsMediatorBase<T> : HMediator<T> where T : Window
	{
		#region PUBLIC METHODS

		public override void OnRegister()
		{
			View.OnWindowHide += LogCloseEvent;
		}

		public override void OnRemove()
		{
			// Without this, a removed mediator would keep logging later hides.
			View.OnWindowHide -= LogCloseEvent;
		}

		#endregion

		#region ABSTRACT METHODS

		protected abstract void LogCloseEvent();

		#endregion
	}
}
