namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// The man number type
    /// </summary>
    public enum ManNumberType
    {
        /// <summary>
        /// The normal
        /// </summary>
        Normal = 0x00,
        
        /// <summary>
        /// The rtu local operation
        /// </summary>
        RtuLocalOperation = 0xFC,
        
        /// <summary>
        /// The rtu software
        /// </summary>
        RtuSoftware = 0xFD,
        
        /// <summary>
        /// The undefined man number
        /// </summary>
        UndefinedManNumber = 0xFE,
        
        /// <summary>
        /// The remote operation
        /// </summary>
        RemoteOperation = 0xFF,

        // Names the Zendenex translators (077) use.
        AnonymousUserNumber = 1,
        DeviceNumber = 2,
        InvalidUserNumber = 3,
        SystemNumber = 4,
        UnknownUserNumber = 5,
    }
}
