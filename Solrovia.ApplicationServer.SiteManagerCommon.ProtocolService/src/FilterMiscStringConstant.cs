/*
 * Names the columns of a filter table as string constants, so code that builds or reads filter
 * rows uses one spelling for the property, operator, value and display columns.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    /// <summary>
    /// A set of string constants used by the <see cref="Filter"/>.
    /// </summary>
    public static class FilterMiscStringConstant
    {
        public const string FilterColumnNameProperty = "Property";

        public const string FilterColumnNameCompareOperator = "Operator";

        public const string FilterColumnNameValue = "Value";

        public const string FilterColumnNameDisplayedPropertyName = "DisplayedPropertyName";

        public const string FilterColumnNamePropertyDataType = "PropertyDataType";

        public const string FilterColumnNameCompareOperatorCode = "CompareOperatorCode";

        /// <summary>
        /// Has the same value as FilterColumnNameCompareOperator, so both constants address one
        /// "Operator" column.
        /// </summary>
        public const string FilterColumnNameOperator = "Operator";

        public const string FilterColumnNameDisplayedOperatorString = "DisplayedOperatorString";
    }
}
