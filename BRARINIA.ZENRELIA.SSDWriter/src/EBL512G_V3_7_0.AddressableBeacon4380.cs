/*
 * Writes the beacon into slot LU.Id with type code 0x1D and the SSD index of the first entry in
 * Outputs; any later outputs are not stored.
 */
using System;

using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_7_0
    {

        public void PutAddressableBeacon4380(AddressableBeacon4380 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu )
        {
            ssdlu[LU.Id].Type = 0x1D;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion._AddressableBeacon4380.Output = (UInt16)LU.Outputs[0].SSDIndex;
        }
    }
}
