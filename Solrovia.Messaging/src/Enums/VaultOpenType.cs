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

        /// <summary>
        /// Opened for a time (the programmed mode), as the controller protocol names it.
        /// </summary>
        Temporary = ProgrammedMode,

        /// <summary>
        /// Opened for good, as the controller protocol names it.
        /// </summary>
        Permanent = ImmediateOpenPermanentAccess,

        /// <summary>
        /// Normal open.
        /// </summary>
        Normal = 2,

        /// <summary>
        /// Open for maintenance.
        /// </summary>
        Maintenance = 3,

        /// <summary>
        /// Open that needs a second user's cooperation.
        /// </summary>
        OpenCooperation = 4,
    }
}
