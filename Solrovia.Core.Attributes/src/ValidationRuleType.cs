namespace Solrovia.Core.Attributes
{
   /// <summary> Various rule types.</summary>
    public enum ValidationRuleType
    {
        /// <summary> None</summary>
        None,

        /// <summary> IntegerRange</summary>
        IntegerRange,

        /// <summary> Regex</summary>
        Regex,

        /// <summary> IPAddress</summary>
        IPAddress,

        /// <summary> ForeignKey</summary>
        ForeignKey,

        /// <summary> StringLength</summary>
        StringLength,

        /// <summary> Time Span </summary>
        TimeSpan,
    }
}
