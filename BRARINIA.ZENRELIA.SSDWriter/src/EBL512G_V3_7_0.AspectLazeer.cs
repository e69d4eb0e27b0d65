/*
 * Writes an AspectLazeer into slot LU.Id: type code 0x2B, address, alarm point SSD index, main and
 * alternative detection types, disable time, and the Id of the alternative type's time channel.
 */
using System;

using BRARINIA.ZENRELIA.Data;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_7_0;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_7_0
    {

        public void PutAspectLazeer(AspectLazeer LU, ref SSD.V3_7_0.LoopUnit[] ssdlu )
        {

            ssdlu[LU.Id].Type = 0x2B;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DetectionType = (UInt16)LU.SpecificInformation.DetectionType.DetectionType;
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionType = (UInt16)LU.SpecificInformation.AlternativeType.DetectionType;

            // The cast truncates DisableTime to 16 bits; no unit conversion is done here.
            ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.DisableTime = (UInt16)LU.SpecificInformation.DisableTime;

            // When no alternative time channel is set, the field is written as 0 rather than left
            // holding the slot's previous value.
            if (LU.SpecificInformation.AlternativeTypeTimeChannel != null)
            {
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (UInt16)LU.SpecificInformation.AlternativeTypeTimeChannel.Id;
            }
            else
            {
                ssdlu[LU.Id].LoopUnitUnion.AspectLazeer.AltDetectionTypeTimeChannel = (UInt16)0;
            }

        }
    }
}
