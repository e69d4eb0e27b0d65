using System.Data;

namespace Solrovia.Attributes
{
    /// <summary>
    /// An object edited in a property grid. Its type converters and editors report problems
    /// through <see cref="DisplayProvider"/>; the property sorter reads the user defined
    /// properties and the sort order.
    /// </summary>
    public interface IPropertyObject
    {
        /// <summary>Where errors and messages for this object are shown.</summary>
        IDisplayError DisplayProvider { get; set; }

        /// <summary>The user defined properties: one row each, the value in column "Value".</summary>
        DataTable UserDefined { get; }

        /// <summary>True to sort the properties by category and importance.</summary>
        bool SortByImportance { get; }
    }
}
