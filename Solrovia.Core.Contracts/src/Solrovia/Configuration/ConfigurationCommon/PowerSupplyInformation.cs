/*
 * Device information extended with battery voltage, supply voltage and temperature readings, each
 * with a minimum and a maximum.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using Core.Contracts;

    public sealed class PowerSupplyInformation : DeviceInformation
    {
        public int BatteryVoltage { get; set; }
        public int BatteryVoltageMinimum { get; set; }
        public int BatteryVoltageMaximum { get; set; }
        public int PowerSupplyVoltage { get; set; }
        public int PowerSupplyVoltageMinimum { get; set; }
        public int PowerSupplyVoltageMaximum { get; set; }
        public int Temperature { get; set; }
        public int TemperatureMinimum { get; set; }
        public int TemperatureMaximum { get; set; }

        public override string ToString()
        {
            // Each reading is divided by 1000 and shown to one decimal place, so a BatteryVoltage
            // of 13800 prints as 13.8.
            return $"Battery: {BatteryVoltage/1000d:0.0}, Power:{PowerSupplyVoltage/1000d:0.0}, Temp:{Temperature/1000d:0.0}";
        }
    }
}
