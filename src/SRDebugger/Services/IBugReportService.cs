/*
 * Bug report sender: it takes a report, a completion callback carrying success and an error
 * message, and an optional progress callback.
 */
namespace SRDebugger.Services
{
    public delegate void BugReportCompleteCallback(bool didSucceed, string errorMessage);
    public delegate void BugReportProgressCallback(float progress);

    public interface IBugReportService
    {
        void SendBugReport(BugReport report, BugReportCompleteCallback completeHandler, BugReportProgressCallback progressCallback = null);
    }
}
