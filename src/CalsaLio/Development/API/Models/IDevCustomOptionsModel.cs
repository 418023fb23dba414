namespace CalsaLio.Development.API.Models
{
    /// <summary>
    /// Attaches and detaches option objects on the development panel.
    /// </summary>
    public interface IDevCustomOptionsModel
    {
        /// <summary>
        /// Adds the options to the development panel
        /// </summary>
        /// <param name="container">should be an array or one instance of the class with [OptionsAttribute] fields</param>
        void AddOptionsContainer(object container);
        
        /// <summary>
        /// Pass the same object that was added.
        /// </summary>
        void RemoveOptionsContainer(object container);
    }
}
