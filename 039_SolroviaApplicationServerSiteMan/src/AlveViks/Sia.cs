namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Reporting categories, implicit from 0, with Undefined as the default. The suppression keeps
    /// "Untyped".
    /// </summary>
    public enum Sia
    {
        Undefined,
        InternalUsedOnly,
        BurglaryAlarm,
        FireAlarm,
        FireTrouble,
        HoldupAlarm,
        MedicalAlarm,
        OpenClosed,
        PanicAlarm,
        SupervisoryAlarm,
        TamperAlarm,
       [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Untyped")]
        UntypedZoneAlarm,
        DoNotSend
    }
}
