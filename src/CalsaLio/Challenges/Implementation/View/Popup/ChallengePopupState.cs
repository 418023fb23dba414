/*
 * The four situations a challenge popup can be shown for.
 */
namespace CalsaLio.Challenges.Implementation.View.Popup
{
    public enum ChallengePopupState
    {
        Start,
        Fail,
        Pause,
        Complete
    }
}
