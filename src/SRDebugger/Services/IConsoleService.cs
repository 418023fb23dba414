/*
 * Handler signature for console updates, which receives the updated IConsoleService.
 */
namespace SRDebugger.Services
{
    public delegate void ConsoleUpdatedEventHandler(IConsoleService console);
}
