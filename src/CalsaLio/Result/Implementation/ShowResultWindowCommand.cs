/*
 * Bound to the game-end signal in BindResultWindowCommand; creates and shows a result window.
 */
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Result.Implementation
{
    public class ShowResultWindowCommand : HCommand
    {
        [Inject] 
        private WindowFactory windowFactory;

        public override void Execute()
        {
            windowFactory.CreateWindow<ResultWindow>().Show();
        }
    }
}
