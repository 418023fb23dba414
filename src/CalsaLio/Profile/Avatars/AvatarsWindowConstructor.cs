/*
 * Prepares a newly created avatar window by copying in the number of avatar sprites, which sets
 * how many buttons it spawns.
 */
using CalsaLio.Windows.Factory;

namespace CalsaLio.Profile.Avatars
{
    public class AvatarsWindowConstructor : IWindowConstructor<AvatarsWindow>
    {
        [Inject]
        private AvatarsFactory avatarsFactory;

        public void Construct(AvatarsWindow window)
        {
            window.AvatarsCount = avatarsFactory.AvatarsCount;
        }
    }
}
