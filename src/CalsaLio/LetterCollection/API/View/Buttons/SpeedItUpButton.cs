/*
 * Button type that exists so SpeedItUpButtonMediator can be bound to it.
 */
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.View.Buttons
{
    public class SpeedItUpButton : HButton { }
}
