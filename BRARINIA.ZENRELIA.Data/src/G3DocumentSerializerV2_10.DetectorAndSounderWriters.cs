/*
 * Reads the national holidays section of a line-based text document and writes loop units as
 * tagged text blocks. Reading pulls token arrays from NextLine, builds a NationalHoliday bound to
 * _System for each START NATIONALHOLIDAY line, fills it through ReadNationalHoliday and registers
 * it with _Doc. Writing is a set of WriteLoopUnit overloads, and the compiler picks one by the
 * static type of the unit passed in. Each overload writes a START tag, then ID and NAME one tab
 * deeper, then its type's own settings and nested blocks through the shared helpers
 * (WriteAlarmPoints, WriteAlgorithmDataList, WriteOutputs, WriteInputs, WriteLoop,
 * WriteEBLObject), and closes with a matching END tag. A reader depends on the tag text and key
 * order each overload writes, so changes must be made on both sides.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.Data {
	public partial class G3DocumentSerializerV2_10: IDocumentSerializer {
		#region Document Reading
		/// <summary>
		/// Holidays are read until CheckEnd matches NATIONALHOLIDAYS or NextLine returns fewer than
		/// two tokens. Either condition stops the loop without raising an error.
		/// </summary>
		private void ReadNationalHolidays() {
			string[] Line = NextLine();
			// The length test is evaluated first, so both Line[0] and Line[1] exist when the START
			// check reads them.
			while ((Line.Length > 1) && (!CheckEnd(Line, "NATIONALHOLIDAYS"))) {
				// A line with two or more tokens that is not START NATIONALHOLIDAY is skipped
				// without any error.
				if (Line[0] == "START" && Line[1] == "NATIONALHOLIDAY") {
					// The holiday is passed by ref, so the object registered next is whatever NH
					// holds after ReadNationalHoliday returns, even if that call replaced it.
					NationalHoliday NH = new NationalHoliday(_System);
					ReadNationalHoliday(ref NH);
					// Registration comes after reading, so the document only receives a holiday
					// whose fields have been filled.
					this._Doc.AddSerializing(this, NH);
				}
				// A new line is fetched on every pass, matched or not, so a line that is not
				// recognised cannot stall the loop.
				Line = NextLine();
			}
		}
		#endregion Document Reading

		#region Document Writing
		#region LoopUnit Section
		/// <summary>
		/// The detection settings are reached through SpecificInformation. Both DETECTIONTYPE and
		/// ALTERNATIVETYPE write the inner DetectionType member of their object, not the object
		/// itself.
		/// </summary>
		private void WriteLoopUnit(AspectLazeer LU, string Indent) {
			this.WL(Indent + "START ASPECTLAZEER");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);

			this.WL(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType.ToString());
			this.WL(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime.ToString());
			this.WL(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType.ToString());
			// The key and its indent go to WriteEBLObject as one prefix string, together with the
			// channel object, instead of being written with WL here.
			this.WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);
			// "\t" + Indent and Indent + "\t" give the same string when Indent holds only tabs.
			// The alarm point block then starts at the same depth as the ID and NAME lines.
			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WL(Indent + "END ASPECTLAZEER");
		}

		/// <summary>
		/// DISABLETIME is read straight from the unit here, not through SpecificInformation as in
		/// the AspectLazeer overload.
		/// </summary>
		private void WriteLoopUnit(AspectNitroGrizzle LU, string Indent) {
			this.WL(Indent + "START ASPECTNITROGRIZZLE");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);

			this.WL(Indent + "\tDISABLETIME " + LU.DisableTime.ToString());
			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WL(Indent + "END ASPECTNITROGRIZZLE");
		}

		/// <summary>
		/// WriteLoop is given the repeater itself, so whatever it writes falls between START
		/// REPEATER4585 and END REPEATER4585. SERIAL and SUBLOOPNUMBER come before that nested
		/// content.
		/// </summary>
		private void WriteLoopUnit(Repeater4585 LU, string Indent) {
			this.WL(Indent + "START REPEATER4585");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			this.WL(Indent + "\tSUBLOOPNUMBER " + LU.SubLoopNumber.ToString());
			this.WriteLoop(LU, Indent + "\t");
			this.WL(Indent + "END REPEATER4585");
		}

		/// <summary>
		/// The single AlgorithmData is wrapped in a one-element array so that the same list writer
		/// the AMD4300 overload uses with two entries can be reused here.
		/// </summary>
		private void WriteLoopUnit(OPT4301 LU, string Indent) {
			this.WL(Indent + "START OPT4301");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);

			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
			this.WL(Indent + "END OPT4301");
		}

		/// <summary>
		/// The type is named with its full namespace, which fixes which AMD4400 this overload
		/// accepts while Units.Dalrinor is also imported.
		/// </summary>
		private void WriteLoopUnit(BRARINIA.ZENRELIA.Data.Units.AMD4400 LU, string Indent) {
			this.WL(Indent + "START AMD4400");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
			// Only the Name of the disable time channel is written, so it is stored as a reference
			// by name. It is written after the algorithm data block.
			this.WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
			this.WL(Indent + "END AMD4400");
		}

		/// <summary>
		/// Same layout as AMD4400, with SEQUENCENUMBER and ONLYHEAT inserted before SERIAL. The tag
		/// keeps the lowercase i, so it differs from the AMD4400 tag only by that letter.
		/// </summary>
		private void WriteLoopUnit(AMD4400i LU, string Indent) {
			this.WL(Indent + "START AMD4400i");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			this.WL(Indent + "\tONLYHEAT " + LU.OnlyHeatDetection.ToString());
			this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
			this.WL(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);
			this.WL(Indent + "END AMD4400i");
		}

		/// <summary>
		/// The tag written is CODETECTOR, not a name derived from the class. SMOKEONLYREQUIRECO
		/// comes before the alarm points.
		/// </summary>
		private void WriteLoopUnit(MultiDetectorWithCO4402 LU, string Indent) {
			this.WL(Indent + "START CODETECTOR");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WL(Indent + "\tSMOKEONLYREQUIRECO " + LU.SmokeOnlyRequireCO.ToString());
			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WL(Indent + "END CODETECTOR");
		}

		/// <summary>
		/// Writes SERIAL before the alarm points and a one-entry algorithm list, the same as
		/// OPT4401i without SEQUENCENUMBER.
		/// </summary>
		private void WriteLoopUnit(OPT4401 LU, string Indent) {
			this.WL(Indent + "START OPT4401");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
			this.WL(Indent + "END OPT4401");
		}

		private void WriteLoopUnit(OPT4401i LU, string Indent) {
			this.WL(Indent + "START OPT4401i");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
			this.WL(Indent + "END OPT4401i");
		}

		/// <summary>
		/// EXTLED is written after the alarm point block, so a reader meets it after the nested
		/// content.
		/// </summary>
		private void WriteLoopUnit(ADB2330 LU, string Indent) {
			this.WL(Indent + "START ADB2330");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WL(Indent + "\tEXTLED " + LU.UseExternalLine.ToString());
			this.WL(Indent + "END ADB2330");
		}

		/// <summary>
		/// ION2300, OPT2304 and AHD3308 share one layout: ID, NAME, alarm points and a one-entry
		/// algorithm list.
		/// </summary>
		private void WriteLoopUnit(ION2300 LU, string Indent) {
			this.WL(Indent + "START ION2300");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
			this.WL(Indent + "END ION2300");
		}

		private void WriteLoopUnit(OPT2304 LU, string Indent) {
			this.WL(Indent + "START OPT2304");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
			this.WL(Indent + "END OPT2304");
		}

		private void WriteLoopUnit(AHD3308 LU, string Indent) {
			this.WL(Indent + "START AHD3308");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WriteAlgorithmDataList(new AlgorithmData[] { LU.AlgorithmData }, "\t" + Indent);
			this.WL(Indent + "END AHD3308");
		}

		/// <summary>
		/// Unlike the other detector overloads nearby, this one writes no algorithm data, only
		/// alarm points.
		/// </summary>
		private void WriteLoopUnit(AHD2340_2341 LU, string Indent) {
			this.WL(Indent + "START AHD2340_2341");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WL(Indent + "END AHD2340_2341");
		}

		/// <summary>
		/// Two algorithm entries are written, smoke first and heat second. A reader that tells them
		/// apart by position depends on this order.
		/// </summary>
		private void WriteLoopUnit(AMD4300 LU, string Indent) {
			this.WL(Indent + "START AMD4300");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WL(Indent + "\tFUNCTIONALITY " + LU.Functionality.ToString());
			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WriteAlgorithmDataList(new AlgorithmData[] { LU.SmokeAlgorithmData, LU.HeatAlgorithmData }, "\t" + Indent);
			this.WL(Indent + "END AMD4300");
		}

		/// <summary>
		/// MCP3333 and MCP2333 write only ID, NAME and alarm points.
		/// </summary>
		private void WriteLoopUnit(MCP3333 LU, string Indent) {
			this.WL(Indent + "START MCP3333");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WL(Indent + "END MCP3333");
		}

		private void WriteLoopUnit(MCP2333 LU, string Indent) {
			this.WL(Indent + "START MCP2333");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WL(Indent + "END MCP2333");
		}


		/// <summary>
		/// SEQUENCENUMBER, MLAR and SERIAL come after the alarm point block, and the tag text
		/// written is MCP4333.
		/// </summary>
		private void WriteLoopUnit(MCP4433 LU, string Indent) {
			this.WL(Indent + "START MCP4333");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			this.WL(Indent + "\tMLAR " + LU.MLAR.ToString());
			this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			this.WL(Indent + "END MCP4333");
		}


		/// <summary>
		/// Writes only ID, NAME and alarm points.
		/// </summary>
		private void WriteLoopUnit(ZI12821 LU, string Indent) {
			this.WL(Indent + "START ZI12821");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			this.WL(Indent + "END ZI12821");
		}

		/// <summary>
		/// SCI4370 and SCI4415 write no nested blocks, only ID, NAME and SEQUENCENUMBER.
		/// </summary>
		private void WriteLoopUnit(SCI4370 LU, string Indent) {
			this.WL(Indent + "START SCI4370");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			this.WL(Indent + "END SCI4370");
		}

		private void WriteLoopUnit(SCI4415 LU, string Indent) {
			this.WL(Indent + "START SCI4415");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			this.WL(Indent + "END SCI4415");
		}

		private void WriteLoopUnit(PowerSupply1204 LU, string Indent) {
			// The tag for this power supply is DALRINOR1204, not the class name. It has no settings
			// beyond ID and NAME.
			this.WL(Indent + "START DALRINOR1204");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WL(Indent + "END DALRINOR1204");
		}

		/// <summary>
		/// The four consumption lines map the voltage output's QuiescentValue and ActiveValue to
		/// the normal and alarm keys, and the battery's required backup times on normal and on
		/// alarm to their own keys.
		/// </summary>
		private void WriteLoopUnit(EPS3366 LU, string Indent) {
			this.WL(Indent + "START EPS3366");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue.ToString());
			this.WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue.ToString());
			this.WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString());
			this.WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString());
			this.WL(Indent + "END EPS3366");
		}

		/// <summary>
		/// The tag is EPS4466, not the class name. Serial and sequence number come first, then the
		/// same four consumption lines in the same order as EPS3366.
		/// </summary>
		private void WriteLoopUnit(PowerSupplyWithIsolator4466 LU, string Indent) {
			this.WL(Indent + "START EPS4466");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			this.WL(Indent + "\tCONSUMPTIONNORMAL " + LU.Consumption.VoltageOutput.QuiescentValue.ToString());
			this.WL(Indent + "\tCONSUMPTIONALARM " + LU.Consumption.VoltageOutput.ActiveValue.ToString());
			this.WL(Indent + "\tREQBATTERYBACKUPNORMAL " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString());
			this.WL(Indent + "\tREQBATTERYBACKUPALARM " + LU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString());
			this.WL(Indent + "END EPS4466");
		}

		/// <summary>
		/// FDC is written before the outputs block.
		/// </summary>
		private void WriteLoopUnit(SU23364 LU, string Indent) {
			this.WL(Indent + "START SU23364");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WL(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
			this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
			this.WL(Indent + "END SU23364");
		}

		/// <summary>
		/// Writes outputs, then inputs, then per-channel limits.
		/// </summary>
		private void WriteLoopUnit(SU24464 LU, string Indent) {
			this.WL(Indent + "START SU24464");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			this.WL(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
			this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
			this.WriteInputs(LU.GetInputs(), Indent + "\t");
			// Outputs[0] and Outputs[1] are indexed directly, so the unit must have at least two
			// outputs; with fewer, an exception is thrown here partway through the block. The keys
			// are grouped by kind, both currents first and then both voltages.
			this.WL(Indent + "\tMAXCURRENT0 " + LU.Outputs[0].MaxCurrent.ToString());
			this.WL(Indent + "\tMAXCURRENT1 " + LU.Outputs[1].MaxCurrent.ToString());
			this.WL(Indent + "\tMINVOLTAGE0 " + LU.Outputs[0].MinVoltage.ToString());
			this.WL(Indent + "\tMINVOLTAGE1 " + LU.Outputs[1].MinVoltage.ToString());
			this.WL(Indent + "END SU24464");
		}

		/// <summary>
		/// The tag is SU14471. The single Output property still uses keys suffixed 0, matching the
		/// first channel's key names in the SU24464 block.
		/// </summary>
		private void WriteLoopUnit(SU1WithSCI4471 LU, string Indent) {
			this.WL(Indent + "START SU14471");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
			this.WL(Indent + "\tMAXCURRENT0 " + LU.Output.MaxCurrent.ToString());
			this.WL(Indent + "\tMINVOLTAGE0 " + LU.Output.MinVoltage.ToString());
			this.WL(Indent + "END SU14471");
		}

		/// <summary>
		/// The tag is VAD4480. SEQUENCENUMBER, FREQ, VOL, MLAR and SERIAL follow the outputs block
		/// in that order.
		/// </summary>
		private void WriteLoopUnit(VisualAlarmDevice4480 LU, string Indent) {
			this.WL(Indent + "START VAD4480");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
			this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			this.WL(Indent + "\tFREQ " + LU.Frequency.ToString());
			this.WL(Indent + "\tVOL " + LU.VolumeCoverage.ToString());
			this.WL(Indent + "\tMLAR " + LU.MLAR.ToString());
			this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			this.WL(Indent + "END VAD4480");
		}

		/// <summary>
		/// Follows VAD4480's order, with the three priority sound types inserted between the
		/// outputs block and SEQUENCENUMBER.
		/// </summary>
		private void WriteLoopUnit(VisualAlarmDeviceWithSiren4482 LU, string Indent) {
			this.WL(Indent + "START VAD4482");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
			this.WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			this.WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			this.WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			this.WL(Indent + "\tFREQ " + LU.Frequency.ToString());
			this.WL(Indent + "\tVOL " + LU.VolumeCoverage.ToString());
			this.WL(Indent + "\tMLAR " + LU.MLAR.ToString());
			this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			this.WL(Indent + "END VAD4482");
		}

		/// <summary>
		/// The tag is just the number 4487. It has VAD4482's layout minus FREQ and VOL.
		/// </summary>
		private void WriteLoopUnit(SirenWithIsolator4487 LU, string Indent) {
			this.WL(Indent + "START 4487");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
			this.WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			this.WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			this.WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			this.WL(Indent + "\tMLAR " + LU.MLAR.ToString());
			this.WL(Indent + "\tSERIAL " + LU.SerialNumber.ToSaveString());
			this.WL(Indent + "END 4487");
		}

		/// <summary>
		/// The tag is just the number 4479. The three sound types and HIGHSOUND follow the outputs
		/// block; HIGHSOUND is filled from LowPowerMode.
		/// </summary>
		private void WriteLoopUnit(ASB4479 LU, string Indent) {
			this.WL(Indent + "START 4479");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
			this.WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			this.WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			this.WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			this.WL(Indent + "\tHIGHSOUND " + LU.LowPowerMode.ToString());
			this.WL(Indent + "END 4479");
		}

		/// <summary>
		/// Sound types are written before the outputs block here, the reverse of the siren
		/// overloads above.
		/// </summary>
		private void WriteLoopUnit(ASI3377 LU, string Indent) {
			this.WL(Indent + "START ASI3377");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			this.WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			this.WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
			this.WL(Indent + "END ASI3377");
		}

		/// <summary>
		/// Same as ASI3377, plus SEQUENCENUMBER after the outputs block.
		/// </summary>
		private void WriteLoopUnit(ASI4477 LU, string Indent) {
			this.WL(Indent + "START ASI4477");
			this.WL(Indent + "\tID " + LU.Id.ToString());
			this.WL(Indent + "\tNAME " + LU.Name);
			this.WL(Indent + "\tHIGHPRIORITYSOUNDTYPE " + LU.HighPrioritySoundType.ToString());
			this.WL(Indent + "\tMEDPRIORITYSOUNDTYPE " + LU.MediumPrioritySoundType.ToString());
			this.WL(Indent + "\tLOWPRIORITYSOUNDTYPE " + LU.LowPrioritySoundType.ToString());
			this.WriteOutputs(LU.GetOutputs(), Indent + "\t");
			this.WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			this.WL(Indent + "END ASI4477");
		}

		#endregion LoopUnit Section
		#endregion Document Writing
	}
}
