/*
 * Serializes loop units to a line-based text format and reads three unit types back. Each writer
 * emits a START tag line, tab-indented KEY value lines and nested blocks through shared helpers
 * such as WriteOutputs, WriteInputs and WriteAlarmPoints, then a matching END tag line.
 * WriteLoopUnits wraps a whole collection and sends each unit through a type-testing dispatcher to
 * the overload for its concrete type. Each reader pulls tokenized lines from NextLine until
 * CheckEnd sees the unit's END tag, matches each line's first token against known keys, and hands
 * nested START blocks to list readers. Writers share the stream behind SW/_SW and readers share
 * the line cursor behind NextLine, so calls must run in the same order as the text they produce or
 * consume.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;

#pragma warning disable CA1307 // Specify StringComparison

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_1_5: IDocumentSerializer
    {
        #region Writing

         /// <summary>
         /// Writes a MIO3361FORFANCONTROL block with identity, supervision flag, optional
         /// fan-control link, nested outputs and four settings. Booleans and enums go through
         /// ToString, so a true flag is written as "True" and an enum as its member name. The START
         /// and END lines carry the same tag, which is what a reader's end check looks for.
         /// </summary>
         [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
         private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            SW.WriteLine(Indent + "START MIO3361FORFANCONTROL");

            SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            SW.WriteLine(Indent + "\t" + "SUPERVISED " + LU.InputSupervised.ToString());

            // The FANCONTROL line is only written when a fan control is attached, so a unit
            // without one produces a block lacking that key. Only the control's global id is
            // stored, not the control itself.
            if (LU.FanControl != null)
            {
                SW.WriteLine(Indent + "\t" + "FANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());
            }

            // Outputs are nested one tab deeper than the START line, between the identity lines
            // and the latch settings.
            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            SW.WriteLine(Indent + "\t" + "LATCHOUTPUT " + LU.OutputLatched.ToString());

            SW.WriteLine(Indent + "\t" + "LATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());

            SW.WriteLine(Indent + "\t" + "ENHANCED " + LU.EnhancedFanControl.ToString());

            SW.WriteLine(Indent + "\t" + "FAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());

            SW.WriteLine(Indent + "\t" + "ACTIVATION " + LU.Activation.ToString());

            SW.WriteLine(Indent + "END MIO3361FORFANCONTROL");
        }

        /// <summary>
        /// Beacon block: id, name and nested outputs only. The 4383, 9901, 9906 and 9912 writers
        /// below follow the same shape with their own tags.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AB4380");

            _SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            _SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            _SW.WriteLine(Indent + "END AB4380");
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(EnhancedLightIndicator4383 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START LI4383");

            _SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            _SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            _SW.WriteLine(Indent + "END LI4383");
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(TwoOutputs9901 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9901");

            _SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            _SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            _SW.WriteLine(Indent + "END 9901");
        }

        /// <summary>
        /// The 9902 block nests inputs instead of outputs. The 9913 writer below has the same
        /// shape.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(TwoInputs9902 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9902");

            _SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            _SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            WriteInputs(LU.GetInputs(), Indent + "\t");

            _SW.WriteLine(Indent + "END 9902");
        }

        /// <summary>
        /// The 9903 block nests alarm points. Its indent is built as "\t" + Indent, which is the
        /// same string as Indent + "\t" whenever Indent consists only of tabs.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(ZoneInterface9903 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9903");

            _SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            _SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            _SW.WriteLine(Indent + "END 9903");
        }

        /// <summary>
        /// Inputs are written before outputs, so the nested INPUTS block comes first in the text.
        /// The 9915 writer below uses the same order.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(TwoOutputsTwoInputs9904 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9904");

            _SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            _SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            WriteInputs(LU.GetInputs(), Indent + "\t");

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            _SW.WriteLine(Indent + "END 9904");
        }

        /// <summary>
        /// The 9905 block stores one used flag per zone and then the zone-line alarm points for all
        /// zones, used or not.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(ZoneInterfaceFor4Zones9905 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9905");

            _SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            _SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            // Indices 0 to 3 are read directly, so ZoneIsUsed must hold at least four entries or
            // an IndexOutOfRangeException is thrown.
            _SW.WriteLine(Indent + "\t" + "USED0 " + LU.ZoneIsUsed[0].ToString());
            _SW.WriteLine(Indent + "\t" + "USED1 " + LU.ZoneIsUsed[1].ToString());
            _SW.WriteLine(Indent + "\t" + "USED2 " + LU.ZoneIsUsed[2].ToString());
            _SW.WriteLine(Indent + "\t" + "USED3 " + LU.ZoneIsUsed[3].ToString());

            // Each unused slot is given an empty ZoneLineAlarmPoint before writing, so the list
            // writer sees an object in every slot rather than null. ZoneLineAlarmPoints must be at
            // least as long as ZoneIsUsed. Example: flags True, False, True, False put blank
            // points into slots 1 and 3.
            for (int i = 0; i < LU.ZoneIsUsed.Length; ++i)
            {
                if (!(LU.ZoneIsUsed[i]))
                {
                    LU.ZoneLineAlarmPoints[i] = new ZoneLineAlarmPoint();
                }
            }

            WriteZoneLineAlarmPoints(LU.ZoneLineAlarmPoints, "\t" + Indent);

            // After writing, every unused slot is set to null, which changes the unit's array in
            // place. In the example, slots 1 and 3 end up null even if they held a point before
            // the call.
            for (int i = 0; i < LU.ZoneIsUsed.Length; ++i)
            {
                if (!(LU.ZoneIsUsed[i]))
                {
                    LU.ZoneLineAlarmPoints[i] = null;
                }
            }

            _SW.WriteLine(Indent + "END 9905");
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(AlarmDeviceUnit9906 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9906");

            _SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            _SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            _SW.WriteLine(Indent + "END 9906");
        }

        /// <summary>
        /// The 9907 block holds only id and name, with no nested lists.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(IsolatorForPowerSupply9907 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9907");

            _SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            _SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            _SW.WriteLine(Indent + "END 9907");
        }

        /// <summary>
        /// The single AlgorithmData is wrapped in a one-element array so the list writer can emit
        /// it as a list of length one after the alarm points.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(OpticalSmokeDetector9909 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9909");

            _SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            _SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);

            _SW.WriteLine(Indent + "END 9909");
        }

        /// <summary>
        /// Same layout as 9909, but the wrapped value is HeatAlgorithmData.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(AHD9910 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9910");

            _SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            _SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            WriteAlgorithmDataList(new AlgorithmData[] { LU.HeatAlgorithmData }, "\t" + Indent);

            _SW.WriteLine(Indent + "END 9910");
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(MCP9911 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9911");

            _SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            _SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);

            _SW.WriteLine(Indent + "END 9911");
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(FourOutputs9912 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9912");

            _SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            _SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            _SW.WriteLine(Indent + "END 9912");
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(EightInputs9913 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9913");

            _SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            _SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            WriteInputs(LU.GetInputs(), Indent + "\t");

            _SW.WriteLine(Indent + "END 9913");
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(TwoOutputsTwoInputs9915 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 9915");

            _SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            _SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            WriteInputs(LU.GetInputs(), Indent + "\t");

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            _SW.WriteLine(Indent + "END 9915");
        }

        /// <summary>
        /// The 4610 block adds SEQUENCENUMBER, which Read4610 reads back into SequenceNumber.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
        {
            SW.WriteLine(Indent + "START 4610");

            SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            SW.WriteLine(Indent + "\t" + "SEQUENCENUMBER " + LU.SequenceNumber.ToString());

            SW.WriteLine(Indent + "END 4610");
        }

        /// <summary>
        /// The 4601 block writes alarm points, then three sound types, then outputs. Read4601
        /// matches keys by name, so reading does not depend on this order.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
        {
            SW.WriteLine(Indent + "START 4601");

            SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

            SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");

            // Enum ToString writes the member name, which Read4601 turns back into the value with
            // Enum.Parse.
            _SW.WriteLine(Indent + "\t" + "HIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());

            _SW.WriteLine(Indent + "\t" + "MEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());

            _SW.WriteLine(Indent + "\t" + "LOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());

            WriteOutputs(LU.GetOutputs(), Indent + "\t");

            SW.WriteLine(Indent + "END 4601");
        }

        /// <summary>
        /// When the unit is null, nothing is written at all, not even the START and END lines.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
        {
            if (LU != null)
            {
                SW.WriteLine(Indent + "START AAFC");

                SW.WriteLine(Indent + "\t" + "ID " + LU.Id.ToString());

                SW.WriteLine(Indent + "\t" + "NAME " + LU.Name);

                SW.WriteLine(Indent + "\t" + "AAFZONE " + LU.AAFCZone.ToString());

                SW.WriteLine(Indent + "\t" + "START ZONEADDRESSES");

                // Exactly five zone/address pairs are written as bare lines without keys: zone
                // first, then address, each one tab deeper than the ZONEADDRESSES lines.
                // ZoneAddresses must have at least five entries. Example: five pairs give ten
                // lines between START ZONEADDRESSES and END ZONEADDRESSES, and each value's
                // meaning comes only from its position.
                for (int i = 0; i < 5; i++)
                {
                    SW.WriteLine(Indent + "\t\t" + LU.ZoneAddresses[i].Zone.ToString());
                    SW.WriteLine(Indent + "\t\t" + LU.ZoneAddresses[i].Address.ToString());
                }

                SW.WriteLine(Indent + "\t" + "END ZONEADDRESSES");

                SW.WriteLine(Indent + "END AAFC");
            }
        }

        /// <summary>
        /// Routes a unit to the overload for its concrete type. Each branch casts first so overload
        /// resolution picks the typed overload at compile time; without the cast, the call would
        /// bind to this LoopUnit overload again and recurse without end. A unit matching no branch
        /// writes nothing, and so does null, because `is` is false for null.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            // `is` also matches subclasses, and the first true test wins. A type derived from one
            // tested earlier would therefore go to the earlier overload, so a derived type's test
            // has to come before its base's.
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
                this.WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent);
            }
            else if (LU is AspectLazeer)
            {
                // The last two branches omit `this.`, which binds to the same instance method as
                // the branches above.
                WriteLoopUnit((AspectLazeer)LU, Indent);
            }
            else if (LU is AspectNitroGrizzle)
            {
                WriteLoopUnit((AspectNitroGrizzle)LU, Indent);
            }
        }

        /// <summary>
        /// Writes the START LOOPUNITS wrapper and indents every unit one tab deeper. Example: with
        /// Indent "\t", the wrapper lines start with one tab, each unit's START/END lines with two,
        /// and its fields with three.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
        {
            _SW.WriteLine(Indent + "START LOOPUNITS");

            // An empty collection yields only the START and END wrapper lines.
            foreach (LoopUnit LU in LoopUnits)
            {
                WriteLoopUnit(LU, Indent + "\t");
            }

            _SW.WriteLine(Indent + "END LOOPUNITS");
        }

        #endregion

        #region Reading
        /// <summary>
        /// Builds a 4601 unit from lines taken off the shared cursor. Reading stops at end of input
        /// (null), at a line that tokenizes to nothing, or at the END 4601 line. A truncated input
        /// therefore returns a partly filled unit instead of failing. Keys not listed below are
        /// skipped.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private LoopUnit Read4601()
        {
            string name = string.Empty;
            uint id = 0;

            WirelessPhotoelectricSmokeDetector4601 newLU = new WirelessPhotoelectricSmokeDetector4601();

            string[] ToProcess;

            for (ToProcess = NextLine(); ToProcess != null && ToProcess.Length > 0 && !CheckEnd(ToProcess, "4601"); ToProcess = NextLine())
            {
                // String == compares ordinally and case-sensitively, so a key written in a
                // different case is not matched and its line is ignored.
                if (ToProcess[0] == "NAME")
                {
                    // Assign fills the local from the tokens, and the value is then copied onto
                    // the unit. If a key appears twice, the later line overwrites the earlier one.
                    Assign(ref name, ToProcess);

                    newLU.Name = name;
                }
                else if (ToProcess[0] == "ID")
                {
                    Assign(ref id, ToProcess);

                    newLU.Id = id;
                }
                else if (ToProcess[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse here is case-sensitive and throws ArgumentException for a name
                    // that eSoundType lacks. A line holding only the key throws
                    // IndexOutOfRangeException at ToProcess[1].
                    newLU.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), ToProcess[1]);
                }
                else if (ToProcess[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    newLU.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), ToProcess[1]);
                }
                else if (ToProcess[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    newLU.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), ToProcess[1]);
                }
                else if (ToProcess[0] == "START")
                {
                    if (ToProcess[1] == "OUTPUTS")
                    {
                        ReadOutputs(newLU.GetOutputs());
                    }
                    else if (ToProcess[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(newLU.GetAlarmPoints());

                        // After reading, every alarm point in the unit's collection gets the unit
                        // as its Parent, so each point refers back to its owner.
                        foreach (AlarmPoint ap in newLU.GetAlarmPoints())
                        {
                            ap.Parent = newLU;
                        }
                    }
                }
            }

            return newLU;
        }

        /// <summary>
        /// Builds a 4610 unit using the same loop and end conditions as Read4601, with END 4610 as
        /// the stop tag.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private LoopUnit Read4610()
        {
            string name = string.Empty;
            uint id = 0;

            AddressableBaseStationForWirelessUnits4610 newLU = new AddressableBaseStationForWirelessUnits4610();

            string[] ToProcess;

            for (ToProcess = NextLine(); ToProcess != null && ToProcess.Length > 0 && !CheckEnd(ToProcess, "4610"); ToProcess = NextLine())
            {
                if (ToProcess[0] == "NAME")
                {
                    Assign(ref name, ToProcess);

                    newLU.Name = name;
                }
                else if (ToProcess[0] == "ID")
                {
                    Assign(ref id, ToProcess);

                    newLU.Id = id;
                }
                else if (ToProcess[0] == "SEQUENCENUMBER")
                {
                    // The id local is reused as scratch for the sequence number. This leaves
                    // newLU.Id unchanged, because Id was already copied from id when the ID line
                    // was read.
                    Assign(ref id, ToProcess);

                    newLU.SequenceNumber = id;
                }
            }

            return newLU;
        }

        /// <summary>
        /// Builds an OPT4301 unit, stopping at END OPT4301, end of input or an empty token line. It
        /// reads name, id, alarm points and one algorithm-data entry.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private LoopUnit ReadOPT4301()
        {
            string name = string.Empty;
            uint id = 0;

            OPT4301 newLU = new OPT4301();

            string[] ToProcess;

            for (ToProcess = NextLine(); ToProcess != null && ToProcess.Length > 0 && !CheckEnd(ToProcess, "OPT4301"); ToProcess = NextLine())
            {
                if (ToProcess[0] == "NAME")
                {
                    Assign(ref name, ToProcess);
                    newLU.Name = name;
                }
                else if (ToProcess[0] == "ID")
                {
                    Assign(ref id, ToProcess);
                    newLU.Id = id;
                }
                else if (ToProcess[0] == "START")
                {
                    // Any other nested block name, such as one for outputs, is not handled here.
                    if (ToProcess[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(newLU.GetAlarmPoints());

                        foreach (AlarmPoint ap in newLU.GetAlarmPoints())
                        {
                            // Every alarm point is re-parented to the new unit once the list
                            // reader returns, as in Read4601.
                            ap.Parent = newLU;
                        }
                    }
                    else if (ToProcess[1] == "ALGORITHMDATALIST")
                    {
                        // The unit's single AlgorithmData is wrapped in a one-element array to fit
                        // the list-based reader. The values 0 and 2 are passed as they stand.
                        ReadAlgorithmDataList(new AlgorithmData[] { newLU.AlgorithmData }, 0, 2);
                    }
                }
            }

            // The unit is returned even if the loop ended early on null or empty input, so callers
            // can receive an incompletely filled detector.
            return newLU;
        }
        #endregion
    }
}
#pragma warning restore CA1307 // Specify StringComparison
