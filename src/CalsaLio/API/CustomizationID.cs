/*
 * Serializable pair of category and item identifiers naming one customization item, with equality
 * on both strings and a readable text form.
 */
using System;
using Object = UnityEngine.Object;

namespace CalsaLio.API
{
    [Serializable]
    public class CustomizationID
    {
        public string categoryID;
	    public string itemID;

	    public CustomizationID()
	    {
	    }

	    public CustomizationID(string categoryID, string itemID)
	    {
		    this.categoryID = categoryID;
		    this.itemID = itemID;
	    }
	    
	    /// <summary>
	    /// Overloads, not overrides, object.Equals; other must be non-null.
	    /// </summary>
	    public bool Equals(CustomizationID other)
	    {
		    return this.categoryID == other.categoryID && this.itemID == other.itemID;
	    }

	    public override string ToString()
	    {
		    return $"Category: {categoryID}; Item: {itemID}";
	    }
    }
}
