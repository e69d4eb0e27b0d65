/*
 * Turns each kind of loop unit into a tagged text block. A block is a "START tag" line, then
 * key-value lines one tab deeper, then nested input, output or alarm-point lists written by
 * WriteInputs, WriteOutputs and WriteAlarmPoints, then a matching "END tag" line. The
 * WriteLoopUnit(LoopUnit) overload is the entry point: it tests the unit's runtime type against a
 * list of unit classes and casts it to choose the typed overload that writes it. Most typed
 * writers use a fixed tag, while the KeyLEDUnit and IOUnitBase writers get theirs from the unit's
 * numeric Type through GetStartEndTag. Each nesting level adds one tab to Indent, so the caller's
 * Indent sets the depth of the whole block.
 */
using System;
using Debug = BRARINIA.ZENRELIA.Debug;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Common;

using BRARINIA.ZENRELIA.Data.Units;

using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using System.Linq.Expressions;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_11 : IDocumentSerializer
    {
        /// <summary>
        /// Writes an ASB3378 block: ID and NAME, then the three priority sound types, then the
        /// unit's outputs. With Indent "\t" and Id 5, the first lines are "\tSTART ASB3378" and
        /// "\t\tID 5".
        /// </summary>
        private void WriteLoopUnit(ASB3378 LU, string Indent)
        {
            // The START and END lines carry the same tag, so the pair brackets everything written
            // between them; a tag changed in one place must be changed in the other.
            WL(Indent + "START ASB3378");
            {
                WL(Indent + "\t" + "ID " + LU.Id.ToString());
                WL(Indent + "\t" + "NAME " + LU.Name);

                WL(Indent + "\t" + "HIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
                WL(Indent + "\t" + "MEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
                WL(Indent + "\t" + "LOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());

                // Outputs get Indent plus one tab, so their block sits at the same depth as the
                // key lines above it.
                WriteOutputs(LU.GetOutputs(), Indent + "\t");
            }
            WL(Indent + "END ASB3378");
        }

        /// <summary>
        /// Same layout as the ASB3378 writer plus one HIGHSOUND line.
        /// </summary>
        private void WriteLoopUnit(ASB3379 LU, string Indent)
        {
            WL(Indent + "START ASB3379");
            {
                WL(Indent + "\t" + "ID " + LU.Id.ToString());
                WL(Indent + "\t" + "NAME " + LU.Name);

                WL(Indent + "\t" + "HIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
                WL(Indent + "\t" + "MEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
                WL(Indent + "\t" + "LOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());

                WriteOutputs(LU.GetOutputs(), Indent + "\t");

                // HIGHSOUND comes after the output list, so in the written block it follows the
                // nested outputs rather than the sound-type keys.
                WL(Indent + "\t" + "HIGHSOUND " + LU.HighSoundOutput.ToString());
            }
            WL(Indent + "END ASB3379");
        }

        /// <summary>
        /// The tag is IO4462, which differs from the class name. The block carries a sequence
        /// number under SCI and a serial number, and it lists inputs only, with no outputs.
        /// </summary>
        private void WriteLoopUnit(IOUnit4462 LU, string Indent)
        {
            WL(Indent + "START IO4462");
            {
                WL(Indent + "\t" + "ID " + LU.Id.ToString());

                WL(Indent + "\t" + "SCI " + LU.SequenceNumber.ToString());
                // Serial numbers are formatted with ToSaveString rather than ToString, as in every
                // writer here that stores a serial.
                WL(Indent + "\t" + "SERIAL " + LU.SerialNumber.ToSaveString());

                WL(Indent + "\t" + "NAME " + LU.Name);

                WriteInputs(LU.GetInputs(), Indent + "\t");
            }
            WL(Indent + "END IO4462");
        }

        /// <summary>
        /// Maps the numeric unit type codes 101 to 108 to the tag text used by the KeyLEDUnit and
        /// IOUnitBase writers. Codes 101 to 104 run in reverse: 104 gives DALRINOR1200 and 101
        /// gives DALRINOR1203. Codes 105 to 108 rise with the tag: 105 gives DALRINOR1207 and 108
        /// gives DALRINOR1210. Any other code returns "ERROR", so the unit is still written,
        /// bracketed by "START ERROR" and "END ERROR".
        /// </summary>
        private string GetStartEndTag(uint lutype)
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
        /// Takes its tag from the unit's Type, calling GetStartEndTag separately for the START and
        /// END lines, and writes inputs before outputs. Example: Type 107 produces "START
        /// DALRINOR1209" and "END DALRINOR1209".
        /// </summary>
        private void WriteLoopUnit(KeyLEDUnit LU, string Indent)
        {
            WL(Indent + "START " + GetStartEndTag(LU.Type));
            {
                WL(Indent + "\t" + "ID " + LU.Id.ToString());
                WL(Indent + "\t" + "NAME " + LU.Name);

                WriteInputs(LU.GetInputs(), Indent + "\t");
                WriteOutputs(LU.GetOutputs(), Indent + "\t");
            }
            WL(Indent + "END " + GetStartEndTag(LU.Type));
        }

        /// <summary>
        /// Same shape as the KeyLEDUnit writer, with an extra SCI line for the sequence number
        /// between ID and NAME.
        /// </summary>
        private void WriteLoopUnit(Units.Dalrinor.IOUnitBase LU, string Indent)
        {
            WL(Indent + "START " + GetStartEndTag(LU.Type));
            {
                WL(Indent + "\t" + "ID " + LU.Id.ToString());
                WL(Indent + "\t" + "SCI " + LU.SequenceNumber.ToString());
                WL(Indent + "\t" + "NAME " + LU.Name);

                WriteInputs(LU.GetInputs(), Indent + "\t");
                WriteOutputs(LU.GetOutputs(), Indent + "\t");
            }
            WL(Indent + "END " + GetStartEndTag(LU.Type));
        }

        /// <summary>
        /// Writes an MIO3361 block: ID and NAME, two short-circuit alarm flags, then inputs and
        /// outputs.
        /// </summary>
        private void WriteLoopUnit(MIO3361 LU, string Indent)
        {
            WL(Indent + "START MIO3361");
            {
                WL(Indent + "\t" + "ID " + LU.Id.ToString());
                WL(Indent + "\t" + "NAME " + LU.Name);

                // Key numbering is one-based while the index is zero-based: element 0 becomes
                // ALARMWHENSHORTCIRCUIT1 and element 1 becomes ALARMWHENSHORTCIRCUIT2.
                // AlarmAtShortCircuit must therefore hold at least two entries.
                WL(Indent + "\t" + "ALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
                WL(Indent + "\t" + "ALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());

                WriteInputs(LU.GetInputs(), Indent + "\t");
                WriteOutputs(LU.GetOutputs(), Indent + "\t");
            }
            WL(Indent + "END MIO3361");
        }

        /// <summary>
        /// Adds SCI and SERIAL to the MIO3361 layout. SCI sits between ID and NAME, and SERIAL
        /// follows the two short-circuit flags.
        /// </summary>
        private void WriteLoopUnit(MIO4461 LU, string Indent)
        {
            WL(Indent + "START MIO4461");
            {
                WL(Indent + "\t" + "ID " + LU.Id.ToString());
                WL(Indent + "\t" + "SCI " + LU.SequenceNumber.ToString());
                WL(Indent + "\t" + "NAME " + LU.Name);

                WL(Indent + "\t" + "ALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
                WL(Indent + "\t" + "ALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());

                WL(Indent + "\t" + "SERIAL " + LU.SerialNumber.ToSaveString());

                WriteInputs(LU.GetInputs(), Indent + "\t");
                WriteOutputs(LU.GetOutputs(), Indent + "\t");
            }
            WL(Indent + "END MIO4461");
        }

        /// <summary>
        /// EXITLIGHT block: ID, NAME and the LIGHTTYPE value, followed by inputs and outputs.
        /// </summary>
        private void WriteLoopUnit(ExitLight LU, string Indent)
        {
            WL(Indent + "START EXITLIGHT");
            {
                WL(Indent + "\t" + "ID " + LU.Id.ToString());
                WL(Indent + "\t" + "NAME " + LU.Name);

                WL(Indent + "\t" + "LIGHTTYPE " + LU.LightType.ToString());

                WriteInputs(LU.GetInputs(), Indent + "\t");
                WriteOutputs(LU.GetOutputs(), Indent + "\t");
            }
            WL(Indent + "END EXITLIGHT");
        }

        /// <summary>
        /// Fan-control form of the MIO3361 block. After ID, NAME and SUPERVISED it writes two
        /// optional references, then the outputs, then the fan settings. No inputs are written for
        /// this unit.
        /// </summary>
        private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO3361FORFANCONTROL");
            {
                WL(Indent + "\t" + "ID " + LU.Id.ToString());
                WL(Indent + "\t" + "NAME " + LU.Name);

                WL(Indent + "\t" + "SUPERVISED " + LU.InputSupervised.ToString());

                // FANCONTROL is written only when a fan control is attached, and it records that
                // control's SystemGlobalFanControlId rather than the object itself. A null
                // FanControl leaves the key out entirely.
                if (LU.FanControl != null)
                {
                    WL(Indent + "\t" + "FANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());
                }

                // FANPHASEFAULT is likewise left out when null, and it records only the referenced
                // object's Name.
                if (LU.FanPhaseFault != null)
                {
                    WL(Indent + "\t" + "FANPHASEFAULT " + LU.FanPhaseFault.Name);
                }

                WriteOutputs(LU.GetOutputs(), Indent + "\t");

                // These six settings are written after the outputs, so they follow the nested
                // output list inside the block.
                WL(Indent + "\t" + "SUPPLYAIRFAN " + LU.SupplyAirFan.ToString());
                WL(Indent + "\t" + "LATCHOUTPUT " + LU.OutputLatched.ToString());
                WL(Indent + "\t" + "LATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());

                WL(Indent + "\t" + "ENHANCED " + LU.EnhancedFanControl.ToString());
                WL(Indent + "\t" + "FAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());
                WL(Indent + "\t" + "ACTIVATION " + LU.Activation.ToString());
            }
            WL(Indent + "END MIO3361FORFANCONTROL");
        }

        /// <summary>
        /// Differs from the MIO3361 fan-control writer in two ways: it adds SCI and SERIAL after
        /// SUPERVISED, and it writes inputs as well as outputs before the fan settings.
        /// </summary>
        private void WriteLoopUnit(MIO4461ForFanControl LU, string Indent)
        {
            WL(Indent + "START MIO4461FORFANCONTROL");
            {
                WL(Indent + "\t" + "ID " + LU.Id.ToString());
                WL(Indent + "\t" + "NAME " + LU.Name);

                WL(Indent + "\t" + "SUPERVISED " + LU.InputSupervised.ToString());

                WL(Indent + "\t" + "SCI " + LU.SequenceNumber.ToString());
                WL(Indent + "\t" + "SERIAL " + LU.SerialNumber.ToSaveString());


                // Same optional references as the MIO3361 fan-control writer; each line appears
                // only when its object is non-null.
                if (LU.FanControl != null)
                {
                    WL(Indent + "\t" + "FANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());
                }

                if (LU.FanPhaseFault != null)
                {
                    WL(Indent + "\t" + "FANPHASEFAULT " + LU.FanPhaseFault.Name);
                }

                WriteInputs(LU.GetInputs(), Indent + "\t");
                WriteOutputs(LU.GetOutputs(), Indent + "\t");

                WL(Indent + "\t" + "SUPPLYAIRFAN " + LU.SupplyAirFan.ToString());
                WL(Indent + "\t" + "LATCHOUTPUT " + LU.OutputLatched.ToString());
                WL(Indent + "\t" + "LATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());

                WL(Indent + "\t" + "ENHANCED " + LU.EnhancedFanControl.ToString());
                WL(Indent + "\t" + "FAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());
                WL(Indent + "\t" + "ACTIVATION " + LU.Activation.ToString());
            }
            WL(Indent + "END MIO4461FORFANCONTROL");
        }

        /// <summary>
        /// Output-only block under tag AB4380, containing ID, NAME and outputs.
        /// </summary>
        private void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
        {
            WL(Indent + "START AB4380");
            {
                WL(Indent + "\t" + "ID " + LU.Id.ToString());
                WL(Indent + "\t" + "NAME " + LU.Name);

                WriteOutputs(LU.GetOutputs(), Indent + "\t");
            }
            WL(Indent + "END AB4380");
        }

        /// <summary>
        /// Writes the sequence number under the key SEQUENCENUMBER, as the 4610 writer also does,
        /// whereas the IO4462, IOUnitBase and MIO4461 writers use SCI. MLAR and the outputs follow.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDevice4381 LU, string Indent)
        {
            WL(Indent + "START VAD4381");
            {
                WL(Indent + "\t" + "ID " + LU.Id.ToString());
                WL(Indent + "\t" + "NAME " + LU.Name);

                WL(Indent + "\t" + "SEQUENCENUMBER " + LU.SequenceNumber.ToString());
                WL(Indent + "\t" + "MLAR " + LU.MLAR.ToString());

                WriteOutputs(LU.GetOutputs(), Indent + "\t");
            }
            WL(Indent + "END VAD4381");
        }

        /// <summary>
        /// Output-only block under tag LI4383, with the same shape as the AB4380 writer.
        /// </summary>
        private void WriteLoopUnit(EnhancedLightIndicator4383 LU, string Indent)
        {
            WL(Indent + "START LI4383");
            {
                WL(Indent + "\t" + "ID " + LU.Id.ToString());
                WL(Indent + "\t" + "NAME " + LU.Name);

                WriteOutputs(LU.GetOutputs(), Indent + "\t");
            }
            WL(Indent + "END LI4383");
        }

        /// <summary>
        /// Output-only block like LI4383 plus a SERIAL line formatted by ToSaveString.
        /// </summary>
        private void WriteLoopUnit(LI4418 LU, string Indent)
        {
            WL(Indent + "START LI4418");
            {
                WL(Indent + "\t" + "ID " + LU.Id.ToString());
                WL(Indent + "\t" + "NAME " + LU.Name);
                WL(Indent + "\t" + "SERIAL " + LU.SerialNumber.ToSaveString());

                WriteOutputs(LU.GetOutputs(), Indent + "\t");
            }
            WL(Indent + "END LI4418");
        }

        /// <summary>
        /// Block under the purely numeric tag 4610. It writes only ID, NAME and SEQUENCENUMBER,
        /// with no inputs, outputs or alarm points.
        /// </summary>
        private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
        {
            WL(Indent + "START 4610");
            {
                WL(Indent + "\t" + "ID " + LU.Id.ToString());
                WL(Indent + "\t" + "NAME " + LU.Name);
                WL(Indent + "\t" + "SEQUENCENUMBER " + LU.SequenceNumber.ToString());
            }
            WL(Indent + "END 4610");
        }

        /// <summary>
        /// Block under tag 4601: alarm points come first, then the three priority sound types, then
        /// outputs.
        /// </summary>
        private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
        {
            WL(Indent + "START 4601");
            {
                WL(Indent + "\t" + "ID " + LU.Id.ToString());
                WL(Indent + "\t" + "NAME " + LU.Name);

                // WriteAlarmPoints gets the same one-tab-deeper indent as the input and output
                // writers.
                WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");

                WL(Indent + "\t" + "HIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
                WL(Indent + "\t" + "MEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
                WL(Indent + "\t" + "LOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());

                WriteOutputs(LU.GetOutputs(), Indent + "\t");
            }
            WL(Indent + "END 4601");
        }

        /// <summary>
        /// Block under tag 4614 holding only ID, NAME and the alarm points.
        /// </summary>
        private void WriteLoopUnit(WirelessMCP4614 LU, string Indent)
        {
            WL(Indent + "START 4614");
            {
                WL(Indent + "\t" + "ID " + LU.Id.ToString());
                WL(Indent + "\t" + "NAME " + LU.Name);

                WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            }
            WL(Indent + "END 4614");
        }

        /// <summary>
        /// When LU is null nothing is written, so a missing unit leaves no START/END pair at all.
        /// </summary>
        private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
        {
            if (LU != null)
            {
                WL(Indent + "START AAFC");
                {
                    WL(Indent + "\t" + "ID " + LU.Id.ToString());
                    WL(Indent + "\t" + "NAME " + LU.Name);

                    // AAFZONE is the key for the AAFCZone property, and TYPE holds AAFCType.
                    WL(Indent + "\t" + "AAFZONE " + LU.AAFCZone.ToString());
                    WL(Indent + "\t" + "TYPE " + LU.AAFCType.ToString());

                    // ZONEADDRESSES is a sub-block with its own START and END lines. Its values
                    // carry no keys and sit two tabs deep, so position alone tells them apart: ten
                    // lines, zone then address for entries 0 to 4. Example with Indent "" and
                    // entry 0 holding zone 3 and address 12: "\t\t3" then "\t\t12".
                    WL(Indent + "\t" + "START ZONEADDRESSES");
                    // The count is fixed at five whatever the size of ZoneAddresses. The
                    // collection must therefore hold at least five entries, and any entries past
                    // the fifth are not written.
                    for (int u = 0; u < 5; u++)
                    {
                        WL(Indent + "\t\t" + LU.ZoneAddresses[u].Zone.ToString());
                        WL(Indent + "\t\t" + LU.ZoneAddresses[u].Address.ToString());
                    }

                    WL(Indent + "\t" + "END ZONEADDRESSES");
                }
                WL(Indent + "END AAFC");
            }
        }

        /// <summary>
        /// Wireless form of the AAFC writer. It has the same null check and the same five
        /// zone/address pairs, but no TYPE line.
        /// </summary>
        private void WriteLoopUnit(WirelessAlarmAcknowledgeFacilityControl LU, string Indent)
        {
            if (LU != null)
            {
                WL(Indent + "START WAAFC");
                {
                    WL(Indent + "\t" + "ID " + LU.Id.ToString());
                    WL(Indent + "\t" + "NAME " + LU.Name);

                    WL(Indent + "\t" + "AAFZONE " + LU.AAFCZone.ToString());

                    WL(Indent + "\t" + "START ZONEADDRESSES");
                    for (int u = 0; u < 5; u++)
                    {
                        WL(Indent + "\t\t" + LU.ZoneAddresses[u].Zone.ToString());
                        WL(Indent + "\t\t" + LU.ZoneAddresses[u].Address.ToString());
                    }

                    WL(Indent + "\t" + "END ZONEADDRESSES");
                }
                WL(Indent + "END WAAFC");
            }
        }

        /// <summary>
        /// Entry point for any unit: it tests LU's runtime type against each listed unit class and
        /// hands it to the matching typed overload. The casts choose the typed overload at compile
        /// time; calling WriteLoopUnit(LU, Indent) on the LoopUnit variable itself would choose
        /// this method again and recurse. A null LU fails every "is" test and writes nothing, as
        /// does a unit whose type is not listed.
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            if (LU is KeyLEDUnit)
            {
                WriteLoopUnit((KeyLEDUnit)LU, Indent);                
            }

            // From here down to the AspectNitroGrizzle test, each branch returns after writing, so
            // only the first matching test runs. A class that derives from another class in this
            // list must be tested above its base, or it would be written by the base's writer.
            if (LU is Units.Dalrinor.IOUnitBase)
            {
                WriteLoopUnit((Units.Dalrinor.IOUnitBase)LU, Indent);
                return;
            }

            if (LU is Repeater4585)
            {
                WriteLoopUnit((Repeater4585)LU, Indent);
                return;
            }

            if (LU is VisualAlarmDevice4480)
            {
                WriteLoopUnit((VisualAlarmDevice4480)LU, Indent);
                return;
            }

            if (LU is VisualAlarmDeviceWithSiren4482)
            {
                WriteLoopUnit((VisualAlarmDeviceWithSiren4482)LU, Indent);
                return;
            }

            if (LU is SirenWithIsolator4487)
            {
                WriteLoopUnit((SirenWithIsolator4487)LU, Indent);
                return;
            }

            if (LU is ASB4479)
            {
                WriteLoopUnit((ASB4479)LU, Indent);
                return;
            }

            if (LU is SU1WithSCI4471)
            {
                WriteLoopUnit((SU1WithSCI4471)LU, Indent);
                return;
            }

            // The pattern variable yields the typed value directly, doing the same job as the
            // casts in the other branches.
            if (LU is IO4460 IO4460)
            {
                WriteLoopUnit(IO4460, Indent);
                return;
            }

            if (LU is ExitLight)
            {
                WriteLoopUnit((ExitLight)LU, Indent);
                return;
            }

            if (LU is MultiDetectorWithCO4402)
            {
                WriteLoopUnit((MultiDetectorWithCO4402)LU, Indent);
                return;
            }

            if (LU is OPT4301)
            {
                WriteLoopUnit((OPT4301)LU, Indent);
                return;
            }

            if (LU is AMD4400)
            {
                WriteLoopUnit((AMD4400)LU, Indent);
                return;
            }

            if (LU is AMD4400i)
            {
                WriteLoopUnit((AMD4400i)LU, Indent);
                return;
            }

            if (LU is OPT4401)
            {
                WriteLoopUnit((OPT4401)LU, Indent);
                return;
            }

            if (LU is OPT4401i)
            {
                WriteLoopUnit((OPT4401i)LU, Indent);
                return;
            }

            if (LU is ADB2330)
            {
                WriteLoopUnit((ADB2330)LU, Indent);
                return;
            }

            if (LU is ION2300)
            {
                WriteLoopUnit((ION2300)LU, Indent);
                return;
            }

            if (LU is OPT2304)
            {
                WriteLoopUnit((OPT2304)LU, Indent);
                return;
            }

            if (LU is AHD3308)
            {
                WriteLoopUnit((AHD3308)LU, Indent);
                return;
            }

            if (LU is AHD2340_2341)
            {
                WriteLoopUnit((AHD2340_2341)LU, Indent);
                return;
            }

            if (LU is AMD4300)
            {
                WriteLoopUnit((AMD4300)LU, Indent);
                return;
            }

            if (LU is MCP3333)
            {
                WriteLoopUnit((MCP3333)LU, Indent);
                return;
            }

            if (LU is MCP2333)
            {
                WriteLoopUnit((MCP2333)LU, Indent);
                return;
            }

            if (LU is MCP4433)
            {
                WriteLoopUnit((MCP4433)LU, Indent);
                return;
            }

            if (LU is ZI12821)
            {
                WriteLoopUnit((ZI12821)LU, Indent);
                return;
            }

            if (LU is SCI4415)
            {
                WriteLoopUnit((SCI4415)LU, Indent);
                return;
            }

            if (LU is SCI4370)
            {
                WriteLoopUnit((SCI4370)LU, Indent);
                return;
            }

            if (LU is EPS3366)
            {
                WriteLoopUnit((EPS3366)LU, Indent);
                return;
            }

            if (LU is Units.Dalrinor.PowerSupply1204)
            {
                WriteLoopUnit((Units.Dalrinor.PowerSupply1204)LU, Indent);
                return;
            }

            if (LU is PowerSupplyWithIsolator4466)
            {
                WriteLoopUnit((PowerSupplyWithIsolator4466)LU, Indent);
                return;
            }

            if (LU is SU23364)
            {
                WriteLoopUnit((SU23364)LU, Indent);
                return;
            }

            if (LU is SU24464)
            {
                WriteLoopUnit((SU24464)LU, Indent);
                return;
            }

            if (LU is ASI3377)
            {
                WriteLoopUnit((ASI3377)LU, Indent);
                return;
            }

            if (LU is ASI4477)
            {
                WriteLoopUnit((ASI4477)LU, Indent);
                return;
            }

            if (LU is ASB3378)
            {
                WriteLoopUnit((ASB3378)LU, Indent);
                return;
            }

            if (LU is ASB3379)
            {
                WriteLoopUnit((ASB3379)LU, Indent);
                return;
            }

            if (LU is MIO3361)
            {
                WriteLoopUnit((MIO3361)LU, Indent);
                return;
            }

            if (LU is MIO4461)
            {
                WriteLoopUnit((MIO4461)LU, Indent);
                return;
            }

            if (LU is IOUnit4462)
            {
                WriteLoopUnit((IOUnit4462)LU, Indent);
                return;
            }

            if (LU is MIO4461ForFanControl)
            {
                WriteLoopUnit((MIO4461ForFanControl)LU, Indent);
                return;
            }

            if (LU is MIO3361ForFanControl)
            {
                WriteLoopUnit((MIO3361ForFanControl)LU, Indent);
                return;
            }

            if (LU is AddressableBeacon4380)
            {
                WriteLoopUnit((AddressableBeacon4380)LU, Indent);
                return;
            }

            if (LU is VisualAlarmDevice4381)
            {
                WriteLoopUnit((VisualAlarmDevice4381)LU, Indent);
                return;
            }

            if (LU is EnhancedLightIndicator4383)
            {
                WriteLoopUnit((EnhancedLightIndicator4383)LU, Indent);
                return;
            }

            if (LU is LI4418)
            {
                WriteLoopUnit((LI4418)LU, Indent);
                return;
            }
            
            if (LU is AddressableBaseStationForWirelessUnits4610)
            {
                WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent);
                return;
            }
            
            if (LU is WirelessPhotoelectricSmokeDetector4601)
            {
                WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent);
                return;
            }

            if (LU is WirelessMCP4614)
            {
                WriteLoopUnit((WirelessMCP4614)LU, Indent);
                return;
            }

            if (LU is AlarmAcknowledgeFacilityControl)
            {
                WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent);
                return;
            }

            if (LU is WirelessAlarmAcknowledgeFacilityControl)
            {
                WriteLoopUnit((WirelessAlarmAcknowledgeFacilityControl)LU, Indent);
                return;
            }

            if (LU is AspectLazeer)
            {
                WriteLoopUnit((AspectLazeer)LU, Indent);
                return;
            }

            if (LU is AspectNitroGrizzle)
            {
                WriteLoopUnit((AspectNitroGrizzle)LU, Indent);
                return;
            }

            // GenericEightInEightOut is written by its own method, WriteGenericEightInEightOut,
            // rather than by a WriteLoopUnit overload. As the last test, it needs no return after
            // it.
            if (LU is GenericEightInEightOut)
            {
                WriteGenericEightInEightOut((GenericEightInEightOut)LU, Indent);
            }
        }
    }
}
