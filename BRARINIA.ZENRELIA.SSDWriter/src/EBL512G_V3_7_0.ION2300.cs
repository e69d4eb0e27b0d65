/*
 * Writes an ION2300 into slot LU.Id with type code 0x21, its alarm point and its regular
 * algorithm, each given as an SSD index.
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

        public void PutION2300(ION2300 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu )
        {
            ssdlu[LU.Id].Type = 0x21;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;

            // The index is cut to 16 bits before it is widened to the 32-bit field, so 70000 is
            // stored as 4464.
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.AlarmPoint = (UInt32)(UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.IonizingSensor2300.Algorithm = (UInt32)(UInt16)LU.AlgorithmData.RegularAlgorithm.SSDIndex;

        }

    }
}
