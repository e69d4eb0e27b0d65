/*
 * Writes an MCP4433 unit into slot LU.Id under type code 0x1E, with its alarm point SSD index, its
 * sequence number and its MLARId.
 */
using System;

using BRARINIA.ZENRELIA.Data;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_7_0;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_7_0
    {

        /// EBL manual call point with isolator
        public void PutMCP4333(MCP4433 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu )
        {
            ssdlu[LU.Id].Type = 0x1E;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.SequenceNumber = (UInt16)LU.SequenceNumber;
            // MLARSequenceNumber takes the unit's MLARId, cast to 16 bits.
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPointWithIsolator4333.MLARSequenceNumber = (UInt16)LU.MLARId;
        }
    }
}
