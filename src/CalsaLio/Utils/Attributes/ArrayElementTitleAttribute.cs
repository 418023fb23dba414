using UnityEngine;

namespace CalsaLio.Utils.Attributes
{
    /// <summary>
    /// This class is used to create custom array element title.
    /// You should use it for any array or list and provide field name as elementTitleVar.
    /// This field will be used as Title for each array element in inspector.
    /// For example, you may have an array of Item variable, you can do this:
    /// public class Item
    /// {
    ///     [ArrayElementTitle("name")]
    ///     public string name;
    /// }
    /// 
    /// and the array element title name will be named after this item name variable.
    /// If the field has a string value, the title will change to its value.
    /// 
    /// This attribute will work for most iterable types, (arrays, lists, etc.)
    /// https://docs.unity3d.com/ScriptReference/PropertyDrawer.html
    /// </summary>
    public class ArrayElementTitleAttribute : PropertyAttribute
    {
        /// <summary>
        /// Public read-only variable name.
        /// </summary>
        public readonly string varname;

        /// <summary>
        /// Custom array element title.
        /// </summary>
        /// <param name="elementTitleVar">Field name that will be used for title.</param>
        public ArrayElementTitleAttribute(string elementTitleVar)
        {
            // Stores the name of the field whose value titles each element in the inspector; a
            // drawer reads it.
            varname = elementTitleVar;
        }
    }
}
