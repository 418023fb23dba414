/*
 * Signal carrying a nickname string, which ProfileModel dispatches after it saves a nickname.
 */
using CalsaLio.Strange;

namespace CalsaLio.Profile.Nicknames
{
    public class NicknameChangedSignal : HSignal<string>
    {
    }
}
