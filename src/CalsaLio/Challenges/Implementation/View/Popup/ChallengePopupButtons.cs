/*
 * Defines the popup's button types, which differ only in class: ChallengePopupButtonMediator
 * decides what a click does from the type alone. Each button carries the id of the challenge it
 * acts on.
 */
using CalsaLio.Strange;

namespace CalsaLio.Challenges.Implementation.View.Popup
{
    /// <summary>
    /// Button of the challenge popup; the popup gives it its challenge id.
    /// </summary>
    public abstract class ChallengePopupButtonBase : HButton
    {
        /// <summary>
        /// Null until set; a start or retry click would then pass null to Start, which finds no
        /// such challenge and does nothing.
        /// </summary>
        public string ChallengeId { get; set; }
    }
}

namespace CalsaLio.Challenges.Implementation.View.Popup.Start
{
    public class ChallengeStartButton : ChallengePopupButtonBase
    {
    }
}

namespace CalsaLio.Challenges.Implementation.View.Popup.Pause
{
    public class ChallengePauseCancelButton : ChallengePopupButtonBase
    {
    }

    public class ChallengePauseRetryButton : ChallengePopupButtonBase
    {
    }
}

namespace CalsaLio.Challenges.Implementation.View.Popup.Fail
{
    public class ChallengeFailOkButton : ChallengePopupButtonBase
    {
    }

    public class ChallengeFailRetryButton : ChallengePopupButtonBase
    {
    }
}

namespace CalsaLio.Challenges.Implementation.View.Popup.Complete
{
    public class ChallengeCompleteOkButton : ChallengePopupButtonBase
    {
    }
}
