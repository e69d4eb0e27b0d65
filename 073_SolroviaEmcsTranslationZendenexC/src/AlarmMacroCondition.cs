namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Joins one macro term to the next; None (0) is the zero value a new field starts with.
    /// </summary>
    public enum AlarmMacroCondition
    {
        None = 0x00,
        And = 0x01,
        Or = 0x02,
        Then = 0x03,
    }
}
