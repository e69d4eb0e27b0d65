/*
 * Writes the configuration's loop units to the text document format and reads the national-holiday
 * section back from it. Each WriteLoopUnit overload is picked by the static type of its argument.
 * Each one emits a block opened by "START <tag>" and closed by "END <tag>" at the caller's indent,
 * with one "KEY value" line per field at one more tab. Nested collections go to the shared helpers
 * WriteAlarmPoints, WriteAlgorithmDataList, WriteOutputs, WriteInputs and WriteLoop.
 * ReadNationalHolidays works the other way: it pulls tokenized lines through NextLine and adds
 * each parsed holiday to _Doc.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_10_2 : IDocumentSerializer
	{
		/// <summary>
		/// Consumes the body of a NATIONALHOLIDAYS section, one START NATIONALHOLIDAY block at a
		/// time; lines that open anything else are passed over without being read further here.
		/// </summary>
		private void ReadNationalHolidays()
		{
			// The loop ends on the section's end marker or on any line with fewer than two tokens,
			// so a blank or one-word line also stops the section early. Checking Length > 1 first
			// is what makes the line[1] accesses below safe.
			for (string[] line = NextLine(); line.Length > 1 && !CheckEnd(line, "NATIONALHOLIDAYS"); line = NextLine())
			{
				// Only an exact two-token match on START and NATIONALHOLIDAY starts a holiday; for
				// example, "START HOLIDAY" falls through to the next NextLine call.
				if (line[0] == "START" && line[1] == "NATIONALHOLIDAY")
				{
					// The holiday is created against _System before its fields are read, so
					// ReadNationalHoliday fills an object already tied to the current system.
					NationalHoliday nationalHoliday = new NationalHoliday(_System);
					// Passed by ref, so whatever instance ReadNationalHoliday leaves in the
					// variable is the one added to the document.
					ReadNationalHoliday(ref nationalHoliday);
					// AddSerializing receives this serializer along with the object, so the
					// document can tell a load-time addition from an ordinary one.
					_Doc.AddSerializing(this, nationalHoliday);
				}
			}
		}

		/// <summary>
		/// Both DETECTIONTYPE and ALTERNATIVETYPE write the inner DetectionType value of their
		/// wrapper objects, not the wrapper itself. The alternative time channel goes through
		/// WriteEBLObject, with the key, including its trailing space, passed as the line prefix.
		/// </summary>
		private void WriteLoopUnit(AspectLazeer LU, string Indent)
		{
			WL(Indent + "START ASPECTLAZEER");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType.ToString());
			WL(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime.ToString());
			WL(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType.ToString());
			WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);
			// Nested writers get "\t" + Indent here but Indent + "\t" in other overloads. The two
			// strings match only while Indent holds nothing but tabs.
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WL(Indent + "END ASPECTLAZEER");
		}

		private void WriteLoopUnit(AspectNitroGrizzle LU, string Indent)
		{
			WL(Indent + "START ASPECTNITROGRIZZLE");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tDISABLETIME " + LU.DisableTime.ToString());
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WL(Indent + "END ASPECTNITROGRIZZLE");
		}

		/// <summary>
		/// A repeater carries a whole sub-loop. WriteLoop writes it inside this START/END pair with
		/// one extra tab, so the repeater's units nest within its block.
		/// </summary>
		private void WriteLoopUnit(Repeater4585 LU, string Indent)
		{
			WL(Indent + "START REPEATER4585");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			// SerialNumber is written with ToSaveString rather than ToString; the SERIAL lines in
			// the other overloads follow the same rule.
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "\tSUBLOOPNUMBER " + LU.SubLoopNumber.ToString());
			WriteLoop(LU, Indent + "\t");
			WL(Indent + "END REPEATER4585");
		}

		private void WriteLoopUnit(OPT4301 LU, string Indent)
		{
			WL(Indent + "START OPT4301");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			// The unit's single AlgorithmData is wrapped in a one-element array so the shared list
			// writer can be reused for it.
			WriteAlgorithmDataList(new AlgorithmData[1]
			{
				LU.AlgorithmData
			}, "\t" + Indent);
			WL(Indent + "END OPT4301");
		}

		private void WriteLoopUnit(AMD4400 LU, string Indent)
		{
			WL(Indent + "START AMD4400");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[1]
			{
				LU.AlgorithmData
			}, "\t" + Indent);
			// The smoke-detector disable time channel is stored by its Name, not its Id, and
			// written after the algorithm data. A null channel makes this line throw.
			WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
			WL(Indent + "END AMD4400");
		}

		private void WriteLoopUnit(AMD4400i LU, string Indent)
		{
			WL(Indent + "START AMD4400i");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			// OnlyHeatDetection is a bool here, so bool.ToString writes "True" or "False".
			WL(Indent + "\tONLYHEAT " + LU.OnlyHeatDetection.ToString());
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[1]
			{
				LU.AlgorithmData
			}, "\t" + Indent);
			WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
			WL(Indent + "END AMD4400i");
		}

		private void WriteLoopUnit(MultiDetectorWithCO4402 LU, string Indent)
		{
			WL(Indent + "START CODETECTOR");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			// The block tag for this type is CODETECTOR rather than the type's own name.
			WL(Indent + "\tSMOKEONLYREQUIRECO " + LU.SmokeOnlyRequireCO.ToString());
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WL(Indent + "END CODETECTOR");
		}

		private void WriteLoopUnit(OPT4401 LU, string Indent)
		{
			WL(Indent + "START OPT4401");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[1]
			{
				LU.AlgorithmData
			}, "\t" + Indent);
			WL(Indent + "END OPT4401");
		}

		private void WriteLoopUnit(OPT4401i LU, string Indent)
		{
			WL(Indent + "START OPT4401i");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[1]
			{
				LU.AlgorithmData
			}, "\t" + Indent);
			WL(Indent + "END OPT4401i");
		}

		private void WriteLoopUnit(ADB2330 LU, string Indent)
		{
			WL(Indent + "START ADB2330");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			// EXTLED comes after the alarm points, unlike most scalar fields in these blocks,
			// which are written before them.
			WL(Indent + "\tEXTLED " + LU.UseExternalLine.ToString());
			WL(Indent + "END ADB2330");
		}

		private void WriteLoopUnit(ION2300 LU, string Indent)
		{
			WL(Indent + "START ION2300");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[1]
			{
				LU.AlgorithmData
			}, "\t" + Indent);
			WL(Indent + "END ION2300");
		}

		private void WriteLoopUnit(OPT2304 LU, string Indent)
		{
			WL(Indent + "START OPT2304");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[1]
			{
				LU.AlgorithmData
			}, "\t" + Indent);
			WL(Indent + "END OPT2304");
		}

		private void WriteLoopUnit(AHD3308 LU, string Indent)
		{
			WL(Indent + "START AHD3308");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[1]
			{
				LU.AlgorithmData
			}, "\t" + Indent);
			WL(Indent + "END AHD3308");
		}

		private void WriteLoopUnit(AHD2340_2341 LU, string Indent)
		{
			WL(Indent + "START AHD2340_2341");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			// This unit writes alarm points but no algorithm data.
			WL(Indent + "END AHD2340_2341");
		}

		private void WriteLoopUnit(AMD4300 LU, string Indent)
		{
			WL(Indent + "START AMD4300");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tFUNCTIONALITY " + LU.Functionality.ToString());
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			// Smoke data is written first and heat data second. Their position in the list is all
			// that tells them apart in the output, so this order must not change.
			WriteAlgorithmDataList(new AlgorithmData[2]
			{
				LU.SmokeAlgorithmData,
				LU.HeatAlgorithmData
			}, "\t" + Indent);
			WL(Indent + "END AMD4300");
		}

		private void WriteLoopUnit(MCP3333 LU, string Indent)
		{
			WL(Indent + "START MCP3333");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WL(Indent + "END MCP3333");
		}

		private void WriteLoopUnit(MCP2333 LU, string Indent)
		{
			WL(Indent + "START MCP2333");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WL(Indent + "END MCP2333");
		}

		private void WriteLoopUnit(MCP4433 LU, string Indent)
		{
			WL(Indent + "START MCP4333");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "\tMLAR " + LU.MLAR.ToString());
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "END MCP4333");
		}

		private void WriteLoopUnit(ZI12821 LU, string Indent)
		{
			WL(Indent + "START ZI12821");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WL(Indent + "END ZI12821");
		}

		/// <summary>
		/// This unit has no alarm points, outputs or algorithm data; its block is only identity
		/// fields plus SEQUENCENUMBER.
		/// </summary>
		private void WriteLoopUnit(SCI4370 LU, string Indent)
		{
			WL(Indent + "START SCI4370");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "END SCI4370");
		}

		private void WriteLoopUnit(SCI4415 LU, string Indent)
		{
			WL(Indent + "START SCI4415");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "END SCI4415");
		}

		/// <summary>
		/// The tag is DALRINOR1204, and only ID and NAME are written.
		/// </summary>
		private void WriteLoopUnit(PowerSupply1204 LU, string Indent)
		{
			WL(Indent + "START DALRINOR1204");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "END DALRINOR1204");
		}

		private void WriteLoopUnit(EPS3366 LU, string Indent)
		{
			WL(Indent + "START EPS3366");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			// Normal consumption is the voltage output's quiescent value and alarm consumption its
			// active value. The two battery backup requirements follow in the same
			// normal-then-alarm order.
			WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue.ToString());
			WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue.ToString());
			WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString());
			WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString());
			WL(Indent + "END EPS3366");
		}

		/// <summary>
		/// The same four consumption and battery lines as EPS3366, with SERIAL and SEQUENCENUMBER
		/// inserted before them, under the tag EPS4466.
		/// </summary>
		private void WriteLoopUnit(PowerSupplyWithIsolator4466 LU, string Indent)
		{
			WL(Indent + "START EPS4466");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue.ToString());
			WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue.ToString());
			WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString());
			WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString());
			WL(Indent + "END EPS4466");
		}

		private void WriteLoopUnit(SU23364 LU, string Indent)
		{
			WL(Indent + "START SU23364");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			// FDC carries the FireDoorClosing setting, written before the unit's outputs.
			WL(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END SU23364");
		}

		private void WriteLoopUnit(SU24464 LU, string Indent)
		{
			WL(Indent + "START SU24464");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			// This is the only overload in the section that also writes inputs, after the outputs.
			WriteInputs(LU.GetInputs(), Indent + "\t");
			// Outputs[0] and Outputs[1] are indexed directly, so a unit with fewer than two
			// outputs makes these lines throw. The current limits for both outputs come first,
			// then the voltage limits.
			WL(Indent + "\tMAXCURRENT0 " + LU.Outputs[0].MaxCurrent.ToString());
			WL(Indent + "\tMAXCURRENT1 " + LU.Outputs[1].MaxCurrent.ToString());
			WL(Indent + "\tMINVOLTAGE0 " + LU.Outputs[0].MinVoltage.ToString());
			WL(Indent + "\tMINVOLTAGE1 " + LU.Outputs[1].MinVoltage.ToString());
			WL(Indent + "END SU24464");
		}

		private void WriteLoopUnit(SU1WithSCI4471 LU, string Indent)
		{
			WL(Indent + "START SU14471");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			// This unit exposes a single Output property, so only the index-0 keys are written for
			// it.
			WL(Indent + "\tMAXCURRENT0 " + LU.Output.MaxCurrent.ToString());
			WL(Indent + "\tMINVOLTAGE0 " + LU.Output.MinVoltage.ToString());
			WL(Indent + "END SU14471");
		}

		private void WriteLoopUnit(VisualAlarmDevice4480 LU, string Indent)
		{
			WL(Indent + "START VAD4480");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			// Outputs are written before SEQUENCENUMBER, FREQ, VOL, MLAR and SERIAL. Any change to
			// the order changes the block's line layout.
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "\tFREQ " + LU.Frequency.ToString());
			WL(Indent + "\tVOL " + LU.VolumeCoverage.ToString());
			WL(Indent + "\tMLAR " + LU.MLAR.ToString());
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "END VAD4480");
		}

		private void WriteLoopUnit(VisualAlarmDeviceWithSiren4482 LU, string Indent)
		{
			WL(Indent + "START VAD4482");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			// The three sound types are written high, medium, low, each under its own key, after
			// the outputs.
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "\tFREQ " + LU.Frequency.ToString());
			WL(Indent + "\tVOL " + LU.VolumeCoverage.ToString());
			WL(Indent + "\tMLAR " + LU.MLAR.ToString());
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "END VAD4482");
		}

		private void WriteLoopUnit(SirenWithIsolator4487 LU, string Indent)
		{
			// The tag is just the number 4487.
			WL(Indent + "START 4487");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "\tMLAR " + LU.MLAR.ToString());
			WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			WL(Indent + "END 4487");
		}

		private void WriteLoopUnit(ASB4479 LU, string Indent)
		{
			WL(Indent + "START 4479");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			WL(Indent + "\tHIGHSOUND " + LU.LowPowerMode.ToString());
			WL(Indent + "END 4479");
		}

		private void WriteLoopUnit(ASI3377 LU, string Indent)
		{
			WL(Indent + "START ASI3377");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			// The sound types come before the outputs here, the reverse of the visual alarm device
			// overloads.
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "END ASI3377");
		}

		private void WriteLoopUnit(ASI4477 LU, string Indent)
		{
			WL(Indent + "START ASI4477");
			WL(Indent + "\tID " + LU.Id.ToString());
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			// SEQUENCENUMBER follows the outputs. Apart from that, this block matches ASI3377.
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			WL(Indent + "END ASI4477");
		}
	}
}
