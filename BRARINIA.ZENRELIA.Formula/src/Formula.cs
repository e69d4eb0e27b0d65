using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Formula
{
    /// <summary>
    /// Provides static helpers to correctly compute values to BRARINIA
    /// </summary>
    public static class Formula
    {
        /// <summary>
        /// Computes the series resistance for a PSU using valid range limits and required characteristics
        /// </summary>
        /// <param name="minvolt">Minumum Voltage limit</param>
        /// <param name="maxcurr">Maximum Current available</param>
        /// <param name="minoutputvoltage">Critical Minimum Output Voltage from the Battery Bank</param>
        public static int ComputeSerialResistance(int minvolt, int maxcurr, int minoutputvoltage)
        {
            int SeriesResistance;

            // A zero current would divide by zero below, so the upper limit of 200 is returned
            // directly.
            if (maxcurr==0)
            {
                return 200;
            }
            // The multiply happens before the integer division, so only the final quotient is truncated:
            // 5 * (24 - 10) / 3 gives 23.
            SeriesResistance = (5 * (minoutputvoltage - minvolt)) / maxcurr;

            // The result is clamped to 0..200, so an output voltage below the minimum gives 0.
            if (SeriesResistance > 200)
            {
                SeriesResistance = 200;
            }
            else if (SeriesResistance < 0)
            {
                SeriesResistance = 0;
            }

            return (SeriesResistance);
        }
        /// <summary>
        /// Computes normal and maximum power consumption of a loop
        /// </summary>
        /// <param name="loop">A valid reference to a loop</param>
        /// <param name="normal">the normal power consumption (0.5s Peak)</param>
        /// <param name="max">the maximum power consumption (0.5ms Peak and subsequent 19.5ms Average)</param>
        public static void ComputeLoopConsumption(ILoop loop, ref ushort normal, ref ushort max)
        {
            List<LoopUnit> sortedLoopDevices = new List<LoopUnit>();

            foreach (LoopUnit item in loop.LoopUnits)
            {
                sortedLoopDevices.Add(item);
            }

            // The devices are copied into a separate list so the sort leaves the loop's own
            // collection in its order.
            sortedLoopDevices.Sort(new Consumption.ActiveConsumptionComparer());

            double peakTotal = 0, avgTotal = 0;
            
            Consumption.GetTotalConsumptions(loop, sortedLoopDevices, ref peakTotal, ref avgTotal);

            // The doubles are truncated into ushort, dropping the fraction.
            normal = (ushort)peakTotal;
            max = (ushort)avgTotal;
        }


        public static ushort ComputeMaxLoopResistance(ILoop loop)
        {
            return (ushort)loop.Consumption.ComputeMaxCableResistance(loop, false, true, true);
        }

    }
}
