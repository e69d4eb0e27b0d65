/*
 * Writes wireless base stations into the slot at their Id: the 4610 under type code 0x1B and the
 * 4630 under 0x4A, each with NumberOfDetectors written as 0 and its sequence number, and the 4630
 * also with its multihop flag and channel.
 */
using System;


using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_7_0
    {

        public void PutWirelessBaseStation(AddressableBaseStationForWirelessUnits4610 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x1B;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;

            // NumberOfDetectors is set to 0 without reading anything from the unit.
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.NumberOfDetectors = (UInt16)0;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4610.SequenceNumber = (UInt16)LU.SequenceNumber;
        }


        public void PutWirelessBaseStation4630(AddressableBaseStationForWirelessUnits4630 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x4A;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.NumberOfDetectors = (UInt16)0;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.SequenceNumber = (UInt16)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.MultiHopEnabled = LU.Multihop;
            ssdlu[LU.Id].LoopUnitUnion._WirelessBaseStation4630.Channel = (UInt16)LU.Channel;
        }
    }
}
