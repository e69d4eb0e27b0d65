namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0. Values are implicit, so append new actions at the end.
    /// </summary>
    public enum ReaderActionCategory
    {
        None,
        Unlock,
        Restore,
        Buzzer,
        GreenLed,
        RedLed,
        Passback,
        SystemId,
        TimeZone,
        PinOverride,
        ExtendAccess
    }
}
