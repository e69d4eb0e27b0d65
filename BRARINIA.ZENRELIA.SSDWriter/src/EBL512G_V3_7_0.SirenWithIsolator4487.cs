/*
 * Writes a siren with isolator into slot LU.Id under type code 0x34: three priority outputs, three
 * sound types, its sequence number and its MLARId.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_7_0
    {
        /// ADD Siren with isolator 4487
        public void PutSirenWithIsolator4487(SirenWithIsolator4487 LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 0x34;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output1 = (UInt16)LU.HighPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output2 = (UInt16)LU.MediumPriorityOutput.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.Output3 = (UInt16)LU.LowPriorityOutput.SSDIndex;
            // Sound types are stored one above the unit's value, as for the ASB4479, so a low
            // priority type of 3 becomes 4.
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType1 = (UInt16)(LU.HighPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType2 = (UInt16)(LU.MediumPrioritySoundType + 1);
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SoundType3 = (UInt16)(LU.LowPrioritySoundType + 1);
            // The casts truncate the sequence number and MLARId to 16 bits.
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.SequenceNumber = (UInt16)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion.SirenWithIsolator4487.MLARSequenceNumber = (UInt16)LU.MLARId;
        }
    }
}
