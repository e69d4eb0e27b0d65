namespace Solrovia.Messaging.Enums
{
    using System;

    /// <summary>
    /// Defines the different types of communications statuses.
    /// </summary>
    [Flags]
    public enum CommunicationsStatusTypeMasks
    {
        /// <summary>
        /// The communications status type is none.
        /// </summary>
        None = 0,

        /// <summary>
        /// The communications status type is connected dialup mask.
        /// </summary>
        ConnectedDialupMask = 1 << 0,

        /// <summary>
        /// The communications status type is active on backup card mask.
        /// </summary>
        ActiveOnBackupCardMask = 1 << 1,

        /// <summary>
        /// The communications status type is reporting cut out mask.
        /// </summary>
        ReportingCutOutMask = 1 << 2,

        /// <summary>
        /// The communications status type is line card failed mask.
        /// </summary>
        LineCardFailedMask = 1 << 3,

        /// <summary>
        /// The communications status type is dialup active mask.
        /// </summary>
        DialupActiveMask = 1 << 4,

        /// <summary>
        /// The communications status type is data line communications failed mask.
        /// </summary>
        DataLineCommunicationsFailedMask = 1 << 5,

        /// <summary>
        /// The communications status type is communications failed mask.
        /// </summary>
        CommunicationsFailedMask = 1 << 6,

        /// <summary>
        /// The communications status type is account activated mask.
        /// </summary>
        AccountActivatedMask = 1 << 7,

        // Names the Zendenex translators (077) use.
        LocalAlarmResendFailureMask = 256,
        LocalCommunicationsFailureMask = 512,
        LocalCommunicationsOkMask = 1024,
        LocalCommunicationsTestMask = 2048,
        NormalMask = 4096,
        RemoteCommunicationsFailureMask = 8192,
        RemoteCommunicationsOkMask = 16384,
        RemoteCommunicationsTestMask = 32768,

        // Names the status cache (048) uses.
        Backup = 65536,
        CommunicationFail = 131072,
        DataCommsFail = 262144,
        Dial = 524288,
        Dialup = 1048576,
        Heartbeat = 2097152,
        RemoteCommunicationFail = 4194304,
        RemoteSiteLogon = 8388608,
        SiteLogon = 16777216,
    }
}
