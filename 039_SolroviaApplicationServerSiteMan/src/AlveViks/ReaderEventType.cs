namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Implicit from 0, with AccessDenied as 0. Reordering changes stored event numbers.
    /// </summary>
    public enum ReaderEventType
    {
        AccessDenied,
        AccessDeniedCardBlocked,
        AccessDeniedCardExpired,
        AccessDeniedInvalidDualEntry,
        AccessDeniedInvalidPin,
        AccessDeniedInOutError,
        AccessDeniedTripleSwipe,
        CardTraced,
        PassbackError,
        ValidEntry,
        ValidEntryGuardTour,
        ValidEntryUnderDuress,
        ValidSystemIdCard,
        Accessed,
        Ajar,
        ContactAlarm,
        ExtendedStrikeEnabled,
        Forced,
        Interlocked,
        StrikeAlarm,
        Unlocked,
        ButtonActivated,
        DoorContactTamper
    }
}
