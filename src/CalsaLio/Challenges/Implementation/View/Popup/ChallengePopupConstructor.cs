/*
 * Holds a popup's state, challenge id and message, and passes them to ChallengePopup.Init in
 * Construct. Show creates the popup through the window factory with such a constructor and shows
 * it at once.
 */
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.View.Popup
{
    /// <summary>
    /// Sets a ChallengePopup's state, challenge and text.
    /// </summary>
    public class ChallengePopupConstructor : IWindowConstructor<ChallengePopup>
    {
        private readonly ChallengePopupState state;
        private readonly string challengeId;
        private readonly string message;

        public ChallengePopupConstructor(ChallengePopupState state, string challengeId, string message)
        {
            this.state = state;
            this.challengeId = challengeId;
            this.message = message;
        }

        public void Construct(ChallengePopup window)
        {
            window.Init(state, challengeId, message);
        }

        /// <summary>
        /// The message defaults to null: the start popup passes the description, the fail popup
        /// passes the failure text, and the others pass nothing.
        /// </summary>
        public static void Show(WindowFactory windowFactory, ChallengePopupState state, string challengeId, string message = null)
        {
            windowFactory.CreateWindow<ChallengePopup, ChallengePopupConstructor>(
                new ChallengePopupConstructor(state, challengeId, message)).Show();
        }
    }
}
