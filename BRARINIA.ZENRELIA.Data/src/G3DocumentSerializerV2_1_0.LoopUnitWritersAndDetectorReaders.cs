/*
 * Loop units are saved as indented text blocks, each framed by a "START tag" and an "END tag" line
 * and holding "KEY value" lines. Some units can also be read back from such blocks. WriteLoopUnits
 * opens a LOOPUNITS block and hands each unit to the LoopUnit-typed WriteLoopUnit, which tests the
 * runtime type and calls the matching typed overload. Nested collections are passed to
 * WriteOutputs, WriteInputs, WriteAlarmPoints, WriteZoneLineAlarmPoints or WriteAlgorithmDataList.
 * The Read methods take tokenized lines from NextLine until CheckEnd sees their END tag or input
 * runs out, set properties by key, and hand nested START blocks to the matching list reader.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_1_0 : IDocumentSerializer
    {
        // LoopUnits.

        private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            // Writes the fan-control variant of MIO3361. Scalar keys sit on both sides of the
            // nested outputs block, so any reader must accept keys before and after a nested
            // START/END pair.
            SW.WriteLine(Indent + "START MIO3361FORFANCONTROL");
            SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            SW.WriteLine(Indent + "\t" + "SUPERVISED" + " " + LU.InputSupervised.ToString());
            // FanControl is optional and is stored only by its SystemGlobalFanControlId. When it
            // is null the FANCONTROL line is left out entirely rather than written with an empty
            // value.
            if (LU.FanControl != null) { SW.WriteLine(Indent + "\t" + "FANCONTROL" + " " + LU.FanControl.SystemGlobalFanControlId.ToString()); }
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            SW.WriteLine(Indent + "\t" + "LATCHOUTPUT" + " " + LU.OutputLatched.ToString());
            SW.WriteLine(Indent + "\t" + "LATCHOUTPUTSTOPRELAY" + " " + LU.OutputStopRelayLatched.ToString());
            SW.WriteLine(Indent + "\t" + "ENHANCED" + " " + LU.EnhancedFanControl.ToString());
            SW.WriteLine(Indent + "\t" + "FAULTDETECTIONTIME" + " " + LU.FaultDetectionTime.ToString());
            SW.WriteLine(Indent + "\t" + "ACTIVATION" + " " + LU.Activation.ToString());
            SW.WriteLine(Indent + "END MIO3361FORFANCONTROL");
        }

        /// <summary>
        /// The block tag here is AB4380, not the class name, and a reader has to match that tag.
        /// The unit carries only ID, NAME and one outputs block nested a tab deeper.
        /// </summary>
        private void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AB4380");
            _SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END AB4380");
        }

        /// <summary>
        /// Same frame as the beacon writer, with the block tag LI4383.
        /// </summary>
        private void WriteLoopUnit(EnhancedLightIndicator4383 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START LI4383");
            _SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END LI4383");
        }

        /// <summary>
        /// Numbered units from 9901 onwards use the bare number as their tag. A unit with only
        /// outputs, like this one, writes an outputs block after NAME.
        /// </summary>
        private void WriteLoopUnit(TwoOutputs9901 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9901");
            _SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9901");
        }

        /// <summary>
        /// Inputs-only counterpart of the 9901 writer.
        /// </summary>
        private void WriteLoopUnit(TwoInputs9902 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9902");
            _SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9902");
        }

        /// <summary>
        /// Alarm points get "\t" + Indent, with the tab put in front rather than after. For an
        /// indent made only of tabs both give the same string.
        /// </summary>
        private void WriteLoopUnit(ZoneInterface9903 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9903");
            _SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END 9903");
        }

        /// <summary>
        /// Inputs are written before outputs. The 9915 writer keeps the same order.
        /// </summary>
        private void WriteLoopUnit(TwoOutputsTwoInputs9904 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9904");
            _SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9904");
        }

        /// <summary>
        /// USED0 to USED3 are read from fixed indexes 0 to 3, so ZoneIsUsed must hold at least four
        /// entries here. The loops below then walk its whole length.
        /// </summary>
        private void WriteLoopUnit(ZoneInterfaceFor4Zones9905 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9905");
            _SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            _SW.WriteLine(Indent + "\t" + "USED0" + " " + LU.ZoneIsUsed[0].ToString());
            _SW.WriteLine(Indent + "\t" + "USED1" + " " + LU.ZoneIsUsed[1].ToString());
            _SW.WriteLine(Indent + "\t" + "USED2" + " " + LU.ZoneIsUsed[2].ToString());
            _SW.WriteLine(Indent + "\t" + "USED3" + " " + LU.ZoneIsUsed[3].ToString());
            // Unused zones get a fresh default ZoneLineAlarmPoint so WriteZoneLineAlarmPoints
            // receives an object in every slot. ZoneLineAlarmPoints must be at least as long as
            // ZoneIsUsed. For example, with ZoneIsUsed {true,false,true,false}, slots 1 and 3 are
            // filled before writing.
            for (int zone = 0; zone < LU.ZoneIsUsed.Length; zone++)
            {
                if (!LU.ZoneIsUsed[zone])
                {
                    LU.ZoneLineAlarmPoints[zone] = new ZoneLineAlarmPoint();
                }
            }
            WriteZoneLineAlarmPoints(LU.ZoneLineAlarmPoints, "\t" + Indent);
            // Unused slots are set back to null, so after saving the unit again holds null in
            // every unused zone. An object that was in an unused slot before the call is replaced
            // and ends up null too.
            for (int zone = 0; zone < LU.ZoneIsUsed.Length; zone++)
            {
                if (!LU.ZoneIsUsed[zone])
                {
                    LU.ZoneLineAlarmPoints[zone] = null;
                }
            }
            _SW.WriteLine(Indent + "END 9905");
        }

        /// <summary>
        /// Alarm device unit: ID, NAME and an outputs block only.
        /// </summary>
        private void WriteLoopUnit(AlarmDeviceUnit9906 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9906");
            _SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9906");
        }

        /// <summary>
        /// No nested blocks: the 9907 block holds only ID and NAME.
        /// </summary>
        private void WriteLoopUnit(IsolatorForPowerSupply9907 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9907");
            _SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            _SW.WriteLine(Indent + "END 9907");
        }

        /// <summary>
        /// The single AlgorithmData is wrapped in a one-element array so the list writer can be
        /// reused. ReadOPT4301 reads its algorithm data through the same kind of wrapper.
        /// </summary>
        private void WriteLoopUnit(OpticalSmokeDetector9909 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9909");
            _SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END 9909");
        }

        /// <summary>
        /// Same layout as 9909, but the data written is HeatAlgorithmData.
        /// </summary>
        private void WriteLoopUnit(AHD9910 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9910");
            _SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WriteAlgorithmDataList(new AlgorithmData[] { LU.HeatAlgorithmData }, "\t" + Indent);
            _SW.WriteLine(Indent + "END 9910");
        }

        /// <summary>
        /// MCP9911 writes only its alarm points after ID and NAME.
        /// </summary>
        private void WriteLoopUnit(MCP9911 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9911");
            _SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END 9911");
        }

        private void WriteLoopUnit(FourOutputs9912 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9912");
            _SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9912");
        }

        /// <summary>
        /// Inputs-only unit, laid out like 9902 with the tag 9913.
        /// </summary>
        private void WriteLoopUnit(EightInputs9913 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9913");
            _SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9913");
        }

        private void WriteLoopUnit(TwoOutputsTwoInputs9915 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9915");
            _SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END 9915");
        }

        /// <summary>
        /// Base station block with a SEQUENCENUMBER line after NAME, which Read4610 reads back.
        /// </summary>
        private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
        {
            SW.WriteLine(Indent + "START 4610");
            SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            SW.WriteLine(Indent + "\t" + "SEQUENCENUMBER" + " " + LU.SequenceNumber.ToString());
            SW.WriteLine(Indent + "END 4610");
        }

        /// <summary>
        /// Order is alarm points, then three sound types, then outputs. Read4601 matches each line
        /// by its key, so it does not rely on this order.
        /// </summary>
        private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
        {
            SW.WriteLine(Indent + "START 4601");
            SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
            SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            // Enum ToString writes the member name, or the number for an undefined value. Read4601
            // turns it back with Enum.Parse, which accepts either form but throws on anything
            // else.
            _SW.WriteLine(Indent + "\t" + "HIGHPRIORITYSOUNDTYPE" + " " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\t" + "MEDPRIORITYSOUNDTYPE" + " " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\t" + "LOWPRIORITYSOUNDTYPE" + " " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            SW.WriteLine(Indent + "END 4601");
        }

        /// <summary>
        /// A null unit writes nothing at all, not even the START and END lines.
        /// </summary>
        private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
        {
            if (LU != null)
            {
                SW.WriteLine(Indent + "START AAFC");
                SW.WriteLine(Indent + "\t" + "ID" + " " + LU.Id.ToString());
                SW.WriteLine(Indent + "\t" + "NAME" + " " + LU.Name);
                SW.WriteLine(Indent + "\t" + "AAFZONE" + " " + LU.AAFCZone.ToString());
                SW.WriteLine(Indent + "\t" + "START ZONEADDRESSES");
                // Exactly five zone/address pairs are written as bare value lines with no key,
                // zone first and then address. ZoneAddresses therefore needs at least five
                // entries, and a reader must rely on position. Five entries give ten lines.
                for (int zoneAddress = 0; zoneAddress < 5; zoneAddress++)
                {
                    SW.WriteLine(Indent + "\t\t" + LU.ZoneAddresses[zoneAddress].Zone.ToString());
                    SW.WriteLine(Indent + "\t\t" + LU.ZoneAddresses[zoneAddress].Address.ToString());
                }
                SW.WriteLine(Indent + "\t" + "END ZONEADDRESSES");
                SW.WriteLine(Indent + "END AAFC");
            }
        }

        /// <summary>
        /// The first is test that matches wins, so a type derived from a type listed above it would
        /// go to that earlier overload. Each cast has a concrete compile-time type, so it binds to
        /// the typed overload and not back to this one. A unit that matches none of the tests,
        /// including null, produces no output.
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            if (LU is ExitLight)
            {
                this.WriteLoopUnit((ExitLight)LU, Indent);
            }
            else if (LU is MultiDetectorWithCO4402)
            {
                this.WriteLoopUnit((MultiDetectorWithCO4402)LU, Indent);
            }
            else if (LU is OPT4301)
            {
                this.WriteLoopUnit((OPT4301)LU, Indent);
            }
            else if (LU is AMD4400)
            {
                this.WriteLoopUnit((AMD4400)LU, Indent);
            }
            else if (LU is OPT4401)
            {
                this.WriteLoopUnit((OPT4401)LU, Indent);
            }
            else if (LU is ADB2330)
            {
                this.WriteLoopUnit((ADB2330)LU, Indent);
            }
            else if (LU is ION2300)
            {
                this.WriteLoopUnit((ION2300)LU, Indent);
            }
            else if (LU is OPT2304)
            {
                this.WriteLoopUnit((OPT2304)LU, Indent);
            }
            else if (LU is AHD3308)
            {
                this.WriteLoopUnit((AHD3308)LU, Indent);
            }
            else if (LU is AHD2340_2341)
            {
                this.WriteLoopUnit((AHD2340_2341)LU, Indent);
            }
            else if (LU is AMD4300)
            {
                this.WriteLoopUnit((AMD4300)LU, Indent);
            }
            else if (LU is MCP3333)
            {
                this.WriteLoopUnit((MCP3333)LU, Indent);
            }
            else if (LU is MCP2333)
            {
                this.WriteLoopUnit((MCP2333)LU, Indent);
            }
            else if (LU is MCP4433)
            {
                this.WriteLoopUnit((MCP4433)LU, Indent);
            }
            else if (LU is ZI12821)
            {
                this.WriteLoopUnit((ZI12821)LU, Indent);
            }
            else if (LU is SCI4370)
            {
                this.WriteLoopUnit((SCI4370)LU, Indent);
            }
            else if (LU is EPS3366)
            {
                this.WriteLoopUnit((EPS3366)LU, Indent);
            }
            else if (LU is SU23364)
            {
                this.WriteLoopUnit((SU23364)LU, Indent);
            }
            else if (LU is ASI3377)
            {
                this.WriteLoopUnit((ASI3377)LU, Indent);
            }
            else if (LU is ASI4477)
            {
                this.WriteLoopUnit((ASI4477)LU, Indent);
            }
            else if (LU is ASB3378)
            {
                this.WriteLoopUnit((ASB3378)LU, Indent);
            }
            else if (LU is ASB3379)
            {
                this.WriteLoopUnit((ASB3379)LU, Indent);
            }
            else if (LU is MIO3361)
            {
                this.WriteLoopUnit((MIO3361)LU, Indent);
            }
            else if (LU is MIO3361ForFanControl)
            {
                this.WriteLoopUnit((MIO3361ForFanControl)LU, Indent);
            }
            else if (LU is AddressableBeacon4380)
            {
                this.WriteLoopUnit((AddressableBeacon4380)LU, Indent);
            }
            else if (LU is EnhancedLightIndicator4383)
            {
                this.WriteLoopUnit((EnhancedLightIndicator4383)LU, Indent);
            }
            else if (LU is TwoOutputs9901)
            {
                this.WriteLoopUnit((TwoOutputs9901)LU, Indent);
            }
            else if (LU is TwoInputs9902)
            {
                this.WriteLoopUnit((TwoInputs9902)LU, Indent);
            }
            else if (LU is ZoneInterface9903)
            {
                this.WriteLoopUnit((ZoneInterface9903)LU, Indent);
            }
            else if (LU is TwoOutputsTwoInputs9904)
            {
                this.WriteLoopUnit((TwoOutputsTwoInputs9904)LU, Indent);
            }
            else if (LU is ZoneInterfaceFor4Zones9905)
            {
                this.WriteLoopUnit((ZoneInterfaceFor4Zones9905)LU, Indent);
            }
            else if (LU is AlarmDeviceUnit9906)
            {
                this.WriteLoopUnit((AlarmDeviceUnit9906)LU, Indent);
            }
            else if (LU is IsolatorForPowerSupply9907)
            {
                this.WriteLoopUnit((IsolatorForPowerSupply9907)LU, Indent);
            }
            else if (LU is OpticalSmokeDetector9909)
            {
                this.WriteLoopUnit((OpticalSmokeDetector9909)LU, Indent);
            }
            else if (LU is AHD9910)
            {
                this.WriteLoopUnit((AHD9910)LU, Indent);
            }
            else if (LU is MCP9911)
            {
                this.WriteLoopUnit((MCP9911)LU, Indent);
            }
            else if (LU is FourOutputs9912)
            {
                this.WriteLoopUnit((FourOutputs9912)LU, Indent);
            }
            else if (LU is EightInputs9913)
            {
                this.WriteLoopUnit((EightInputs9913)LU, Indent);
            }
            else if (LU is TwoOutputsTwoInputs9915)
            {
                this.WriteLoopUnit((TwoOutputsTwoInputs9915)LU, Indent);
            }
            else if (LU is AddressableBaseStationForWirelessUnits4610)
            {
                this.WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent);
            }
            else if (LU is WirelessPhotoelectricSmokeDetector4601)
            {
                this.WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent);
            }
            else if (LU is AlarmAcknowledgeFacilityControl)
            {
                // This branch is only reached with a non-null unit, because is returns false for
                // null.
                this.WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent);
            }
            else if (LU is AspectLazeer)
            {
                this.WriteLoopUnit((AspectLazeer)LU, Indent);
            }
            else if (LU is AspectNitroGrizzle)
            {
                this.WriteLoopUnit((AspectNitroGrizzle)LU, Indent);
            }
        }

        /// <summary>
        /// Each unit is indented one tab deeper than the LOOPUNITS frame. An empty collection
        /// writes just the START and END lines.
        /// </summary>
        private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
        {
            _SW.WriteLine(Indent + "START LOOPUNITS");
            foreach (LoopUnit LU in LoopUnits)
            {
                WriteLoopUnit(LU, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END LOOPUNITS");
        }

        /// <summary>
        /// Reads lines from the next one onward as the body of a 4601 block. It stops at END 4601,
        /// a null token array (end of input) or an empty line, and returns the unit as filled so
        /// far. Unknown keys are skipped. The sound-type and START branches read Tokens[1], so such
        /// a line without a second token throws.
        /// </summary>
        private LoopUnit Read4601()
        {
            string Name = string.Empty;
            uint Id = 0;

            WirelessPhotoelectricSmokeDetector4601 result = new WirelessPhotoelectricSmokeDetector4601();

            string[] Tokens = NextLine();
            while ((Tokens != null && Tokens.Length > 0) && !CheckEnd(Tokens, "4601"))
            {
                // Name and Id are filled through Assign and then copied into the unit. A repeated
                // key simply overwrites the earlier value.
                if (Tokens[0] == "NAME") { Assign(ref Name, Tokens); result.Name = Name; }
                else if (Tokens[0] == "ID") { Assign(ref Id, Tokens); result.Id = Id; }
                else if (Tokens[0] == "HIGHPRIORITYSOUNDTYPE") { result.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Tokens[1]); }
                else if (Tokens[0] == "LOWPRIORITYSOUNDTYPE") { result.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Tokens[1]); }
                else if (Tokens[0] == "MEDPRIORITYSOUNDTYPE") { result.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), Tokens[1]); }
                else if (Tokens[0] == "START")
                {
                    // Nested OUTPUTS and ALARMPOINTS blocks are handed to their list readers
                    // together with the unit's own collections. Any other START block inside 4601
                    // is ignored line by line.
                    if (Tokens[1] == "OUTPUTS") { this.ReadOutputs(result.GetOutputs()); }
                    else if (Tokens[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(result.GetAlarmPoints());
                        // After the block is read, each alarm point's Parent is set to this unit,
                        // linking it back to its owner.
                        foreach (AlarmPoint _AP in result.GetAlarmPoints()) { _AP.Parent = result; }
                    }
                }
                Tokens = NextLine();
            }

            return result;

        }

        /// <summary>
        /// Parses a 4610 block with the same stopping rules as Read4601.
        /// </summary>
        private LoopUnit Read4610()
        {
            string Name = string.Empty;
            uint Id = 0;

            AddressableBaseStationForWirelessUnits4610 result = new AddressableBaseStationForWirelessUnits4610();

            string[] Tokens = NextLine();
            while ((Tokens != null && Tokens.Length > 0) && !CheckEnd(Tokens, "4610"))
            {
                if (Tokens[0] == "NAME") { Assign(ref Name, Tokens); result.Name = Name; }
                else if (Tokens[0] == "ID") { Assign(ref Id, Tokens); result.Id = Id; }
                else if (Tokens[0] == "SEQUENCENUMBER") { Assign(ref Id, Tokens); result.SequenceNumber = Id; }
                Tokens = NextLine();
            }

            return result;

        }

        /// <summary>
        /// Reads an OPT4301 block up to END OPT4301, handling NAME, ID and the nested ALARMPOINTS
        /// and ALGORITHMDATALIST blocks.
        /// </summary>
        private LoopUnit ReadOPT4301()
        {
            string Name = string.Empty;
            uint Id = 0;

            OPT4301 result = new OPT4301();

            string[] Tokens = NextLine();
            while ((Tokens != null && Tokens.Length > 0) && !CheckEnd(Tokens, "OPT4301"))
            {
                if (Tokens[0] == "NAME") { Assign(ref Name, Tokens); result.Name = Name; }
                else if (Tokens[0] == "ID") { Assign(ref Id, Tokens); result.Id = Id; }
                else if (Tokens[0] == "START")
                {
                    if (Tokens[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(result.GetAlarmPoints());
                        // Each read alarm point's Parent is set to this OPT4301 unit, as in
                        // Read4601.
                        foreach (AlarmPoint _AP in result.GetAlarmPoints()) { _AP.Parent = result; }
                    }
                    else if (Tokens[1] == "ALGORITHMDATALIST") { this.ReadAlgorithmDataList(new AlgorithmData[] { result.AlgorithmData }, 0, 2); }
                }
                Tokens = NextLine();
            }

            return result;

        }

    }
}
