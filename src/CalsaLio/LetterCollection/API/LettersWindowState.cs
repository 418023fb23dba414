/*
 * The two views of the letters window: letters or timer.
 */
namespace CalsaLio.LetterCollection.API
{
    public enum LettersWindowState
    {
        Letters,
        Timer
    }
}
