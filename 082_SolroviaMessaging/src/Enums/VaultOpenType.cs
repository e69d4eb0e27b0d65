namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Vault open type
    /// </summary>
    public enum VaultOpenType
    {
        /// <summary>
        /// Time based open
        /// </summary>
        ProgrammedMode = 0,

        /// <summary>
        /// Immediate, permanent access, true open item
        /// </summary>
        ImmediateOpenPermanentAccess = 1,
    }
}
