/*
 * Pairs a battery capacity with one voltage output's consumption for an external power supply, and
 * compares both in EBLEquals.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace BRARINIA.ZENRELIA.Data.Units
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class ExternalPowerSupplyConsumption
    {
        private ConsumptionUnit _VoltageOutput;
        
        public BatteryCapacity Battery { get; set; }

        public ConsumptionUnit VoltageOutput
        {
            get { return _VoltageOutput; }
            set { _VoltageOutput = value; }
        }

        public ExternalPowerSupplyConsumption()
        {
            Battery = new BatteryCapacity();
            _VoltageOutput = new ConsumptionUnit();
        }

        public Boolean EBLEquals(ExternalPowerSupplyConsumption u)
        {
            // Throws when u is null, because u.Battery is read without a check.
            return Battery.EBLEquals(u.Battery) && VoltageOutput.EBLEquals(u.VoltageOutput);
        }
    }
}
