/*
 * Writes the MCP2333 into slot LU.Id under type code 0x23, with its Id as address and the SSD
 * index of its alarm point as the only device field.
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
        public void PutMCP2333(MCP2333 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x23;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint2333.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
        }
    }
}
