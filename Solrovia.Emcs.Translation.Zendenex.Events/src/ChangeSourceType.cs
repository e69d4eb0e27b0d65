namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// The change source type
    /// </summary>
    public enum ChangeSourceType
    {
        /// <summary>
        /// The GMS application
        /// </summary>
        GmsApplication,
        
        /// <summary>
        /// The keypad
        /// </summary>
        Keypad,
        
        /// <summary>
        /// The remote panel
        /// </summary>
        RemotePanel,
        
        /// <summary>
        /// The TFTP
        /// </summary>
        Tftp,

        /// <summary>
        /// The EMCS
        /// </summary>
        Emcs,

        // Names the Zendenex translators (077) use.
        Manual = 5,
        UplinkManager = 6,
    }
}
