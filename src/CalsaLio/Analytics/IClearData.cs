/*
 * Contract for any component that can erase its stored data on request.
 */
namespace CalsaLio.Analytics
{
    public interface IClearData
    {
        void ClearData();
    }
}
