/*
 * Builds a given Window subtype; because T is contravariant, a constructor for a base window type
 * also fits its subtypes.
 */
namespace CalsaLio.Windows.Factory
{
    public interface IWindowConstructor <in T> where T : Window
    {
        void Construct(T window);
    }
}
