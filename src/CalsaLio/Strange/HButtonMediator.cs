using JetBrains.Annotations;
using strange.extensions.mediation.impl;

namespace CalsaLio.Strange
{
    /// <summary>
    /// Template-Related code for all HButton Views
    /// </summary>
    public abstract class HButtonMediator<T> : HMediator<T> where T : HButton
    {
        /// <summary>
        /// this method is declared to declare all the data for the Actions to the CLicks
        /// </summary>
        protected abstract void OnClick();

        /// <summary>
        /// This method add the OnClick Actions to the HButtons OnClick Unity Action
        /// </summary>
        public override void OnRegister()
        {
            // Every OnRegister must be matched by OnRemove, or the mediator keeps receiving clicks
            // after removal.
            View.OnClick += OnClick;
        }

        /// <summary>
        /// This methods removes the OnClick Actions to the HButtons OnClick Unity Action
        /// </summary>
        public override void OnRemove()
        {
            View.OnClick -= OnClick;
        }

        /// <summary>
        /// This method calls the HButtons Show method
        /// </summary>
        protected virtual void Show()
        {
            // Uses the default delay of 0 with animation on.
            View.Show();
        }

        /// <summary>
        /// This method calls the HButtons Hide method
        /// </summary>
        protected virtual void Hide()
        {
            View.Hide();
        }
    }
}
