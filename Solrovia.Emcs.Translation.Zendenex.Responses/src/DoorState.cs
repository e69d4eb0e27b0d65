namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// Implicit values 0 to 3. Order matters.
    /// </summary>
    public enum DoorState
    {
        ContactSecure,
        Ajar,
        Forced,
        Trouble,

        // Names the Zendenex translators (077) use.
        Closed = 4,
        Open = 5,
    }
}
