namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// Values are implicit, from 0 to 3, so inserting a member renumbers every member after it.
    /// </summary>
    public enum OutputTriggerType 
    {
        General,
        Alarm,
        CardReader,
        Unused,

        // Names the Zendenex translators (077) use.
        Unknown = 4,
    }
}
