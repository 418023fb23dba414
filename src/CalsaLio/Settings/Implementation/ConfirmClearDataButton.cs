/*
 * Button type whose mediator dispatches the clear-data signal when clicked.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings.Implementation
{
    public class ConfirmClearDataButton : HButton
    {
        
    }
}
