/*
 * Shows and hides a loader; the TryShow overloads take a full-fade flag, a custom hide duration,
 * or both.
 */
namespace CalsaLio.AsyncLoader
{
    public interface IAsyncLoaderModel
    {
        void TryShow(bool fullFade, float customHideDuration);
        void TryShow(bool fullFade = false);
        void TryShow(float customHideDuration);
        
        void TryHide();
    }
}
