using CalsaLio.Strange;

namespace CalsaLio.Challenges.API.Signals
{
    /// <summary>
    /// A challenge run starts; carries its id.
    /// </summary>
    public class OnChallengeStartedSignal : HSignal<string>
    {
    }

    /// <summary>
    /// The player left a running challenge; carries its id.
    /// </summary>
    public class OnChallengeCanceledSignal : HSignal<string>
    {
    }

    /// <summary>
    /// The game reports the running challenge as completed.
    /// </summary>
    public class ChallengeCompleteSignal : HSignal
    {
    }

    /// <summary>
    /// The game reports the running challenge as failed; carries an optional message.
    /// </summary>
    public class ChallengeFailSignal : HSignal<string>
    {
    }

    public class ChallengeCompleteOkClickSignal : HSignal
    {
    }

    public class ChallengeFailOkClickSignal : HSignal
    {
    }

    /// <summary>
    /// Asks for the pause popup of the running challenge; carries its id.
    /// </summary>
    public class ShowChallengePausePopupSignal : HSignal<string>
    {
    }
}
