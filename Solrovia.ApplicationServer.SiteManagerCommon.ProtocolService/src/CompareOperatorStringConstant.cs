/*
 * Holds the names of comparison operators as string constants; each value equals its field name,
 * so operator text can be compared against these instead of repeated literals.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    public static class CompareOperatorStringConstant
    {
        public const string EqualTo = "EqualTo";

        public const string LessThan = "LessThan";

        public const string LessThanOrEqual = "LessThanOrEqual";

        public const string GreaterThan = "GreaterThan";

        public const string GreaterThanOrEqual = "GreaterThanOrEqual";

        public const string OneOf = "OneOf";

        public const string Between = "Between";

        public const string And = "And";

        public const string Like = "Like";
    }
}
