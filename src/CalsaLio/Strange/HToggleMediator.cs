/*
 * Links a mediator to its HToggle view: the subclass's OnClick receives each toggle value between
 * OnRegister and OnRemove, and Setup pushes a value to the view.
 */
namespace CalsaLio.Strange
{
    /// <summary>
    /// Mediator view for toggle
    /// </summary>
    public abstract class HToggleMediator<T> : HMediator<T> where T : HToggle
    {
        protected abstract void OnClick(bool value);

        public override void OnRegister()
        {
            View.OnClick += OnClick;
        }

        public override void OnRemove()
        {
            View.OnClick -= OnClick;
        }

        protected void Setup(bool value)
        {
            View.Setup(value);
        }
    }
}
