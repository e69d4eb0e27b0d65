// The production image of a control unit (memory written at the factory, by the loop tester's
// 122 LoopTesterProductionSSDWriter): Pack = 2, little endian, declaration order is byte order, the
// checksum in the last two bytes.
using System;
using System.Runtime.InteropServices;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSD
{
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ProductionSSD
    {
        /// <summary>The main board the unit is built on; the value is the image's version.</summary>
        public enum MainBoardType
        {
            MainBoardType6 = 6,
            MainBoardType7 = 7
        }

        public uint SerialNumber;
        public ushort NumberOfTest;
        public ushort MaxNoOfLoopUnits;
        public ushort ControlUnitId;
        public ushort Version;
        public ushort CalibratedBatteryVoltage27V3;
        public ushort ReversedCalibratedBatteryVoltage27V3;
        public ushort CalibratedChargeVoltage27V3;
        public ushort ReversedCalibratedChargeVoltage27V3;
        public DateAndTimeSSD ProductionDate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public DateAndTimeSSD[] RepairDates;
        public ushort Checksum;

        /// <summary>Creates an empty image with every array allocated. The argument is not used.</summary>
        public ProductionSSD(int unused)
        {
            this = SSDImage.Create<ProductionSSD>();
        }

        /// <summary>Sets Checksum to the CRC16 of every byte of the image but the last two.</summary>
        public void ComputeChecksum()
        {
            byte[] data = SSDImage.ToBytes(this);
            Checksum = Tools.CRC16(data, 0, data.Length - 2);
        }
    }
}
