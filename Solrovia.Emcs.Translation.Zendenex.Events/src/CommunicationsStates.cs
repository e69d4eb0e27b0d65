namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// The communications states
    /// </summary>
    [System.Flags]
    public enum CommunicationsStates
    {
        /// <summary>
        /// The connected dialup mask
        /// </summary>
        ConnectedDialupMask = 0x01,

        /// <summary>
        /// The active on backup card mask
        /// </summary>
        ActiveOnBackupCardMask = 0x02,
        
        /// <summary>
        /// The reporting cut out mask
        /// </summary>
        ReportingCutOutMask = 0x04,
        
        /// <summary>
        /// The line card failed mask
        /// </summary>
        LineCardFailedMask = 0x08,
        
        /// <summary>
        /// The dialup active mask
        /// </summary>
        DialupActiveMask = 0x10,
        
        /// <summary>
        /// The data line communications failed mask
        /// </summary>
        DataLineCommunicationsFailedMask = 0x20,
        
        /// <summary>
        /// The communications failed mask
        /// </summary>
        CommunicationsFailedMask = 0x40,
        
        /// <summary>
        /// The account activated mask
        /// </summary>
        AccountActivatedMask = 0x80,

        // Names the Zendenex translators (077) use.
        Normal = 0,
        ExistingAlarmCommsResend = 256,
        LocalCommsFailure = 512,
        LocalCommsOK = 1024,
        LocalCommsTest = 2048,
        RemoteCommsFailure = 4096,
        RemoteCommsOK = 8192,
        RemoteCommsTest = 16384,
    }
}
