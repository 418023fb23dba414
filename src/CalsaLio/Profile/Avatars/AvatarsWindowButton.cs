/*
 * Marker button view; AvatarsWindowButtonMediator opens the avatar window when it is clicked.
 */
using CalsaLio.Strange;
using strange.extensions.mediation.impl;

namespace CalsaLio.Profile.Avatars
{
    public class AvatarsWindowButton : HButton
    {

    }
}
