namespace SRDebugger.Services
{
    /// <summary>
    /// Console docked on the game screen.
    /// </summary>
    public interface IDockConsoleService
    {
        /// <summary>
        /// Are the console commands enabled.
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Is the console expanded to full size.
        /// </summary>
        bool IsExpanded { get; set; }

        /// <summary>
        /// Gets or sets the alignment for the console.
        /// </summary>
        ConsoleAlignment Alignment { get; set; }
    }
}
