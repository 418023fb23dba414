/*
 * Opens the rating page and keeps a settable rated flag.
 */
namespace CalsaLio.Rate.API
{
    public interface IRaterModel
    {
        void OpenRatingPage();
        bool IsRated { get; set; }
    }
}
