/*
 * Button type that exists so FreeLetterButtonMediator can be bound to it.
 */
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.View.Buttons
{
    public class FreeLetterButton : HButton
    {
    }
}
