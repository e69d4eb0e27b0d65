/*
 * Turns loop units into indented keyword text and reads some unit blocks back from that text. Each
 * writer emits a START tag, then one KEYWORD value line per property, then an END tag, all through
 * WL. Nested input, output and alarm-point blocks are passed the indent plus one tab, so they sit
 * one level deeper than their unit. WriteLoopUnits wraps a whole collection, and the LoopUnit
 * overload picks the specific writer by runtime type. The readers pull token lines from NextLine
 * and fill a new unit field by field, stopping at the end of input, an empty line or their END
 * tag; nested START blocks go to shared readers that consume up to their own END.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_4 : IDocumentSerializer
	{
		/// <summary>
		/// Writes any IO unit through one layout, taking the START/END tag from GetStartEndTag on
		/// the unit's Type instead of a fixed string. With Indent "\t" and Id 7, the first two
		/// lines are "\tSTART &lt;tag&gt;" and "\t\tID 7", and the input block comes before the
		/// output block.
		/// </summary>
		private void WriteLoopUnit(IOUnitBase LU, string Indent)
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
		/// Unlike the MIO4461 writer, this layout has no SCI or SERIAL line. AlarmAtShortCircuit
		/// must have at least two entries; indexes 0 and 1 are written as ALARMWHENSHORTCIRCUIT1
		/// and ALARMWHENSHORTCIRCUIT2.
		/// </summary>
		private void WriteLoopUnit(MIO3361 LU, string Indent)
		{
			WL(Indent + "START MIO3361");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
			WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END MIO3361");
		}

		private void WriteLoopUnit(MIO4461 LU, string Indent)
		{
			WL(Indent + "START MIO4461");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tSCI " + LU.SequenceNumber);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tALARMWHENSHORTCIRCUIT1 " + LU.AlarmAtShortCircuit[0].ToString());
			WL(Indent + "\tALARMWHENSHORTCIRCUIT2 " + LU.AlarmAtShortCircuit[1].ToString());
			// The serial number is written through ToSaveString rather than ToString, so its text
			// form is whatever that method yields.
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END MIO4461");
		}

		private void WriteLoopUnit(ExitLight LU, string Indent)
		{
			WL(Indent + "START EXITLIGHT");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END EXITLIGHT");
		}

		/// <summary>
		/// Writes outputs only, with no input block, and places them between the fan-control
		/// reference and the supply-air and latch flags.
		/// </summary>
		private void WriteLoopUnit(MIO3361ForFanControl LU, string Indent)
		{
			WL(Indent + "START MIO3361FORFANCONTROL");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
			// The FANCONTROL line is left out when no fan control is attached, so a reader must
			// treat it as optional. When present, it stores the control's SystemGlobalFanControlId
			// rather than the object itself.
			if (LU.FanControl != null)
			{
				WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId);
			}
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
		/// Same layout as the MIO3361 fan-control writer, plus an SCI line and an input block
		/// placed before the outputs.
		/// </summary>
		private void WriteLoopUnit(MIO4461ForFanControl LU, string Indent)
		{
			WL(Indent + "START MIO4461FORFANCONTROL");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSUPERVISED " + LU.InputSupervised.ToString());
			WL(Indent + "\tSCI " + LU.SequenceNumber);
			if (LU.FanControl != null)
			{
				WL(Indent + "\tFANCONTROL " + LU.FanControl.SystemGlobalFanControlId);
			}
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

		/// <summary>
		/// Outputs-only layout: identity lines followed by the output block.
		/// </summary>
		private void WriteLoopUnit(AddressableBeacon4380 LU, string Indent)
		{
			WL(Indent + "START AB4380");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END AB4380");
		}

		private void WriteLoopUnit(EnhancedLightIndicator4383 LU, string Indent)
		{
			WL(Indent + "START LI4383");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END LI4383");
		}

		/// <summary>
		/// Like the LI4383 layout, with a SERIAL line added before the outputs.
		/// </summary>
		private void WriteLoopUnit(LI4418 LU, string Indent)
		{
			WL(Indent + "START LI4418");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END LI4418");
		}

		/// <summary>
		/// Writes only identity and SEQUENCENUMBER, which Read4610 parses back; no inputs or
		/// outputs are stored for this unit.
		/// </summary>
		private void WriteLoopUnit(AddressableBaseStationForWirelessUnits4610 LU, string Indent)
		{
			WL(Indent + "START 4610");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
			WL(Indent + "END 4610");
		}

		/// <summary>
		/// Alarm points come first and outputs last. The three sound types are read through a cast
		/// to SounderOrSiren and written by enum name, which is the form the Enum.Parse calls in
		/// Read4601 expect.
		/// </summary>
		private void WriteLoopUnit(WirelessPhotoelectricSmokeDetector4601 LU, string Indent)
		{
			WL(Indent + "START 4601");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), Indent + "\t");
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + ((SounderOrSiren)LU).HighPrioritySoundType.ToString());
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + ((SounderOrSiren)LU).MediumPrioritySoundType.ToString());
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + ((SounderOrSiren)LU).LowPrioritySoundType.ToString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END 4601");
		}

		/// <summary>
		/// A null unit writes nothing at all rather than an empty block.
		/// </summary>
		private void WriteLoopUnit(AlarmAcknowledgeFacilityControl LU, string Indent)
		{
			if (LU != null)
			{
				WL(Indent + "START AAFC");
				WL(Indent + "\tID " + LU.Id);
				WL(Indent + "\tNAME " + LU.Name);
				WL(Indent + "\tAAFZONE " + LU.AAFCZone.ToString());
				WL(Indent + "\tTYPE " + LU.AAFCType.ToString());
				WL(Indent + "\tSTART ZONEADDRESSES");
				// Always writes exactly five zone/address pairs, each as two bare value lines with
				// the zone first. ZoneAddresses therefore needs at least five entries, and any
				// entry past the fifth is not saved.
				for (int index = 0; index < 5; index++)
				{
					WL(Indent + "\t\t" + LU.ZoneAddresses[index].Zone.ToString());
					WL(Indent + "\t\t" + LU.ZoneAddresses[index].Address.ToString());
				}
				WL(Indent + "\tEND ZONEADDRESSES");
				WL(Indent + "END AAFC");
			}
		}

		/// <summary>
		/// Dispatches on the runtime type. Each cast makes the compiler bind the specific overload;
		/// without it the call would bind back to this method and recurse. In the else-if chain
		/// only the first matching test runs, so a new derived type must be listed above any base
		/// type already in the chain. A unit matching no test writes nothing.
		/// </summary>
		private void WriteLoopUnit(LoopUnit LU, string Indent)
		{
			// This test stands apart from the chain below, so after the KeyLEDUnit writer runs,
			// the same unit is still checked against every following type.
			if (LU is KeyLEDUnit)
			{
				WriteLoopUnit((KeyLEDUnit)LU, Indent);
			}
			if (LU is IOUnitBase)
			{
				WriteLoopUnit((IOUnitBase)LU, Indent);
			}
			else if (LU is Repeater4585)
			{
				WriteLoopUnit((Repeater4585)LU, Indent);
			}
			else if (LU is VisualAlarmDevice4480)
			{
				WriteLoopUnit((VisualAlarmDevice4480)LU, Indent);
			}
			else if (LU is VisualAlarmDeviceWithSiren4482)
			{
				WriteLoopUnit((VisualAlarmDeviceWithSiren4482)LU, Indent);
			}
			else if (LU is SirenWithIsolator4487)
			{
				WriteLoopUnit((SirenWithIsolator4487)LU, Indent);
			}
			else if (LU is ASB4479)
			{
				WriteLoopUnit((ASB4479)LU, Indent);
			}
			else if (LU is SU1WithSCI4471)
			{
				WriteLoopUnit((SU1WithSCI4471)LU, Indent);
			}
			else if (LU is ExitLight)
			{
				WriteLoopUnit((ExitLight)LU, Indent);
			}
			else if (LU is MultiDetectorWithCO4402)
			{
				WriteLoopUnit((MultiDetectorWithCO4402)LU, Indent);
			}
			else if (LU is OPT4301)
			{
				WriteLoopUnit((OPT4301)LU, Indent);
			}
			else if (LU is AMD4400)
			{
				WriteLoopUnit((AMD4400)LU, Indent);
			}
			else if (LU is AMD4400i)
			{
				WriteLoopUnit((AMD4400i)LU, Indent);
			}
			else if (LU is OPT4401)
			{
				WriteLoopUnit((OPT4401)LU, Indent);
			}
			else if (LU is ADB2330)
			{
				WriteLoopUnit((ADB2330)LU, Indent);
			}
			else if (LU is ION2300)
			{
				WriteLoopUnit((ION2300)LU, Indent);
			}
			else if (LU is OPT2304)
			{
				WriteLoopUnit((OPT2304)LU, Indent);
			}
			else if (LU is AHD3308)
			{
				WriteLoopUnit((AHD3308)LU, Indent);
			}
			else if (LU is AHD2340_2341)
			{
				WriteLoopUnit((AHD2340_2341)LU, Indent);
			}
			else if (LU is AMD4300)
			{
				WriteLoopUnit((AMD4300)LU, Indent);
			}
			else if (LU is MCP3333)
			{
				WriteLoopUnit((MCP3333)LU, Indent);
			}
			else if (LU is MCP2333)
			{
				WriteLoopUnit((MCP2333)LU, Indent);
			}
			else if (LU is MCP4433)
			{
				WriteLoopUnit((MCP4433)LU, Indent);
			}
			else if (LU is ZI12821)
			{
				WriteLoopUnit((ZI12821)LU, Indent);
			}
			else if (LU is SCI4415)
			{
				WriteLoopUnit((SCI4415)LU, Indent);
			}
			else if (LU is SCI4370)
			{
				WriteLoopUnit((SCI4370)LU, Indent);
			}
			else if (LU is EPS3366)
			{
				WriteLoopUnit((EPS3366)LU, Indent);
			}
			else if (LU is PowerSupply1204)
			{
				WriteLoopUnit((PowerSupply1204)LU, Indent);
			}
			else if (LU is PowerSupplyWithIsolator4466)
			{
				WriteLoopUnit((PowerSupplyWithIsolator4466)LU, Indent);
			}
			else if (LU is SU23364)
			{
				WriteLoopUnit((SU23364)LU, Indent);
			}
			else if (LU is SU24464)
			{
				WriteLoopUnit((SU24464)LU, Indent);
			}
			else if (LU is ASI3377)
			{
				WriteLoopUnit((ASI3377)LU, Indent);
			}
			else if (LU is ASI4477)
			{
				WriteLoopUnit((ASI4477)LU, Indent);
			}
			else if (LU is ASB3378)
			{
				WriteLoopUnit((ASB3378)LU, Indent);
			}
			else if (LU is ASB3379)
			{
				WriteLoopUnit((ASB3379)LU, Indent);
			}
			else if (LU is MIO3361)
			{
				WriteLoopUnit((MIO3361)LU, Indent);
			}
			else if (LU is MIO4461)
			{
				WriteLoopUnit((MIO4461)LU, Indent);
			}
			else if (LU is IOUnit4462)
			{
				WriteLoopUnit((IOUnit4462)LU, Indent);
			}
			else if (LU is MIO4461ForFanControl)
			{
				WriteLoopUnit((MIO4461ForFanControl)LU, Indent);
			}
			else if (LU is MIO3361ForFanControl)
			{
				WriteLoopUnit((MIO3361ForFanControl)LU, Indent);
			}
			else if (LU is AddressableBeacon4380)
			{
				WriteLoopUnit((AddressableBeacon4380)LU, Indent);
			}
			else if (LU is EnhancedLightIndicator4383)
			{
				WriteLoopUnit((EnhancedLightIndicator4383)LU, Indent);
			}
			else if (LU is LI4418)
			{
				WriteLoopUnit((LI4418)LU, Indent);
			}
			else if (LU is AddressableBaseStationForWirelessUnits4610)
			{
				WriteLoopUnit((AddressableBaseStationForWirelessUnits4610)LU, Indent);
			}
			else if (LU is WirelessPhotoelectricSmokeDetector4601)
			{
				WriteLoopUnit((WirelessPhotoelectricSmokeDetector4601)LU, Indent);
			}
			else if (LU is AlarmAcknowledgeFacilityControl)
			{
				WriteLoopUnit((AlarmAcknowledgeFacilityControl)LU, Indent);
			}
			else if (LU is AspectLazeer)
			{
				WriteLoopUnit((AspectLazeer)LU, Indent);
			}
			else if (LU is AspectNitroGrizzle)
			{
				WriteLoopUnit((AspectNitroGrizzle)LU, Indent);
			}
			else if (LU is GenericEightInEightOut)
			{
				// This type goes to a separately named writer instead of a WriteLoopUnit overload.
				WriteGenericEightInEightOut((GenericEightInEightOut)LU, Indent);
			}
		}

		/// <summary>
		/// Writes a template-driven unit: identity, template name and sequence number, then each
		/// entry of Items in its stored order through the writer for its kind.
		/// </summary>
		private void WriteGenericEightInEightOut(GenericEightInEightOut LU, string Indent)
		{
			WL(Indent + "START GENERIC");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tTEMPLATE " + LU.TemplateName);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);
			foreach (EBLObject item in LU.Items)
			{
				// SupervisedInput is tested before Input, so an item that is both takes the
				// supervised writer. Items of any other type are skipped without output.
				if (item is SupervisedInput)
				{
					WriteSupervisedInput((SupervisedInput)item, Indent + "\t");
				}
				else if (item is Input)
				{
					WriteInput((Input)item, Indent + "\t");
				}
				else if (item is RelayOutput)
				{
					WriteOutput((RelayOutput)item, Indent + "\t");
				}
				else if (item is SupervisedVoltageOutput)
				{
					WriteOutput((SupervisedVoltageOutput)item, Indent + "\t");
				}
			}
			WL(Indent + "END GENERIC");
		}

		/// <summary>
		/// Wraps every unit in one LOOPUNITS block, one tab deeper than the block; an empty
		/// collection still yields the START and END lines.
		/// </summary>
		private void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
		{
			WL(Indent + "START LOOPUNITS");
			foreach (LoopUnit LoopUnit in LoopUnits)
			{
				WriteLoopUnit(LoopUnit, Indent + "\t");
			}
			WL(Indent + "END LOOPUNITS");
		}

		/// <summary>
		/// Builds a 4601 from the lines after its START tag. line[0] holds the keyword and line[1]
		/// its value; unknown keywords are ignored, so the keys may appear in any order.
		/// </summary>
		private LoopUnit Read4601()
		{
			var name = string.Empty;
			var ID = 0u;
			var detector = new WirelessPhotoelectricSmokeDetector4601();
			for (var line = NextLine(); line != null; line = NextLine())
			{
				// Stops on end of input, an empty line or END 4601; the returned detector keeps
				// whatever was read up to that point.
				if (line.Length == 0 || CheckEnd(line, "4601"))
				{
					break;
				}

				if (line[0] == "NAME")
				{
					Assign(ref name, line);
					detector.Name = name;
				}
				else if (line[0] == "ID")
				{
					Assign(ref ID, line);
					detector.Id = ID;
				}
				else if (line[0] == "HIGHPRIORITYSOUNDTYPE")
				{
					// Enum.Parse needs the member name the writer produced and throws
					// ArgumentException for any other text.
					detector.HighPrioritySoundType = ((eSoundType)Enum.Parse(typeof(eSoundType), line[1]));
				}
				else if (line[0] == "LOWPRIORITYSOUNDTYPE")
				{
					detector.LowPrioritySoundType = ((eSoundType)Enum.Parse(typeof(eSoundType), line[1]));
				}
				else if (line[0] == "MEDPRIORITYSOUNDTYPE")
				{
					detector.MediumPrioritySoundType = ((eSoundType)Enum.Parse(typeof(eSoundType), line[1]));
				}
				else if (line[0] == "START")
				{
					// Nested blocks are handed to shared readers that consume their lines up to
					// the matching END, so this loop resumes after the block.
					if (line[1] == "OUTPUTS")
					{
						ReadOutputs(detector.GetOutputs());
					}
					else if (line[1] == "ALARMPOINTS")
					{
						ReadAlarmPoints(detector.GetAlarmPoints());
						// Each alarm point just read is linked back to this detector as its
						// Parent.
						foreach (AlarmPoint alarmPoint in detector.GetAlarmPoints())
						{
							alarmPoint.Parent = detector;
						}
					}
				}
			}
			return detector;
		}

		/// <summary>
		/// Reads the base station back from the layout written by the 4610 writer.
		/// </summary>
		private LoopUnit Read4610()
		{
			var name = string.Empty;
			var ID = 0u;
			var baseStation = new AddressableBaseStationForWirelessUnits4610();
			for (var line = NextLine(); line != null; line = NextLine())
			{
				if (line.Length == 0 || CheckEnd(line, "4610"))
				{
					break;
				}

				if (line[0] == "NAME")
				{
					Assign(ref name, line);
					baseStation.Name = name;
				}
				else if (line[0] == "ID")
				{
					Assign(ref ID, line);
					baseStation.Id = ID;
				}
				else if (line[0] == "SEQUENCENUMBER")
				{
					// The ID local is reused to parse the sequence number. Id was copied into the
					// unit when it was read, so overwriting the local does not change it.
					Assign(ref ID, line);
					baseStation.SequenceNumber = ID;
				}

			}
			return baseStation;
		}

		/// <summary>
		/// Same reading loop as the other readers, written as while(true) with separate exits for
		/// end of input and for an empty line or END OPT4301.
		/// </summary>
		private LoopUnit ReadOPT4301()
		{
			var value = string.Empty;
			uint result = 0u;
			OPT4301 detector = new OPT4301();
			while (true)
			{
				var line = NextLine();
				if (line == null)
				{
					break;
				}
				if (line.Length == 0 || CheckEnd(line, "OPT4301"))
				{
					break;
				}
				if (line[0] == "NAME")
				{
					Assign(ref value, line);
					detector.Name = value;
				}
				else if (line[0] == "ID")
				{
					Assign(ref result, line);
					detector.Id = result;
				}
				else if (line[0] == "START")
				{
					if (line[1] == "ALARMPOINTS")
					{
						ReadAlarmPoints(detector.GetAlarmPoints());
						foreach (AlarmPoint alarmPoint in detector.GetAlarmPoints())
						{
							alarmPoint.Parent = detector;
						}
					}
					else if (line[1] == "ALGORITHMDATALIST")
					{
						// The detector's AlgorithmData is passed as the only element of an array,
						// together with the two bounds that ReadAlgorithmDataList takes.
						ReadAlgorithmDataList(new AlgorithmData[]
						{
							detector.AlgorithmData
						}, 0u, 2u);
					}
				}
			}
			return detector;
		}

		/// <summary>
		/// Reads an AspectLazeer; the detection settings go into SpecificInformation rather than
		/// onto the unit itself.
		/// </summary>
		private LoopUnit ReadAspectLazeer()
		{
			var value = string.Empty;
			uint result = 0u;
			EBLObject timeChannel = null;
			AspectLazeer aspectLazeer = new AspectLazeer();
			while (true)
			{
				var line = NextLine();
				if (line == null)
				{
					break;
				}
				if (line.Length == 0 || CheckEnd(line, "ASPECTLAZEER"))
				{
					break;
				}
				if (line[0] == "NAME")
				{
					Assign(ref value, line);
					aspectLazeer.Name = value;
				}
				else if (line[0] == "ID")
				{
					Assign(ref result, line);
					aspectLazeer.Id = result;
				}
				else if (line[0] == "DISABLETIME")
				{
					Assign(ref result, line);
					// The value is parsed as unsigned and then cast to int, so in an unchecked
					// context 4294967295 becomes -1.
					aspectLazeer.SpecificInformation.DisableTime = (int)result;
				}
				else if (line[0] == "DETECTIONTYPE")
				{
					// The text is first parsed as an eAspectDetectionType name, then
					// Application.Instance maps it to the detection-type value that the unit
					// stores.
					aspectLazeer.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), line[1]));
				}
				else if (line[0] == "ALTERNATIVETYPE")
				{
					aspectLazeer.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), line[1]));
				}
				else if (line[0] == "ALTERNATIVETYPETIMECHANNEL")
				{
					// AssignTimeChannel fills the timeChannel local from the line, and that value
					// is then stored on SpecificInformation.
					AssignTimeChannel(ref timeChannel, line);
					aspectLazeer.SpecificInformation.AlternativeTypeTimeChannel = timeChannel;
				}
				else if (line[0] == "START" && line[1] == "ALARMPOINTS")
				{
					ReadAlarmPoints(aspectLazeer.GetAlarmPoints());
					foreach (AlarmPoint alarmPoint in aspectLazeer.GetAlarmPoints())
					{
						alarmPoint.Parent = aspectLazeer;
					}
				}
			}
			return aspectLazeer;
		}
	}
}
