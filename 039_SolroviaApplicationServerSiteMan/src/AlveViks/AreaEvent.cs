using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Serializable. Member values are implicit from 0, so serialized numbers depend on order. Add
    /// new events only at the end.
    /// </summary>
    [Serializable]
    public enum AreaEvent
    {
        EntryDelay,

        ExitDelay,

        AntiFalse,

        ExitWarning,

        Lockout,

        Ambush,

        DeviceTampers,

        SystemReset,

        CommunicationsFail,

        FailToSet,

        AnyAlarms,

        Trouble,

        Warning,

        PrimaryEntryDelay
    }
}
