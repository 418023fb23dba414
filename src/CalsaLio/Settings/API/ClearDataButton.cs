/*
 * Button type whose mediator opens the clear-data window when clicked.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings.API
{
    public class ClearDataButton : HButton
    {
        
    }
}
