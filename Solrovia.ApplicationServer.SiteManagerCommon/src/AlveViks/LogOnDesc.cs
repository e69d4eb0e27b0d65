/*
 * Paired state labels for log-on reporting; None is 0, the implicit members run to UnsetSet at 10,
 * and the explicit block starts at 11.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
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
        UnsetSet,
        // Names the translation configuration (066) uses.
        ArmDisarm = 11,
        CloseOpen = 12,
        EnableDisable = 13,
        NightDay = 14,
        On_Off = 15,
        Set_Unset = 16,
        Start_Stop = 17,
        Test_Operate = 18,
        Lock_Unlock = 19,
        /// <summary>
        /// Open_Close aliases OpenClose (7), so no member has the value 20, and ToString on 7 may
        /// print either name.
        /// </summary>
        Open_Close = OpenClose,
        Stop_Start = 21,
    }
}
