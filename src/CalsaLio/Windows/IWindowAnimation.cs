/*
 * Show and hide animations for a window, each returning a float.
 */
namespace CalsaLio.Windows
{
    public interface IWindowAnimation
    {
        float Show();
        
        float Hide();
    }
}
