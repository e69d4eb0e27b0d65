namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Only three comparisons exist. Strict greater-than and less-than cannot be expressed.
    /// </summary>
    public enum AnalogueInputConditionType
    {
        GreaterOrEqual,
        Equal,
        EqualOrLess
    }
}
