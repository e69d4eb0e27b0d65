namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// Implicit values 0 to 3. Order matters.
    /// </summary>
    public enum ReaderState
    {
        Restored,
        Accessed,
        Unlocked,
        Locked,

        // Names the Zendenex translators (077) use.
        Secure = 4,
        Unsecure = 5,
    }
}
