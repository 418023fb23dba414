/*
 * Registers both score signals and ScoreModel as cross-context singletons, so every context shares
 * one score model and its change signals.
 */
using CalsaLio.Strange;

namespace CalsaLio.Score
{
    public class BindScoreCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<OnCurrentScoreChangeSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnBestScoreChangeSignal>().ToSingleton().CrossContext();
            
            injectionBinder.Bind<IScoreModel>().To<ScoreModel>().ToSingleton().CrossContext();
        }
    }
}
