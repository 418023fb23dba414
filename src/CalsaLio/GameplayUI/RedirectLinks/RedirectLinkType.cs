/*
 * Redirect link targets; Undefined has the value zero, so it is the default.
 */
namespace CalsaLio.GameplayUI.RedirectLinks
{
    public enum RedirectLinkType
    {
        Undefined,
        FacebookFenroVioGames,
        MoreFenroVioGames
    }
}
