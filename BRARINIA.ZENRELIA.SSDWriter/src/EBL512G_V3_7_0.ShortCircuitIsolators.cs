/*
 * Writes short circuit isolators into the loop-unit slot at their Id: the 4370 under type code
 * 0x0A and the 4415 under 0x31, each storing only its sequence number beside the address.
 */
using System;

using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_7_0
    {
        /// <summary>
        /// Short circuit isolator
        /// </summary>
        public void PutSCI4370(SCI4370 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x0A;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4370.SequenceNumber = (UInt16)LU.SequenceNumber;

        }



        public void PutSCI4415(SCI4415 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu )
        {
            ssdlu[LU.Id].Type = 0x31;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ShortCircuitIsolator4415.SequenceNumber = (UInt16)LU.SequenceNumber;

        }


        
    }
}
