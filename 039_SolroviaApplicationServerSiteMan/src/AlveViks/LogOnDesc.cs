namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Label pairs for log-on and log-off events. None is 0.
    /// </summary>
    public enum LogOnDesc
    {
        None,
        AccessSecure,
        LogOnOff,
        OffOn,
        EnterExit,
        InOut,
        DisarmArm,
        OpenClose,
        UnlockLock,
        UnsealSeal,
        UnsetSet
    }
}
