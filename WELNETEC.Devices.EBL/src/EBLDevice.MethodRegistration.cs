/*
 * Fills the device's method table from one private routine. Each EBL command listed here goes to
 * the inherited RegisterMethod call with its resource display text, behaviour flags, two string
 * arguments, an icon and a trailing number. Two commands also get a parameter description, added
 * directly after their own registration.
 */
namespace WELNETEC.Devices.EBL
{
    using Solrovia.Unison.Abstractions;
    using Solrovia.Unison.Abstractions.Enums;
    using WELNETEC.DataAccessLayer;
    using WELNETEC.Support;
    using BRARINIA.ZENRELIA.Data.Units;
    using BRARINIA.ZENRELIA.IO.EBLClient;    

    public partial class EBLDevice : BaseDevice<EBLNodeType, EBLEvent, EBLMethod, EBLIcon>
    {
        /// <summary>
        /// Where commands come as on/off or enable/disable couples, both halves get the same string
        /// code and trailing number. They differ only in enum value, text and icon, so a change to
        /// one half's code or number should be made in the other as well.
        /// </summary>
        private void SetupMethods()
        {
            // The interlocking output pair and the plain output pair are told apart by code ("01"
            // versus "02") and by trailing number (1 versus 2).
            RegisterMethod(EBLMethod.ActivateInterlockingOutput, WELNETEC.Devices.EBL.Properties.Resources.M_ActivateInterlockingOutput, MethodFlags.None, "01", "", EBLIcon.MethodOn, 1);
            RegisterMethod(EBLMethod.InactivateInterlockingOutput, WELNETEC.Devices.EBL.Properties.Resources.M_InactivateInterlockingOutput, MethodFlags.None, "01", "", EBLIcon.MethodOff, 1);
            RegisterMethod(EBLMethod.ActivateOutput, WELNETEC.Devices.EBL.Properties.Resources.M_ActivateOutput, MethodFlags.None, "02", "", EBLIcon.MethodOn, 2);
            RegisterMethod(EBLMethod.InactivateOutput, WELNETEC.Devices.EBL.Properties.Resources.M_InactivateOutput, MethodFlags.None, "02", "", EBLIcon.MethodOff, 2);

            // Test mode on and off use the same general icon, so only the display text separates
            // them.
            RegisterMethod(EBLMethod.ActivateTestMode, WELNETEC.Devices.EBL.Properties.Resources.M_ActivateTestMode, MethodFlags.None, "10", "", EBLIcon.MethodGeneral, 3);
            RegisterMethod(EBLMethod.InactivateTestMode, WELNETEC.Devices.EBL.Properties.Resources.M_InactivateTestMode, MethodFlags.None, "10", "", EBLIcon.MethodGeneral, 3);

            // The loop and smoke block commands all share code "11" and number 1. Unlike the pairs
            // above, they are flagged MethodFlags.ParamNumeric.
            RegisterMethod(EBLMethod.UnblockLoop, WELNETEC.Devices.EBL.Properties.Resources.M_UnblockLoop, MethodFlags.ParamNumeric, "11", "", EBLIcon.MethodEnableBlock, 1);
            RegisterMethod(EBLMethod.BlockLoop, WELNETEC.Devices.EBL.Properties.Resources.M_BlockLoop, MethodFlags.ParamNumeric, "11", "", EBLIcon.MethodBlock, 1);
            RegisterMethod(EBLMethod.UnblockSmoke, WELNETEC.Devices.EBL.Properties.Resources.M_UnblockSmoke, MethodFlags.ParamNumeric, "11", "", EBLIcon.MethodEnableBlock, 1);
            RegisterMethod(EBLMethod.BlockSmoke, WELNETEC.Devices.EBL.Properties.Resources.M_BlockSmoke, MethodFlags.ParamNumeric, "11", "", EBLIcon.MethodBlock, 1);
            // The timed smoke block is the only command in this group with a non-empty second
            // string, "XXX".
            RegisterMethod(EBLMethod.BlockTimeSmoke, WELNETEC.Devices.EBL.Properties.Resources.M_BlockTimeSmoke, MethodFlags.ParamNumeric, "11", "XXX", EBLIcon.MethodTimeBlock, 1);

            // The alarm transmitter pair uses code "00" with number 5. The fault transmitter pair
            // reuses "10", the code of test mode, with number 4, so codes are not unique across
            // registrations.
            RegisterMethod(EBLMethod.EnableATR, WELNETEC.Devices.EBL.Properties.Resources.M_EnableAlarmTransmitter, MethodFlags.None, "00", "", EBLIcon.MethodEnableBlock, 5);
            RegisterMethod(EBLMethod.DisableATR, WELNETEC.Devices.EBL.Properties.Resources.M_DisableAlarmTransmitter, MethodFlags.None, "00", "", EBLIcon.MethodBlock, 5);
            RegisterMethod(EBLMethod.EnableFTR, WELNETEC.Devices.EBL.Properties.Resources.M_EnableFaultTransmitter, MethodFlags.None, "10", "", EBLIcon.MethodEnableBlock, 4);
            RegisterMethod(EBLMethod.DisableFTR, WELNETEC.Devices.EBL.Properties.Resources.M_DisableFaultTransmitter, MethodFlags.None, "10", "", EBLIcon.MethodBlock, 4);
            RegisterMethod(EBLMethod.EnableAllAlarmDevices, WELNETEC.Devices.EBL.Properties.Resources.M_EnableAllAlarmDevices, MethodFlags.None, "20", "", EBLIcon.MethodEnableBlock, 6);
            RegisterMethod(EBLMethod.DisableAllAlarmDevices, WELNETEC.Devices.EBL.Properties.Resources.M_DisableAllAlarmDevices, MethodFlags.None, "20", "", EBLIcon.MethodBlock, 6);
            RegisterMethod(EBLMethod.EnableAllControls, WELNETEC.Devices.EBL.Properties.Resources.M_EnableAllControls, MethodFlags.None, "30", "", EBLIcon.MethodEnableBlock, 7);
            RegisterMethod(EBLMethod.DisableAllControls, WELNETEC.Devices.EBL.Properties.Resources.M_DisableAllControls, MethodFlags.None, "30", "", EBLIcon.MethodBlock, 7);
            RegisterMethod(EBLMethod.EnableAllExtinguishers, WELNETEC.Devices.EBL.Properties.Resources.M_EnableAllExinguishers, MethodFlags.None, "40", "", EBLIcon.MethodEnableBlock, 8);
            RegisterMethod(EBLMethod.DisableAllExtinguishers, WELNETEC.Devices.EBL.Properties.Resources.M_DisableAllExtinguishers, MethodFlags.None, "40", "", EBLIcon.MethodBlock, 8);
            RegisterMethod(EBLMethod.EnableAllVentilations, WELNETEC.Devices.EBL.Properties.Resources.M_EnableAllVentilations, MethodFlags.None, "50", "", EBLIcon.MethodEnableBlock, 9);
            RegisterMethod(EBLMethod.DisableAllVentilations, WELNETEC.Devices.EBL.Properties.Resources.M_DisableAllVentilations, MethodFlags.None, "50", "", EBLIcon.MethodBlock, 9);
            // GenerateFromFile is flagged PopupCollection and shares code "99" with
            // ResetAllFanControls.
            RegisterMethod(EBLMethod.GenerateFromFile, WELNETEC.Devices.EBL.Properties.Resources.M_GenerateFromFile, MethodFlags.PopupCollection, "99", "xxx", EBLIcon.MethodPnP, 11);
            // Attaches GenerateParams.ControlUnits, with an empty description, to the command
            // registered on the line above.
            RegisterMethodParamDesc(EBLMethod.GenerateFromFile, GenerateParams.ControlUnits, string.Empty);
            RegisterMethod(EBLMethod.ResetAllFanControls, WELNETEC.Devices.EBL.Properties.Resources.M_ResetAllFanControls, MethodFlags.None, "99", "", EBLIcon.MethodGeneral, 12);
            // ShowSensorValues is flagged to show its result formatted. GetSensorValues below is
            // Hidden and uses its own code, "70".
            RegisterMethod(EBLMethod.ShowSensorValues, WELNETEC.Devices.EBL.Properties.Resources.M_ShowSensorValues, MethodFlags.ShowResultFormatted, "60", "xxx", EBLIcon.MethodGeneral, 13);
            RegisterMethod(EBLMethod.GetSensorValues, WELNETEC.Devices.EBL.Properties.Resources.M_GetSensorValues, MethodFlags.Hidden, "70", "", EBLIcon.MethodGeneral, 14);
            // Attaches SensorValuesParams.NodePKs, again with an empty description, to
            // GetSensorValues.
            RegisterMethodParamDesc(EBLMethod.GetSensorValues, SensorValuesParams.NodePKs, string.Empty);

            // VerifySSD's trailing number 10 falls between the transmitter and all-devices group
            // (4 to 9) and GenerateFromFile (11).
            RegisterMethod(EBLMethod.VerifySSD, WELNETEC.Devices.EBL.Properties.Resources.M_VerifySSD, MethodFlags.None, "80", "", EBLIcon.MethodGeneral, 10);

            // The loop unit LED pair is Hidden and uses the three-digit code "200" with number
            // 100, well apart from every other value registered here.
            RegisterMethod(EBLMethod.ActivateLoopUnitLed, WELNETEC.Devices.EBL.Properties.Resources.M_ActivateLoopUnitLed, MethodFlags.Hidden, "200", "", EBLIcon.MethodOn, 100);
            RegisterMethod(EBLMethod.InactivateLoopUnitLed, WELNETEC.Devices.EBL.Properties.Resources.M_InactivateLoopUnitLed, MethodFlags.Hidden, "200", "", EBLIcon.MethodOff, 100);
        }
    }
}
