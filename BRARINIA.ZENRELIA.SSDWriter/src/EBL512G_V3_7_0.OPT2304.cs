/*
 * Writes an OPT2304 into slot LU.Id with type code 0x22 and the SSD indexes of its alarm point and
 * regular algorithm.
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

        public void PutOPT2304(OPT2304 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu )
        {
            ssdlu[LU.Id].Type = 0x22;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            // Each index is cut to 16 bits and then widened to 32, so values above 65535 wrap
            // instead of filling the wider field.
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.AlarmPoint = (UInt32)(UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor2304.Algorithm = (UInt32)(UInt16)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
        }
    }
}
