namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Selects the word pair shown for log on and log off; NoDescription is 0x0A.
    /// </summary>
    public enum LogOnLogOffDescription
    { 
        LogOnLogOff = 0x00,
        OffOn = 0x01,
        EnterExit = 0x02,
        InOut = 0x03,
        DisarmArm = 0x04,
        OpenClose = 0x05,
        UnsetSet = 0x06,
        UnsealSeal = 0x07,
        AccessSecure = 0x08,
        UnlockLock = 0x09,
        NoDescription = 0x0A,
    }
}
