/*
 * Signal type whose dispatch carries a single int.
 */
using CalsaLio.Strange;

namespace CalsaLio.Profile.Avatars
{
    public class AvatarChangedSignal : HSignal<int> { }
}
