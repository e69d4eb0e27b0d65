namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// Implicit values 0 to 3. Order matters.
    /// </summary>
    public enum DoorStrikeState
    {
        Secure,
        Active,
        Spare,
        Trouble,

        // Names the Zendenex translators (077) use.
        Locked = 4,
        Unlocked = 5,
    }
}
