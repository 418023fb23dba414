using System.Collections.Generic;

namespace SRDebugger.Services
{
    /// <summary>
    /// System details grouped by category.
    /// </summary>
    public interface ISystemInformationService
    {
        IEnumerable<string> GetCategories();
        /// <summary>
        /// Entries of one category.
        /// </summary>
        IList<InfoEntry> GetInfo(string category);
        /// <summary>
        /// Adds an entry to the specified category.
        /// </summary>
        /// <param name="category">Category name. This should be a short constant string.</param>
        void Add(InfoEntry info, string category = "Default");

        /// <summary>
        /// Category to key to value; private entries are left out unless includePrivate is set.
        /// </summary>
        Dictionary<string, Dictionary<string, object>> CreateReport(bool includePrivate = false);
    }
}
