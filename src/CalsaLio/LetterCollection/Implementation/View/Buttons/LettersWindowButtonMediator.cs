/*
 * Base for buttons in the letters window: each subclass decides its visibility in TryShow, which
 * runs on Start and whenever a new word becomes available, and the listener is removed in
 * OnRemove.
 */
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.LetterCollection.Implementation.Signals;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.View.Buttons
{
    public abstract class LettersWindowButtonMediator<T> : HButtonMediator<T> where T : HButton
    {
        [Inject] protected OnNextWordAvailableSignal onNextWordAvailable;

        public override void OnRegister()
        {
            base.OnRegister();
            onNextWordAvailable.AddListener(TryShow);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            onNextWordAvailable.RemoveListener(TryShow);
        }

        protected abstract void TryShow();

        protected virtual void Start()
        {
            TryShow();
        }
    }
}
