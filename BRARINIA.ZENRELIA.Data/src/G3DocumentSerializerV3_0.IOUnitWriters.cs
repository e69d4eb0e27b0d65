/*
 * Turns each loop unit of a document into a block of text lines: a START tag, one tab-indented
 * "KEY value" line per setting, any nested inputs, outputs or alarm points, and a matching END
 * tag. Every line goes through WL. Nested writers receive the caller's Indent plus one tab, so
 * depth in the output follows depth in the unit. The LoopUnit overload is the entry point: it
 * tests the runtime type and casts, so the compiler picks the typed overload that knows that
 * unit's fields. KeyLEDUnit and IOUnitBase blocks take their tag from GetStartEndTag, keyed by the
 * unit's numeric Type, while the other writers use fixed tags.
 */
using System;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_0 : IDocumentSerializer
    {
        /// <summary>
        /// Writes the three sound-type lines before the outputs. The key reads MEDPRIORITYSOUNDTYPE
        /// although the value comes from MediumPrioritySoundType, so keys are file text rather than
        /// property names, and renaming one changes the format. Values are joined with +, so each
        /// is written in its default string form, and a null Name leaves nothing after the key.
        /// </summary>
        void WriteLoopUnit(ASB3378 LU, string Indent)
        {
            WL(Indent + "START ASB3378");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END ASB3378");
        }

        /// <summary>
        /// Same layout as ASB3378 under its own tag, plus a HIGHSOUND line. That line comes after
        /// the outputs rather than with the other scalar settings, so the line order differs
        /// between the two sounder blocks.
        /// </summary>
        void WriteLoopUnit(ASB3379 LU, string Indent)
        {
            WL(Indent + "START ASB3379");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tHIGHSOUND " + LU.HighSoundOutput);
            WL(Indent + "END ASB3379");
        }

        /// <summary>
        /// Writes inputs but no outputs, under the tag IO4462 rather than the class name. SERIAL
        /// goes through ToSaveString instead of the default string form used for the other values.
        /// </summary>
        void WriteLoopUnit(IOUnit4462 LU, string Indent)
        {
            WL(Indent + "START IO4462");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tSCI " + LU.SequenceNumber);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WL(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WL(Indent + "END IO4462");
        }

        /// <summary>
        /// Maps a numeric unit type to the tag written on both the START and END lines. The mapping
        /// is not in order: for example, 101 gives DALRINOR1203 and 104 gives DALRINOR1200. Any
        /// value outside 101 to 108, including 0, gives ERROR, and the caller still writes the
        /// whole block under that tag without stopping.
        /// </summary>
        string GetStartEndTag(uint lutype)
        {
            switch (lutype)
            {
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
        /// Uses the same tag lookup as the IOUnitBase writer but writes no SCI line, and inputs
        /// always come before outputs. The lookup runs once for START and once for END, so both
        /// lines carry the same tag for the same Type.
        /// </summary>
        void WriteLoopUnit(KeyLEDUnit LU, string Indent)
        {
            WL(Indent + "START " + GetStartEndTag(LU.Type));
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END " + GetStartEndTag(LU.Type));
        }

        /// <summary>
        /// Adds an SCI line, taken from SequenceNumber, between ID and NAME; otherwise the layout
        /// matches the KeyLEDUnit block, including the ERROR tag for an unmapped Type.
        /// </summary>
        void WriteLoopUnit(IOUnitBase LU, string Indent)
        {
            WL(Indent + "START " + GetStartEndTag(LU.Type));
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tSCI " + LU.SequenceNumber);
            WL(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END " + GetStartEndTag(LU.Type));
        }

        /// <summary>
        /// AlarmAtShortCircuit is read only at indices 0 and 1, so it must hold at least two
        /// entries. The keys are numbered 1 and 2, one higher than the index they read.
        /// </summary>
        void WriteLoopUnit(MIO3361 LU, string Indent)
        {
            WL(Indent + "START MIO3361");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0]);
            WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1]);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END MIO3361");
        }

        /// <summary>
        /// Extends the MIO3361 layout with an SCI line after ID and a SERIAL line, through
        /// ToSaveString, after the two short-circuit lines. Inputs and outputs follow in that
        /// order.
        /// </summary>
        void WriteLoopUnit(MIO4461 LU, string Indent)
        {
            WL(Indent + "START MIO4461");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tSCI " + LU.SequenceNumber);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0]);
            WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1]);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END MIO4461");
        }

        /// <summary>
        /// LIGHTTYPE is the only setting beyond ID and NAME; inputs and then outputs follow it.
        /// </summary>
        void WriteLoopUnit(ExitLight LU, string Indent)
        {
            WL(Indent + "START EXITLIGHT");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tLIGHTTYPE " + LU.LightType);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END EXITLIGHT");
        }

        /// <summary>
        /// The FANCONTROL and FANPHASEFAULT lines are optional. Each is written only when its
        /// reference is set, and it carries an identifier of the referenced object
        /// (SystemGlobalFanControlId or Name) rather than its content. This variant writes outputs
        /// but no inputs, and all the fan settings follow the outputs.
        /// </summary>
        void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO3361FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised);

            if (LU.FanControl != null) {
                WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId);
            }
            if (LU.FanPhaseFault != null)
            {
                WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);
            }

            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan);
            WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched);
            WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched);
            WL(Indent + "\tENHANCED " + LU.EnhancedFanControl);
            WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime);
            WL(Indent + "\tACTIVATION " + LU.Activation);
            WL(Indent + "END MIO3361FORFANCONTROL");
        }

        /// <summary>
        /// Same fan-control layout as the MIO3361 variant, with SCI and SERIAL after SUPERVISED and
        /// an inputs section before the outputs. The two optional reference lines again appear only
        /// when FanControl or FanPhaseFault is set.
        /// </summary>
        void WriteLoopUnit(MIO4461ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO4461FORFANCONTROL");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSUPERVISED " + LU.InputSupervised);
            WL(Indent + "\tSCI " + LU.SequenceNumber);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());

            if (LU.FanControl != null)
            {
                WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId);
            }
            if (LU.FanPhaseFault != null)
            {
                WL(Indent + "\tFANPHASEFAULT " + LU.FanPhaseFault.Name);
            }

            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "\tSUPPLYAIRFAN " + LU.SupplyAirFan);
            WL(Indent + "\tLATCHOUTPUT " + LU.OutputLatched);
            WL(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched);
            WL(Indent + "\tENHANCED " + LU.EnhancedFanControl);
            WL(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime);
            WL(Indent + "\tACTIVATION " + LU.Activation);
            WL(Indent + "END MIO4461FORFANCONTROL");
        }

        /// <summary>
        /// Writes only ID, NAME and the outputs under the AB4380 tag.
        /// </summary>
        void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
        {
            WL(Indent + "START AB4380");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END AB4380");
        }

        /// <summary>
        /// The sequence number is written under the key SEQUENCENUMBER here, not SCI as in the
        /// IOUnitBase and MIO4461 writers, even though both come from SequenceNumber.
        /// </summary>
        void WriteLoopUnit(VisualAlarmDevice4381 LU, string Indent)
        {
            WL(Indent + "START VAD4381");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "\tMLAR " + LU.MLAR);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END VAD4381");
        }

        void WriteLoopUnit(EnhancedLightIndicator4383 LU, string Indent)
        {
            WL(Indent + "START LI4383");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END LI4383");
        }

        /// <summary>
        /// Same layout as the AB4380 block, with a SERIAL line written through ToSaveString before
        /// the outputs.
        /// </summary>
        void WriteLoopUnit(LI4418 LU, string Indent)
        {
            WL(Indent + "START LI4418");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END LI4418");
        }

        /// <summary>
        /// The base station block holds only ID, NAME and SEQUENCENUMBER; it writes no inputs or
        /// outputs.
        /// </summary>
        void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
        {
            WL(Indent + "START 4610");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
            WL(Indent + "END 4610");
        }

        /// <summary>
        /// Alarm points come right after NAME, one tab deeper than the block's own lines. The sound
        /// types and the outputs follow them.
        /// </summary>
        void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
        {
            WL(Indent + "START 4601");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType);
            WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType);
            WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            WL(Indent + "END 4601");
        }

        /// <summary>
        /// Holds ID, NAME and the alarm points only.
        /// </summary>
        void WriteLoopUnit(WirelessMCP4614 LU, string Indent)
        {
            WL(Indent + "START 4614");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            WL(Indent + "END 4614");
        }

        /// <summary>
        /// A null unit writes nothing, not even the tags. When called from the LoopUnit dispatcher,
        /// LU is never null here, because an is test is false for null.
        /// </summary>
        void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
        {
            if (LU == null)
                return;

            WL(Indent + "START AAFC");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tAAFZONE " + LU.AAFCZone);
            WL(Indent + "\tTYPE " + LU.AAFCType);
            WL(Indent + "\tSTART ZONEADDRESSES");

            // The count is fixed at five, so ZoneAddresses must allow indices 0 to 4 whatever its
            // real size. Each pair gives two keyless lines, zone first and then address, two tabs
            // deep. That puts ten lines between START and END ZONEADDRESSES, and only their
            // position tells a zone from an address.
            for (int i = 0; i < 5; i++) {
                WL(Indent + "\t\t" + LU.ZoneAddresses[i].Zone);
                WL(Indent + "\t\t" + LU.ZoneAddresses[i].Address);
            }

            WL(Indent + "\tEND ZONEADDRESSES");
            WL(Indent + "END AAFC");
        }

        /// <summary>
        /// Like the AAFC writer but under the WAAFC tag and without the TYPE line. The same
        /// five-pair zone address list follows, and a null unit again writes nothing.
        /// </summary>
        void WriteLoopUnit(WirelessAlarmAcknowledgeFacilityControl LU, string Indent)
        {
            if (LU == null)
                return;

            WL(Indent + "START WAAFC");
            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tAAFZONE " + LU.AAFCZone);
            WL(Indent + "\tSTART ZONEADDRESSES");

            for (int i = 0; i < 5; i++)
            {
                WL(Indent + "\t\t" + LU.ZoneAddresses[i].Zone);
                WL(Indent + "\t\t" + LU.ZoneAddresses[i].Address);
            }

            WL(Indent + "\tEND ZONEADDRESSES");
            WL(Indent + "END WAAFC");
        }

        /// <summary>
        /// Dispatches on the runtime type: each is test is followed by a cast that selects the
        /// typed overload, while GenericEightInEightOut goes to a separately named writer. A unit
        /// that matches no test, or a null LU, writes nothing and raises no error.
        /// </summary>
        void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            // This KeyLEDUnit test stands apart from the else-if chain that starts below, so after
            // it runs the same unit is still checked against that chain.
            if (LU is KeyLEDUnit) {
                WriteLoopUnit((KeyLEDUnit)LU, Indent);
            }

            // Within this chain only the first matching test runs, so a unit whose type passes
            // several tests is written by the earliest one. A new test placed below a test for one
            // of its base types would never be reached.
            if (LU is IOUnitBase) {
                WriteLoopUnit((IOUnitBase)LU, Indent);
            }
            else if (LU is Repeater4585) {
                WriteLoopUnit((Repeater4585)LU, Indent);
            }
            else if (LU is VisualAlarmDevice4480) {
                WriteLoopUnit((VisualAlarmDevice4480)LU, Indent);
            }
            else if (LU is VisualAlarmDeviceWithSiren4482) {
                WriteLoopUnit((VisualAlarmDeviceWithSiren4482)LU, Indent);
            }
            else if (LU is SirenWithIsolator4487) {
                WriteLoopUnit((SirenWithIsolator4487)LU, Indent);
            }
            else if (LU is ASB4479) {
                WriteLoopUnit((ASB4479)LU, Indent);
            }
            else if (LU is SU1WithSCI4471) {
                WriteLoopUnit((SU1WithSCI4471)LU, Indent);
            }
            else if (LU is IO4460) {
                WriteLoopUnit((IO4460)LU, Indent);
            }
            else if (LU is ExitLight) {
                WriteLoopUnit((ExitLight)LU, Indent);
            }
            else if (LU is MultiDetectorWithCO4402) {
                WriteLoopUnit((MultiDetectorWithCO4402)LU, Indent);
            }
            else if (LU is OPT4301) {
                WriteLoopUnit((OPT4301)LU, Indent);
            }
            else if (LU is AMD4400) {
                WriteLoopUnit((AMD4400)LU, Indent);
            }
            else if (LU is AMD4400i) {
                WriteLoopUnit((AMD4400i)LU, Indent);
            }
            else if (LU is OPT4401) {
                WriteLoopUnit((OPT4401)LU, Indent);
            }
            else if (LU is OPT4401i) {
                WriteLoopUnit((OPT4401i)LU, Indent);
            }
            else if (LU is ADB2330) {
                WriteLoopUnit((ADB2330)LU, Indent);
            }
            else if ((LU is ION2300)) {
                WriteLoopUnit((ION2300)LU, Indent);
            }
            else if ((LU is OPT2304)) {
                WriteLoopUnit((OPT2304)LU, Indent);
            }
            else if ((LU is AHD3308)) {
                WriteLoopUnit((AHD3308)LU, Indent);
            }
            else if ((LU is AHD2340_2341)) {
                WriteLoopUnit((AHD2340_2341)LU, Indent);
            }
            else if ((LU is AMD4300)) {
                WriteLoopUnit((AMD4300)LU, Indent);
            }
            else if ((LU is MCP3333)) {
                WriteLoopUnit((MCP3333)LU, Indent);
            }
            else if ((LU is MCP2333)) {
                WriteLoopUnit((MCP2333)LU, Indent);
            }
            else if ((LU is MCP4433)) {
                WriteLoopUnit((MCP4433)LU, Indent);
            }
            else if ((LU is ZI12821)) {
                WriteLoopUnit((ZI12821)LU, Indent);
            }
            else if ((LU is SCI4415)) {
                WriteLoopUnit((SCI4415)LU, Indent);
            }
            else if ((LU is SCI4370)) {
                WriteLoopUnit((SCI4370)LU, Indent);
            }
            else if ((LU is EPS3366)) {
                WriteLoopUnit((EPS3366)LU, Indent);
            }
            else if ((LU is PowerSupply1204)) {
                WriteLoopUnit((PowerSupply1204)LU, Indent);
            }
            else if ((LU is PowerSupplyWithIsolator4466)) {
                WriteLoopUnit((PowerSupplyWithIsolator4466)LU, Indent);
            }
            else if ((LU is SU23364)) {
                WriteLoopUnit((SU23364)LU, Indent);
            }
            else if ((LU is SU24464)) {
                WriteLoopUnit((SU24464)LU, Indent);
            }
            else if ((LU is ASI3377)) {
                WriteLoopUnit((ASI3377)LU, Indent);
            }
            else if ((LU is ASI4477)) {
                WriteLoopUnit((ASI4477)LU, Indent);
            }
            else if ((LU is ASB3378)) {
                WriteLoopUnit((ASB3378)LU, Indent);
            }
            else if ((LU is ASB3379)) {
                WriteLoopUnit((ASB3379)LU, Indent);
            }
            else if ((LU is MIO3361)) {
                WriteLoopUnit((MIO3361)LU, Indent);
            }
            else if ((LU is MIO4461)) {
                WriteLoopUnit((MIO4461)LU, Indent);
            }
            else if ((LU is IOUnit4462)) {
                WriteLoopUnit((IOUnit4462)LU, Indent);
            }
            else if ((LU is MIO4461ForFanControl)) {
                WriteLoopUnit((MIO4461ForFanControl)LU, Indent);
            }
            else if ((LU is MIO3361ForFanControl)) {
                WriteLoopUnit((MIO3361ForFanControl)LU, Indent);
            }
            else if (LU is AddressableBeacon4380) {
                WriteLoopUnit((AddressableBeacon4380)LU, Indent);
            }
            else if (LU is VisualAlarmDevice4381) {
                WriteLoopUnit((VisualAlarmDevice4381)LU, Indent);
            }
            else if (LU is EnhancedLightIndicator4383) {
                WriteLoopUnit((EnhancedLightIndicator4383)LU, Indent);
            }
            else if (LU is LI4418) {
                WriteLoopUnit((LI4418)LU, Indent);
            }
            else if (LU is AddressableBaseStationForWirelessUnits4610) {
                WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent);
            }
            else if (LU is WirelessPhotoelectricSmokeDetector4601) {
                WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent);
            }
            else if (LU is WirelessMCP4614) {
                WriteLoopUnit((WirelessMCP4614)LU, Indent);
            }
            else if (LU is AlarmAcknowledgeFacilityControl) {
                WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent);
            }
            else if (LU is WirelessAlarmAcknowledgeFacilityControl) {
                WriteLoopUnit((WirelessAlarmAcknowledgeFacilityControl)LU, Indent);
            }
            else if (LU is AspectLazeer) {
                WriteLoopUnit((AspectLazeer)LU, Indent);
            }
            else if (LU is AspectNitroGrizzle) {
                WriteLoopUnit((AspectNitroGrizzle)LU, Indent);
            }
            else if (LU is GenericEightInEightOut) {
                // GenericEightInEightOut is checked last, so any earlier matching test takes
                // precedence over its writer.
                WriteGenericEightInEightOut((GenericEightInEightOut)LU, Indent);
            }
        }
    }
}
