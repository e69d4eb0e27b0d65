/*
 * Power supply states, with None (0) as the default. FuseFailed to Offline take implicit values 1
 * to 7 by position, and the later members carry explicit numbers 8 to 20.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0 and means no fault.
    /// </summary>
    public enum PowerSupplyStatus
    {
        None,
        FuseFailed,
        ACFailed,
        Battery,
        TemperatureFailed,
        NoBattery,
        Tamper,
        /// <summary>
        /// A member added above this line moves Offline to 8, where it would share a value with
        /// LowBatteries.
        /// </summary>
        Offline,
        // Names the translation configuration (066) uses.
        LowBatteries = 8,
        MainBatteryFailure = 9,
        LowVoltage = 10,
        MainSupplyFailed = 11,
        MainOn = 12,
        CpuFail = 13,
        ACFailure = 14,
        BatteryFlat = 15,
        ACFail = 16,
        BatteryFail = 17,
        BatteryLoadTestFail = 18,
        ExternalFusesFail = 19,
        BatteryCapacityLow = 20,
    }
}
