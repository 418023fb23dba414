/*
 * Calls Init on the injected challenges model; in ChallengesModel, that call reads the config, and
 * until then the model reports itself disabled.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Challenges.ContextBinding
{
    public class InitChallengesModelCommand : HCommand
    {
        [Inject] private IChallengesModel challengesModel;

        public override void Execute()
        {
            challengesModel.Init();
        }
    }
}
