/*
 * Registers ChallengesButton views with two mediators: ChallengesButtonMediator, which opens the
 * challenges window on click, and HButtonSoundMediator.
 */
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Challenges.ContextBinding
{
    /// <summary>
    /// Binds the gameplay UI's challenges button.
    /// </summary>
    public class BindChallengesUICommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<ChallengesButton>().ToMediator<ChallengesButtonMediator>().ToMediator<HButtonSoundMediator>();
        }
    }
}
