/*
 * Configures an Inovonics security device and maps each Inovonics device type to how many alarm
 * inputs it has. The hardware type is fixed, and AutoCreateChildren and DeviceType are overridden
 * only to attach Unison display metadata. GetNumberOfAlarmInputs is static, so callers can use the
 * lookup without an instance.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using System;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Declares Input8003Configuration children with the numbers 4 and 1; 4 is also the largest
    /// count that GetNumberOfAlarmInputs returns.
    /// </summary>
    [ChildCount(typeof(Input8003Configuration), 4, 1)]
    public class InovonicsSecurityDeviceConfiguration : InovonicsDeviceConfigurationBase
    {
        /// <summary>
        /// Has no setter, so every instance reports InovonicsSecurity.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.InovonicsSecurity;

        /// <summary>
        /// Overridden to add display metadata; the value is kept in this class's own auto-property.
        /// </summary>
        [UnisonDisplay(UnisonDisplayCategory.Basic, UnisonDisplaySubCategory.Device)]
        [UnisonControlType(UnisonControlType.Boolean)]
        public override bool AutoCreateChildren { get; set; }

        [UnisonDisplay(UnisonDisplayCategory.Basic, UnisonDisplaySubCategory.Basic, Order = 3)]
        public override InovonicsDeviceType DeviceType { get; set; }

        /// <summary>
        /// Grouped case labels fall through to a shared return. For example, Glassbreak lands in
        /// the second group and returns 2.
        /// </summary>
        public static int GetNumberOfAlarmInputs(InovonicsDeviceType deviceType)
        {
            switch (deviceType)
            {
                case InovonicsDeviceType.SpotButtonStorePC:
                case InovonicsDeviceType.SpotButtonStoreIOS:
                case InovonicsDeviceType.SpotButtonStore6Buttons:
                case InovonicsDeviceType.IntellinetCommsAdaptor:
                case InovonicsDeviceType.IntellinetSecurityComms:
                case InovonicsDeviceType.IntellinetSecurityBattery:
                case InovonicsDeviceType.IntellinetSecurityRemote:
                case InovonicsDeviceType.CameraRecallRemote:
                case InovonicsDeviceType.SpotButtonIntellinetIOS:
                case InovonicsDeviceType.SpotButtonIntellinet6Buttons:
                case InovonicsDeviceType.Panic:
                case InovonicsDeviceType.Panic2:
                case InovonicsDeviceType.PanicDeluxe:
                case InovonicsDeviceType.SpotButtonStoreAndroid:
                case InovonicsDeviceType.SpotButtonIntellinetAndroid:
                case InovonicsDeviceType.InovontGPSAlarm:
                case InovonicsDeviceType.Panic3:
                case InovonicsDeviceType.MercuryPro:
                case InovonicsDeviceType.Silent:
                case InovonicsDeviceType.Panic4:
                case InovonicsDeviceType.Panic5:
                    {
                        return 1;
                    }
                case InovonicsDeviceType.Glassbreak:
                case InovonicsDeviceType.TripleTec180:
                case InovonicsDeviceType.GasSensor:
                case InovonicsDeviceType.BikeAlarmLight:
                case InovonicsDeviceType.ReedSensor:
                case InovonicsDeviceType.CmDoor:
                case InovonicsDeviceType.BikeAlarmLongLight:
                    {
                        return 2;
                    }
                // DualCircuit5XUR is the only type with three inputs.
                case InovonicsDeviceType.DualCircuit5XUR:
                    {
                        return 3;
                    }
                // Both four-input types return 4, the highest count here.
                case InovonicsDeviceType.FourInput:
                case InovonicsDeviceType.FourInputWide:
                    {

                        return 4;
                    }
            }

            // Any type without a case label falls out of the switch and gets 0 inputs.
            return 0;
        }
    }
}
