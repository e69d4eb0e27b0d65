/*
 * Writes each kind of loop unit as a nested text block: a START tag line, tab-indented key/value
 * lines, and an END line with the same tag. Inputs, outputs and alarm points are passed to
 * WriteInputs, WriteOutputs and WriteAlarmPoints one tab deeper, so nesting depth follows the tab
 * count. The compiler chooses the WriteLoopUnit overload from the argument's static type, which
 * decides the tag and field set. GetStartEndTag turns numeric type codes into tags for the
 * KeyLEDUnit and IOUnitBase overloads. Lines come out in the order the calls are made, so
 * reordering calls changes the saved format.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Debug = BRARINIA.ZENRELIA.Debug;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Version 3.1
    /// </summary>
    public partial class G3DocumentSerializerV3_1_EBLCloud : IDocumentSerializer
    {
        /// <summary>
        /// Writes ID, name and the three priority sound types, then the outputs. Each value is
        /// written with ToString, so its text form depends on that member's type.
        /// </summary>
        private void WriteLoopUnit(ASB3378 LU, string Indent)
        {
            WL(Indent + "START ASB3378");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END ASB3378");
        }

        /// <summary>
        /// Matches the ASB3378 block except for the tag and one extra line. HIGHSOUND is written
        /// after the outputs rather than next to the sound types, so moving it would change where
        /// it falls in the saved block.
        /// </summary>
        private void WriteLoopUnit(ASB3379 LU, string Indent)
        {
            WL(Indent + "START ASB3379");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tHIGHSOUND " + LU.HighSoundOutput.ToString());
            WL(Indent + "END ASB3379");
        }

        /// <summary>
        /// The tag IO4462 is shorter than the class name. SCI holds SequenceNumber and SERIAL uses
        /// ToSaveString rather than ToString. Only inputs are written; this unit gets no output
        /// block.
        /// </summary>
        private void WriteLoopUnit(IOUnit4462 LU, string Indent)
        {
            WL(Indent + "START IO4462");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WL(Indent + "END IO4462");
        }

        /// <summary>
        /// Any code not listed falls to the default and returns the text ERROR rather than
        /// throwing. Such a unit is still saved, bracketed by START ERROR and END ERROR.
        /// </summary>
        private string GetStartEndTag(uint lutype)
        {
            switch (lutype)
            {
                // These numeric type codes do not follow the tag numbering; 104 maps to DALRINOR1200
                // while 101 maps to DALRINOR1203, so add new codes by value, not by position.
                case 104:
                    return "DALRINOR1200";

                case 103:
                    return "DALRINOR1201";

                case 102:
                    return "DALRINOR1202";

                case 101:
                    return "DALRINOR1203";

                case 105:
                    return "DALRINOR1207";

                case 106:
                    return "DALRINOR1208";

                case 107:
                    return "DALRINOR1209";

                case 108:
                    return "DALRINOR1210";

                default:
                    return "ERROR";
            }
        }

        /// <summary>
        /// GetStartEndTag is called separately for START and END, and both calls read the same
        /// Type, so the two tags match. For example, Type 104 yields START DALRINOR1200 … END
        /// DALRINOR1200. Unlike the IOUnitBase overload, this block has no SCI line.
        /// </summary>
        private void WriteLoopUnit(KeyLEDUnit LU, string Indent)
        {
            WL(Indent + "START " + GetStartEndTag(LU.Type));
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END " + GetStartEndTag(LU.Type));
        }

        /// <summary>
        /// This overload is picked for arguments whose static type is IOUnitBase, or a subtype with
        /// no closer overload. Its tag comes from the numeric Type, and it writes SCI between ID
        /// and NAME, followed by inputs and outputs.
        /// </summary>
        private void WriteLoopUnit(IOUnitBase LU, string Indent)
        {
            WL(Indent + "START " + GetStartEndTag(LU.Type));
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END " + GetStartEndTag(LU.Type));
        }

        /// <summary>
        /// AlarmAtShortCircuit is read at indexes 0 and 1 and saved under the 1-based keys
        /// ALARMWHENSHORTCIRCUIT1 and 2. An array with fewer than two entries throws
        /// IndexOutOfRangeException here.
        /// </summary>
        private void WriteLoopUnit(MIO3361 LU, string Indent)
        {
            WL(Indent + "START MIO3361");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
            WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END MIO3361");
        }

        /// <summary>
        /// Extends the MIO3361 layout with SCI before the short-circuit flags and SERIAL after
        /// them. SERIAL is written through ToSaveString, as in the other serial-numbered units.
        /// </summary>
        private void WriteLoopUnit(MIO4461 LU, string Indent)
        {
            WL(Indent + "START MIO4461");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
            WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END MIO4461");
        }

        /// <summary>
        /// LIGHTTYPE is written between NAME and the inputs, so it stays among the header fields
        /// ahead of the I/O blocks.
        /// </summary>
        private void WriteLoopUnit(ExitLight LU, string Indent)
        {
            WL(Indent + "START EXITLIGHT");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tLIGHTTYPE " + LU.LightType.ToString());
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END EXITLIGHT");
        }

        /// <summary>
        /// FANCONTROL and FANPHASEFAULT appear only when their references are non-null, so the
        /// block's line count can vary. FANCONTROL stores the linked object's
        /// SystemGlobalFanControlId, while FANPHASEFAULT stores its Name. This variant writes
        /// outputs but no inputs, and its fan settings come after the outputs.
        /// </summary>
        private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO3361FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            if (LU.FanControl != null) { WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString()); }
            if (LU.FanPhaseFault != null) { WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name); }
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan.ToString());
            WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());
            WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());
            WL(Indent + "\tENHANCED " + LU.EnhancedFanControl.ToString());
            WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());
            WL(Indent + "\tACTIVATION " + LU.Activation.ToString());
            WL(Indent + "END MIO3361FORFANCONTROL");
        }

        /// <summary>
        /// Same fan-control layout as the MIO3361 variant, with three differences. SCI and SERIAL
        /// follow SUPERVISED, and inputs are written before the outputs.
        /// </summary>
        private void WriteLoopUnit(MIO4461ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO4461FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            WL(Indent + "\tSCI " + LU.SequenceNumber.ToString());
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            if (LU.FanControl != null) { WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString()); }
            if (LU.FanPhaseFault != null) { WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name); }
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan.ToString());
            WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());
            WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());
            WL(Indent + "\tENHANCED " + LU.EnhancedFanControl.ToString());
            WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());
            WL(Indent + "\tACTIVATION " + LU.Activation.ToString());
            WL(Indent + "END MIO4461FORFANCONTROL");
        }

        private void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
        {
            WL(Indent + "START AB4380");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END AB4380");
        }

        /// <summary>
        /// The sequence number is saved under the key SEQUENCENUMBER here, not SCI as in the IO and
        /// MIO blocks. MLAR comes next, before the outputs.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDevice4381 LU, string Indent)
        {
            WL(Indent + "START VAD4381");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "\tMLAR " + LU.MLAR.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END VAD4381");
        }

        private void WriteLoopUnit(EnhancedLightIndicator4383 LU, string Indent)
        {
            WL(Indent + "START LI4383");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END LI4383");
        }

        private void WriteLoopUnit(VAD4483 LU, string Indent)
        {
            WL(Indent + "START VAD4483");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // Coverage is saved under the key VOL.
            WL(Indent + "\tVOL " + LU.Coverage.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END VAD4483");
        }

        private void WriteLoopUnit(LI4418 LU, string Indent)
        {
            WL(Indent + "START LI4418");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END LI4418");
        }

        private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
        {
            // The tag is the bare number 4610. The block holds only ID, name and SEQUENCENUMBER,
            // with no input or output blocks.
            WL(Indent + "START 4610");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WL(Indent + "END 4610");
        }

        private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
        {
            WL(Indent + "START 4601");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            // Alarm points come right after NAME, ahead of the sound types, and the outputs close
            // the block.
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END 4601");
        }

        private void WriteLoopUnit(WirelessMCP4614 LU, string Indent)
        {
            WL(Indent + "START 4614");
            WL(Indent + "\tID " + LU.Id.ToString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            WL(Indent + "END 4614");
        }

        private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
        {
            // A null unit produces no lines at all, not an empty START/END pair.
            if (LU != null)
            {
                WL(Indent + "START AAFC");
                WL(Indent + "\tID " + LU.Id.ToString());
                WL(Indent + "\tNAME " + LU.Name);
                WL(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
                WL(Indent + "\tTYPE " + LU.AAFCType.ToString());
                // A nested START/END pair one tab deeper encloses the zone/address list.
                WL(Indent + "\tSTART ZONEADDRESSES");
                // Always writes exactly five pairs, each as two unlabelled lines: zone first, then
                // address. Five entries therefore give ten lines between the ZONEADDRESSES tags.
                // ZoneAddresses needs at least five entries, or indexing throws.
                for (int i = 0; i < 5; i++)
                {
                    WL(Indent + "\t\t" + LU.ZoneAddresses[i].Zone.ToString());
                    WL(Indent + "\t\t" + LU.ZoneAddresses[i].Address.ToString());
                }
                WL(Indent + "\tEND ZONEADDRESSES");
                WL(Indent + "END AAFC");
            }
        }

        private void WriteLoopUnit(WirelessAlarmAcknowledgeFacilityControl LU, string Indent)
        {
            if (LU != null)
            {
                // Same layout as the AAFC block but with the WAAFC tag and no TYPE line.
                WL(Indent + "START WAAFC");
                WL(Indent + "\tID " + LU.Id.ToString());
                WL(Indent + "\tNAME " + LU.Name);
                WL(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
                WL(Indent + "\tSTART ZONEADDRESSES");
                // Writes the same fixed five unlabelled zone/address pairs, so ZoneAddresses needs
                // at least five entries here as well.
                for (var index = 0; index < 5; index++)
                {
                    WL(Indent + "\t\t" + LU.ZoneAddresses[index].Zone.ToString());
                    WL(Indent + "\t\t" + LU.ZoneAddresses[index].Address.ToString());
                }
                WL(Indent + "\tEND ZONEADDRESSES");
                WL(Indent + "END WAAFC");
            }
        }
    }
}
