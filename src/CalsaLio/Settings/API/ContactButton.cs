/*
 * UrlButton type for the contact button; the settings binding adds only a sound mediator.
 */
using CalsaLio.Utils.UI;

namespace CalsaLio.Settings.API
{
    public class ContactButton : UrlButton
    {
    }
}
