/*
 * Writes a document's loop units as nested plain-text blocks, where each unit becomes a START tag
 * line, tab-indented KEY value lines and a matching END tag line. WriteLoopUnits opens a LOOPUNITS
 * block and hands each unit to the LoopUnit overload of WriteLoopUnit. That overload tests the
 * unit's runtime type and forwards it to the writer for that type. The typed writers call
 * WriteOutputs, WriteInputs, WriteAlarmPoints or the single-item writers for nested content,
 * passing the indent plus one tab, so nesting in the file follows nesting in the object tree.
 */
using System.IO;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_3 : IDocumentSerializer
    {




        /// <summary>
        /// Writes a power supply unit under the tag EPS4466, and the same tag closes the block.
        /// Four of its lines are optional, so the block runs from five lines (START, ID, NAME,
        /// SEQUENCENUMBER, END) to nine.
        /// </summary>
        private void WriteLoopUnit(PowerSupplyWithIsolator4466 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START EPS4466");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            // Consumption values are written only when above zero, so a zero or negative value
            // leaves no line. float.ToString() with no format uses the current culture, so 1.5 can
            // come out as 1,5 on a machine with a comma decimal separator.
            if (LU.Consumption.VoltageOutput.QuiescentValue > 0f)
            {
                _SW.WriteLine(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue.ToString());
            }
            if (LU.Consumption.VoltageOutput.ActiveValue > 0f)
            {
                _SW.WriteLine(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue.ToString());
            }
            // A backup time is written only when it differs from the class's default. A unit whose
            // RequiredBatteryBackupTimeOnNormal equals DefaultBatteryBackupTimeOnNormal gets no
            // REQBATTERYBACKUPNORMAL line, so the file carries only non-default backup times.
            if (LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal != DefaultBatteryBackupTimeOnNormal)
            {
                _SW.WriteLine(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString());
            }
            if (LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm != DefaultBatteryBackupTimeOnAlarm)
            {
                _SW.WriteLine(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString());
            }
            _SW.WriteLine(Indent + "END EPS4466");
        }

        /// <summary>
        /// Writes ID, NAME and the FDC flag taken from FireDoorClosing, then hands the unit's
        /// outputs to WriteOutputs at the field indent, so they land inside this block before the
        /// END line.
        /// </summary>
        private void WriteLoopUnit(SU23364 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START SU23364");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END SU23364");
        }

        /// <summary>
        /// Keys and their order match the SU23364 writer; only the START and END tag differs.
        /// </summary>
        private void WriteLoopUnit(SU24464 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START SU24464");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END SU24464");
        }

        /// <summary>
        /// The tag written is SU14471, not the class name. In this block SEQUENCENUMBER comes
        /// before the outputs, while several other writers put it after them.
        /// </summary>
        private void WriteLoopUnit(SU1WithSCI4471 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START SU14471");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END SU14471");
        }

        /// <summary>
        /// The outputs are written between NAME and SEQUENCENUMBER, so here the sequence number,
        /// FREQ (from Frequency) and VOL (from VolumeCoverage) follow the nested outputs.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDevice4480 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START VAD4480");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            _SW.WriteLine(Indent + "\tFREQ " + LU.Frequency.ToString());
            _SW.WriteLine(Indent + "\tVOL " + LU.VolumeCoverage.ToString());
            _SW.WriteLine(Indent + "END VAD4480");
        }

        /// <summary>
        /// Follows the VAD4480 layout, with the three sound-type lines (high, medium, low priority)
        /// inserted after the outputs and before SEQUENCENUMBER.
        /// </summary>
        private void WriteLoopUnit(VisualAlarmDeviceWithSiren4482 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START VAD4482");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            _SW.WriteLine(Indent + "\tFREQ " + LU.Frequency.ToString());
            _SW.WriteLine(Indent + "\tVOL " + LU.VolumeCoverage.ToString());
            _SW.WriteLine(Indent + "END VAD4482");
        }

        /// <summary>
        /// The tag is the bare number 4487, used for both START and END. The layout matches VAD4482
        /// without FREQ and VOL.
        /// </summary>
        private void WriteLoopUnit(SirenWithIsolator4487 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START 4487");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            _SW.WriteLine(Indent + "END 4487");
        }

        /// <summary>
        /// Unlike the VAD4482 and 4487 writers, the three sound-type lines come before the outputs
        /// here.
        /// </summary>
        private void WriteLoopUnit(ASI3377 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ASI3377");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END ASI3377");
        }

        /// <summary>
        /// Same layout as ASI3377, with SEQUENCENUMBER added after the outputs.
        /// </summary>
        private void WriteLoopUnit(ASI4477 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ASI4477");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            _SW.WriteLine(Indent + "END ASI4477");
        }

        /// <summary>
        /// Same keys and order as the ASI3377 writer; only the tag differs.
        /// </summary>
        private void WriteLoopUnit(ASB3378 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ASB3378");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END ASB3378");
        }

        /// <summary>
        /// Same as ASB3378 plus a HIGHSOUND line, taken from HighSoundOutput and written after the
        /// outputs.
        /// </summary>
        private void WriteLoopUnit(ASB3379 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ASB3379");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "\tHIGHSOUND " + LU.HighSoundOutput.ToString());
            _SW.WriteLine(Indent + "END ASB3379");
        }

        /// <summary>
        /// Reads AlarmAtShortCircuit at indexes 0 and 1, so the unit must carry at least two
        /// entries. They are written as ALARMWHENSHORTCIRCUIT1 and ALARMWHENSHORTCIRCUIT2. The
        /// input block is written before the output block.
        /// </summary>
        private void WriteLoopUnit(MIO3361 LU, string Indent) // contains output and input
        {
            _SW.WriteLine(Indent + "START MIO3361");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END MIO3361");
        }

        /// <summary>
        /// Writes only identity plus nested inputs and outputs, with inputs first.
        /// </summary>
        private void WriteLoopUnit(ExitLight LU, string Indent)
        {
            _SW.WriteLine(Indent + "START EXITLIGHT");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteInputs(LU.GetInputs(), Indent + "\t");
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END EXITLIGHT");
        }

        /// <summary>
        /// Writes through SW. The fan control is stored as a reference by its
        /// SystemGlobalFanControlId, not as a nested block of its settings. Latching, enhanced
        /// mode, fault detection time and activation come after the outputs.
        /// </summary>
        private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
        {
            SW.WriteLine(Indent + "START MIO3361FORFANCONTROL");
            SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            SW.WriteLine(Indent + "\tNAME " + LU.Name);
            SW.WriteLine(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
            // FANCONTROL is optional: a unit with no FanControl gets no such line, and without
            // this check reading SystemGlobalFanControlId would throw a NullReferenceException.
            if (LU.FanControl != null)
            {
                SW.WriteLine(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId.ToString());
            }
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            SW.WriteLine(Indent + "\tLATCHOUTPUT " + LU.OutputLatched.ToString());
            SW.WriteLine(Indent + "\tLATCHOUTPUTSTOPRELAY " + LU.OutputStopRelayLatched.ToString());
            SW.WriteLine(Indent + "\tENHANCED " + LU.EnhancedFanControl.ToString());
            SW.WriteLine(Indent + "\tFAULTDETECTIONTIME " + LU.FaultDetectionTime.ToString());
            SW.WriteLine(Indent + "\tACTIVATION " + LU.Activation.ToString());
            SW.WriteLine(Indent + "END MIO3361FORFANCONTROL");
        }

        /// <summary>
        /// A beacon block holds only ID, NAME and the nested outputs.
        /// </summary>
        private void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START AB4380");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END AB4380");
        }

        /// <summary>
        /// Same shape as the AB4380 block, under the tag LI4383.
        /// </summary>
        private void WriteLoopUnit(EnhancedLightIndicator4383 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START LI4383");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            _SW.WriteLine(Indent + "END LI4383");
        }

        /// <summary>
        /// The base station block has no nested inputs or outputs, only ID, NAME and SEQUENCENUMBER
        /// under the numeric tag 4610.
        /// </summary>
        private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
        {
            SW.WriteLine(Indent + "START 4610");
            SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            SW.WriteLine(Indent + "\tNAME " + LU.Name);
            SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            SW.WriteLine(Indent + "END 4610");
        }

        /// <summary>
        /// Order within the block is alarm points, then the three sound types, then outputs, all at
        /// the field indent. Tag and identity lines go through SW, and the sound-type lines go
        /// through _SW.
        /// </summary>
        private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
        {
            SW.WriteLine(Indent + "START 4601");
            SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
            _SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
            _SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
            WriteOutputs(LU.GetOutputs(), Indent + "\t");
            SW.WriteLine(Indent + "END 4601");
        }

        /// <summary>
        /// A null unit writes nothing. Through the dispatcher a null never gets here, because every
        /// is test is false for null.
        /// </summary>
        private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
        {
            if (LU != null)
            {
                SW.WriteLine(Indent + "START AAFC");
                SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
                SW.WriteLine(Indent + "\tNAME " + LU.Name);
                SW.WriteLine(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
                SW.WriteLine(Indent + "\tTYPE " + LU.AAFCType.ToString());
                // ZONEADDRESSES is a nested block whose lines have no keys, so position alone
                // tells a zone line from an address line.
                SW.WriteLine(Indent + "\tSTART ZONEADDRESSES");
                // Always writes exactly five pairs, ten lines, with zone before address; entries
                // past the fifth are not written, and ZoneAddresses needs at least five entries.
                // For example, if entry 0 has zone 12 and address 3, the lines are Indent plus two
                // tabs then 12, followed by Indent plus two tabs then 3.
                for (int i = 0; i < 5; i++)
                {
                    SW.WriteLine(Indent + "\t\t" + LU.ZoneAddresses[i].Zone.ToString());
                    SW.WriteLine(Indent + "\t\t" + LU.ZoneAddresses[i].Address.ToString());
                }
                SW.WriteLine(Indent + "\tEND ZONEADDRESSES");
                SW.WriteLine(Indent + "END AAFC");
            }
        }

        /// <summary>
        /// Picks a writer by testing the runtime type in a fixed order and casting to it. The first
        /// test that matches wins, and is is also true for derived types, so a class deriving from
        /// a type tested earlier is written by that earlier writer. A unit matching none of the
        /// types, or a null, writes nothing, so it is silently left out of the LOOPUNITS block.
        /// </summary>
        private void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            if (LU is Repeater4585)
            {
                // The cast changes the compile-time type, so overload resolution calls the typed
                // writer rather than this method again.
                WriteLoopUnit((Repeater4585)LU, Indent);
            } else
            if (LU is VisualAlarmDevice4480)
            {
                WriteLoopUnit((VisualAlarmDevice4480)LU, Indent);
            } else
            if (LU is VisualAlarmDeviceWithSiren4482)
            {
                WriteLoopUnit((VisualAlarmDeviceWithSiren4482)LU, Indent);
            }
            else
            if (LU is SirenWithIsolator4487)
            {
                WriteLoopUnit((SirenWithIsolator4487)LU, Indent);
            }
            else
            if (LU is SU1WithSCI4471)
            {
                WriteLoopUnit((SU1WithSCI4471)LU, Indent);
            }
            else
            if (LU is ExitLight)
            {
                WriteLoopUnit((ExitLight)LU, Indent);
            }
            else
            if (LU is MultiDetectorWithCO4402)
            {
                WriteLoopUnit((MultiDetectorWithCO4402)LU, Indent);
            }
            else
            if (LU is OPT4301)
            {
                WriteLoopUnit((OPT4301)LU, Indent);
            }
            else
            if (LU is AMD4400)
            {
                WriteLoopUnit((AMD4400)LU, Indent);
            }
            else
            if (LU is OPT4401)
            {
                WriteLoopUnit((OPT4401)LU, Indent);
            }
            else
            if (LU is ADB2330)
            {
                WriteLoopUnit((ADB2330)LU, Indent);
            }
            else
            if (LU is ION2300)
            {
                WriteLoopUnit((ION2300)LU, Indent);
            }
            else
            if (LU is OPT2304)
            {
                WriteLoopUnit((OPT2304)LU, Indent);
            }
            else
            if (LU is AHD3308)
            {
                WriteLoopUnit((AHD3308)LU, Indent);
            }
            else
            if (LU is AHD2340_2341)
            {
                WriteLoopUnit((AHD2340_2341)LU, Indent);
            }
            else
            if (LU is AMD4300)
            {
                WriteLoopUnit((AMD4300)LU, Indent);
            }
            else
            if (LU is MCP3333)
            {
                WriteLoopUnit((MCP3333)LU, Indent);
            }
            else
            if (LU is MCP2333)
            {
                WriteLoopUnit((MCP2333)LU, Indent);
            }
            else
            if (LU is MCP4433)
            {
                WriteLoopUnit((MCP4433)LU, Indent);
            }
            else
            if (LU is ZI12821)
            {
                WriteLoopUnit((ZI12821)LU, Indent);
            }
            else
            if (LU is SCI4415)
            {
                WriteLoopUnit((SCI4415)LU, Indent);
            }
            else
            if (LU is SCI4370)
            {
                WriteLoopUnit((SCI4370)LU, Indent);
            }
            else
            if (LU is EPS3366)
            {
                WriteLoopUnit((EPS3366)LU, Indent);
            }
            else
            if (LU is PowerSupplyWithIsolator4466)
            {
                WriteLoopUnit((PowerSupplyWithIsolator4466)LU, Indent);
            }
            else
            if (LU is SU23364)
            {
                WriteLoopUnit((SU23364)LU, Indent);
            }
            else
            if (LU is SU24464)
            {
                WriteLoopUnit((SU24464)LU, Indent);
            }
            else
            if (LU is ASI3377)
            {
                WriteLoopUnit((ASI3377)LU, Indent);
            }
            else
            if (LU is ASI4477)
            {
                WriteLoopUnit((ASI4477)LU, Indent);
            }
            else
            if (LU is ASB3378)
            {
                WriteLoopUnit((ASB3378)LU, Indent);
            }
            else
            if (LU is ASB3379)
            {
                WriteLoopUnit((ASB3379)LU, Indent);
            }
            else
            if (LU is MIO3361)
            {
                WriteLoopUnit((MIO3361)LU, Indent);
            }
            else
            if (LU is MIO3361ForFanControl)
            {
                WriteLoopUnit((MIO3361ForFanControl)LU, Indent);
            }
            else
            if (LU is AddressableBeacon4380)
            {
                WriteLoopUnit((AddressableBeacon4380)LU, Indent);
            }
            else
            if (LU is EnhancedLightIndicator4383)
            {
                WriteLoopUnit((EnhancedLightIndicator4383)LU, Indent);
            }
            else
            if (LU is AddressableBaseStationForWirelessUnits4610)
            {
                WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent);
            }
            else
            if (LU is WirelessPhotoelectricSmokeDetector4601)
            {
                WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent);
            }
            else
            if (LU is AlarmAcknowledgeFacilityControl)
            {
                WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent);
            }
            else
            if (LU is AspectLazeer)
            {
                WriteLoopUnit((AspectLazeer)LU, Indent);
            }
            else
            if (LU is AspectNitroGrizzle)
            {
                WriteLoopUnit((AspectNitroGrizzle)LU, Indent);
            }
            else
            if (LU is GenericEightInEightOut)
            {
                // Generic units go to a separately named method because their content is a mixed
                // item list rather than fixed properties.
                WriteGenericEightInEightOut((GenericEightInEightOut)LU, Indent);
            }
        }

        /// <summary>
        /// Writes TEMPLATE from TemplateName and the sequence number, then each entry of Items in
        /// collection order. Supervised inputs, inputs, relay outputs and supervised voltage
        /// outputs are each written one tab deeper; items of any other type are skipped without
        /// output.
        /// </summary>
        private void WriteGenericEightInEightOut(GenericEightInEightOut LU, string Indent)
        {
            _SW.WriteLine(Indent + "START GENERIC");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            _SW.WriteLine(Indent + "\tTEMPLATE " + LU.TemplateName);
            _SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
            foreach (EBLObject item in LU.Items)
            {
                // SupervisedInput is tested before Input. If SupervisedInput derives from Input,
                // reversing the order would send supervised inputs to the plain Input writer.
                if (item is SupervisedInput)
                {
                    WriteSupervisedInput((SupervisedInput)item, Indent + "\t");
                }
                else
                  if (item is Input)
                {
                    WriteInput((Input)item, Indent + "\t");
                }
                else
                   if (item is RelayOutput)
                {
                    // Relay outputs and supervised voltage outputs reach different WriteOutput
                    // overloads, chosen by the cast.
                    WriteOutput((RelayOutput)item, Indent + "\t");
                }
                else
                    if (item is SupervisedVoltageOutput)
                {
                    WriteOutput((SupervisedVoltageOutput)item, Indent + "\t");
                }
            }
            _SW.WriteLine(Indent + "END GENERIC");
        }

        /// <summary>
        /// Wraps all units in a LOOPUNITS block, one tab deeper per level. With Indent set to one
        /// tab, the lines are tab START LOOPUNITS, two tabs START EPS4466, three tabs ID 7, and so
        /// on. An empty collection gives just the START and END lines.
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
    }
}
