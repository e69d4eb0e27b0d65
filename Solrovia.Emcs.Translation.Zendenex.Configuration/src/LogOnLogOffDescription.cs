/*
 * Wording pairs shown for log on and log off events, numbered from 0x00 to 21.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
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
        // Names the translation configuration (066) uses.
        EnableDisable = 11,
        ArmDisarm = 12,
        CloseOpen = 13,
        NightDay = 14,
        On_Off = 15,
        Set_Unset = 16,
        Start_Stop = 17,
        Test_Operate = 18,
        /// <summary>
        /// Unlock_Lock and Open_Close alias UnlockLock (9) and OpenClose (5), so values 19 and 20
        /// have no name and Stop_Start sits at 21.
        /// </summary>
        Unlock_Lock = UnlockLock,
        Open_Close = OpenClose,
        Stop_Start = 21,
    }
}
