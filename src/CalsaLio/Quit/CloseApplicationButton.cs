/*
 * Button view type whose bound mediator quits the application on click.
 */
using CalsaLio.Strange;

namespace CalsaLio.Quit
{
    public class CloseApplicationButton : HButton
    {
        
    }
}
