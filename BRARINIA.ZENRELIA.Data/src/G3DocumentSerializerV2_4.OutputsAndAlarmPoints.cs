/*
 * Reads and writes outputs, alarm points, loop units, zone-line alarm points, algorithm data and
 * national holidays in a line-based text format, where each item is a block opened by a "START
 * <TAG>" line and closed by "END <TAG>". Each writer emits one "KEY value" line per field,
 * indented with tabs by nesting depth. Each reader pulls tokenised lines with NextLine, matches
 * the first token against known keys, ignores unknown lines and stops when CheckEnd recognises the
 * block's closing tag. List readers fill preallocated arrays in file order, so the array must
 * already hold objects of the right type in the same order; national holidays are instead created
 * while reading and added to the document.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Collections;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Tasks;


namespace BRARINIA.ZENRELIA.Data {
	public partial class G3DocumentSerializerV2_4 : IDocumentSerializer {
		// outputs
		// ----------------------------------------
		private void WriteOutput(SupervisedVoltageOutput S, string Indent) {
			// Writes one supervised voltage output block; the ID line comes before the consumption
			// lines, so on reading the Id is already set when it is used as the consumption index.
			WL(Indent + "START SUPERVISEDVOLTAGEOUTPUT");
			WL(Indent + "\tNAME " + S.Name);
			WL(Indent + "\tID " + S.Id);
			WL(Indent + "\tLOGIC " + S.Activation);
			WL(Indent + "\tOUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
			WL(Indent + "\tTYPE " + S.Type);
			WL(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(S.ControlExpression));
			WL(Indent + "\tIX " + S.InterlockingIndex);

			WL(Indent + "\tSUPERVISED " + S.Supervised);
			WL(Indent + "\tSUPERVISIONMODE " + S.SupervisionMode);
			// Consumption values live on the parent unit, indexed by the output's Id, so an output
			// with Id 2 reads and writes VoltageOutputs[2]; parents of any other type get no
			// consumption lines.
			if (S.Parent is ControlUnit) {
				// A value is written only when it is above zero, so a zero or negative figure is
				// left out and the reader leaves that slot as it was.
				if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
					WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue);
				if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
					WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue);
			}
			else if (S.Parent is GFBP4583) {
				if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
					WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue);
				if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
					WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue);
			}

			WL(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
		}

		private void WriteOutputs(Output[] Outputs, string Indent) {
			WL(Indent + "START OUTPUTS");
			// Writes the outputs in array order; an element that is neither a RelayOutput nor a
			// SupervisedVoltageOutput is skipped and produces no block.
			foreach (Output O in Outputs) {
				RelayOutput R = O as RelayOutput;
				SupervisedVoltageOutput SO = O as SupervisedVoltageOutput;
				if (R != null) {
					WriteOutput(R, Indent + "\t");
				}
				else if (SO != null) {
					WriteOutput(SO, Indent + "\t");
				}
			}
			WL(Indent + "END OUTPUTS");
		}

		private void ReadOutput(RelayOutput R) {
			// Forwards to the StreamReader overload using the serializer's shared reader SR, so
			// the caller must have positioned SR just after the block's START line.
			ReadOutput(SR, R);
		}

		private void ReadOutput(SupervisedVoltageOutput SO) {
			ReadOutput(SR, SO);
		}

		private void ReadOutputs(Output[] Outputs) {
			ReadOutputs(SR, Outputs);
		}

		private void ReadOutput(StreamReader R, RelayOutput RO) {
			uint U = 0;
			int I = 0;
			string S = string.Empty;
			string[] Split = NextLine(R);
			// Set before the loop so that a block without an IX line keeps this value rather than
			// any earlier one.
			RO.InterlockingIndex = 1023; // Default is No IX
			// Consumes lines up to and including the RELAYOUTPUT end line; an empty token array
			// also ends the loop.
			while (Split.Length != 0 && !CheckEnd(Split, "RELAYOUTPUT")) {
				if (Split[0] == "ID") {
					Assign(ref U, Split);
					RO.Id = U;
				}
				else if (Split[0] == "NAME") {
					Assign(ref S, Split);
					RO.Name = S;
				}
				else if (Split[0] == "LOGIC") {
					Assign(ref RO.Activation, Split);
				}
				else if (Split[0] == "OUTPUTSIGNALPERIOD") {
					// The period is stored in the file by name and resolved against the document,
					// so the named period must already exist in the document when outputs are
					// read.
					RO.SignalPeriod = _Doc.FindOutputSignalPeriod(Split[1]);
				}
				else if (Split[0] == "TYPE") {
					Assign(ref RO.Type, Split);
				}
				else if (Split[0] == "CONTROLEXPRESSION") {
					Assign(ref RO.ControlExpression, Split);
					// The expression is stored in short-code form by ToShortCodes on writing, and
					// is turned back here after the raw text is assigned.
					RO.ControlExpression = FromShortCodes(RO.ControlExpression);
				}
				else if (Split[0] == "IX") {
					Assign(ref I, Split);
					RO.InterlockingIndex = I;
				}

				Split = NextLine(R);
			}
		}

		private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO) {
			uint U = 0;
			int I = 0;
			float F = 0;
			string S = string.Empty;

			string[] Split = NextLine(R);
			SO.InterlockingIndex = 1023; // Default is No IX
			// Same key loop as the relay reader, plus the supervision and consumption keys;
			// SUPERVISIONMODE is parsed by enum name, so the text must match an eSupervisionMode
			// member exactly.
			while (Split.Length != 0 && !CheckEnd(Split, "SUPERVISEDVOLTAGEOUTPUT")) {
				if (Split[0] == "ID") {
					Assign(ref U, Split);
					SO.Id = U;
				}
				else if (Split[0] == "NAME") {
					Assign(ref S, Split);
					SO.Name = S;
				}
				else if (Split[0] == "LOGIC") {
					Assign(ref SO.Activation, Split);
				}
				else if (Split[0] == "SUPERVISED") {
					Assign(ref SO.Supervised, Split);
				}
				else if (Split[0] == "SUPERVISIONMODE") {
					SO.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), Split[1]);
				}
				else if (Split[0] == "OUTPUTSIGNALPERIOD") {
					SO.SignalPeriod = _Doc.FindOutputSignalPeriod(Split[1]);
				}
				else if (Split[0] == "TYPE") {
					Assign(ref SO.Type, Split);
				}
				else if (Split[0] == "CONTROLEXPRESSION") {
					Assign(ref SO.ControlExpression, Split);
					SO.ControlExpression = FromShortCodes(SO.ControlExpression);
				}
				else if (Split[0] == "IX") {
					Assign(ref I, Split);
					SO.InterlockingIndex = I;
				} else if (Split[0] == "CONSUMPTIONNORMAL") {
					if (SO.Parent is ControlUnit) {
						Assign(ref F, Split);
						(SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = F;
					} else if (SO.Parent is GFBP4583) {
						Assign(ref F, Split);
						(SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = F;
					}
				} else if (Split[0] == "CONSUMPTIONALARM") {
					if (SO.Parent is ControlUnit) {
						Assign(ref F, Split);
						(SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = F;
					} else if (SO.Parent is GFBP4583) {
						Assign(ref F, Split);
						(SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = F;
					}
				}
				Split = NextLine(R);
			}
		}


		private void ReadOutputs(StreamReader R, Output[] Outputs) {
			int I = 0;
			string[] Split = NextLine(R);
			// Expects "START <TYPE>" lines and uses the second token to pick the reader; lines
			// with fewer than two tokens end the loop.
			while (Split.Length > 1 && !CheckEnd(Split, "OUTPUTS")) {
				if (Split[1] == "RELAYOUTPUT") {
					// Each block fills the next array slot, so the third block goes into
					// Outputs[2]; the slot's runtime type must match the block's type for the
					// as-cast to yield an object.
					ReadOutput(R, Outputs[I++] as RelayOutput);
				}
				else if (Split[1] == "SUPERVISEDVOLTAGEOUTPUT") {
					ReadOutput(R, Outputs[I++] as SupervisedVoltageOutput);
				}

				Split = NextLine(R);
			}
		}

		// End outputs
		// ----------------------------------------

		// AlarmPoint
		// ----------------------------------------
		private void WriteAlarmPoint(AlarmPoint AP, string Indent) {
			// Writes the field set used by ReadAlarmPoint; the time channels go through
			// WriteEBLObject, which receives the key prefix and the channel object.
			WL(Indent + "START ALARMPOINT");
			WL(Indent + "\tZONE " + AP.Zone);
			WL(Indent + "\tADDRESS " + AP.Address);
			WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
			WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
			WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
			WL(Indent + "\tDEPENDENT " + AP.Dependent);
			WL(Indent + "\tDELAYED " + AP.Delayed);
			WL(Indent + "\tQUIET " + AP.QuietAlarm);
			WL(Indent + "\tSOURCE " + AP.AlarmSource);
			WL(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints);
			WL(Indent + "\tTEXT " + AP.FreeText);
			WL(Indent + "\tFDC " + AP.UsedForFireDoorClosing);
			WL(Indent + "END ALARMPOINT");
		}

		private void WriteAlarmPoints(AlarmPoint[] AP, string Indent) {
			// The outer tag is what ReadAlarmPoints waits for; the inner blocks are indented one
			// tab deeper.
			WL(Indent + "START ALARMPOINTS");
			foreach (AlarmPoint P in AP) {
				WriteAlarmPoint(P, Indent + "\t");
			}
			WL(Indent + "END ALARMPOINTS");
		}

		private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent) {
			// Uses the same inner ALARMPOINT blocks as WriteAlarmPoints and differs only in the
			// outer tag, which ReadPreAlarmPoints matches.
			WL(Indent + "START PREALARMPOINTS");
			foreach (AlarmPoint P in AP) {
				WriteAlarmPoint(P, Indent + "\t");
			}
			WL(Indent + "END PREALARMPOINTS");
		}
		private void ReadAlarmPoint(AlarmPoint AP) {
			uint U = 0;
			string S = string.Empty;
			bool B = false;
			EBLObject E = null;

			string[] Split = NextLine();
			// A null or empty line, or the ALARMPOINT end line, stops reading; the one scratch
			// variable per type is reused for every key, since each value is copied to the alarm
			// point at once.
			while (Split != null && Split.Length != 0 && !CheckEnd(Split, "ALARMPOINT")) {
				if (Split[0] == "ZONE") {
					Assign(ref U, Split);
					AP.Zone = U;
				}
				else if (Split[0] == "ADDRESS") {
					Assign(ref U, Split);
					AP.Address = U;
				}
				else if (Split[0] == "ALERTANNUNCIATIONTIMECHANNEL") {
					// The time channel is parsed from the line by AssignTimeChannel into E and
					// then stored on the alarm point.
					AssignTimeChannel(ref E, Split);
					AP.AlertAnnunciationTimeChannel = E;
				}
				else if (Split[0] == "DISABLETIMECHANNEL") {
					AssignTimeChannel(ref E, Split);
					AP.DisableTimeChannel = E;
				}
				else if (Split[0] == "TWOUNITDEPENDENTTIMECHANNEL") {
					AssignTimeChannel(ref E, Split);
					AP.TwoUnitDependentTimeChannel = E;
				}
				else if (Split[0] == "DEPENDENT") {
					Assign(ref B, Split);
					AP.Dependent = B;
				}
				else if (Split[0] == "DELAYED") {
					Assign(ref B, Split);
					AP.Delayed = B;
				}
				else if (Split[0] == "QUIET") {
					Assign(ref B, Split);
					AP.QuietAlarm = B;
				}
				else if (Split[0] == "FDC") {
					Assign(ref B, Split);
					AP.UsedForFireDoorClosing = B;
				}
				else if (Split[0] == "NUMBEROFALARMPOINTS") {
					Assign(ref U, Split);
					AP.NumberOfAlarmPoints = U;
				}
				else if (Split[0] == "TEXT") {
					Assign(ref S, Split);
					AP.FreeText = S;
				}
				else if (Split[0] == "SOURCE") {
					// The source is parsed by enum name, as written by WriteAlarmPoint, so the
					// text must match an eAlarmSource member.
					AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), Split[1]);
				}

				Split = NextLine();
			}
		}

		private void ReadAlarmPoints(AlarmPoint[] APList) {
			int I = 0;
			string[] Split = NextLine();
			// Reading stops once every array slot is filled or the END ALARMPOINTS line is seen;
			// with two slots the loop ends right after the second block returns.
			while (I < APList.Length && Split != null && Split.Length != 0 && !CheckEnd(Split, "ALARMPOINTS")) {
				if (Split[0] == "START" && Split[1] == "ALARMPOINT") {
					ReadAlarmPoint(APList[I++]);
				}

				Split = NextLine();
			}
		}

		private void ReadPreAlarmPoints(AlarmPoint[] APList) {
			int I = 0;
			string[] Split = NextLine();
			// Same positional filling as ReadAlarmPoints, stopping on the PREALARMPOINTS end tag
			// instead.
			while (I < APList.Length && Split != null && Split.Length != 0 && !CheckEnd(Split, "PREALARMPOINTS")) {
				if (Split[0] == "START" && Split[1] == "ALARMPOINT") {
					ReadAlarmPoint(APList[I++]);
				}

				Split = NextLine();
			}
		}
		// End AlarmPoint
		// ----------------------------------------

		// AspectNitroGrizzle
		// ----------------------------------------
		private void WriteLoopUnit(AspectLazeer LU, string Indent) {
			// Writes the detection settings from SpecificInformation, then nests the unit's alarm
			// points one level deeper.
			WL(Indent + "START ASPECTLAZEER");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType);
			WL(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime);
			WL(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType);
			WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);
			// The alarm point list comes from GetAlarmPoints and is written as a nested
			// ALARMPOINTS block inside this unit's block.
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WL(Indent + "END ASPECTLAZEER");
		}

		private void WriteLoopUnit(AspectNitroGrizzle LU, string Indent) {
			WL(Indent + "START ASPECTNITROGRIZZLE");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			WL(Indent + "\tDISABLETIME " + LU.DisableTime);
			WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
			WL(Indent + "END ASPECTNITROGRIZZLE");			
		}

		private void WriteLoopUnit(Repeater4585 LU, string Indent) {
			WL(Indent + "START REPEATER4585");
			WL(Indent + "\tID " + LU.Id);
			WL(Indent + "\tNAME " + LU.Name);
			// A repeater carries a whole loop of its own, written through WriteLoop one tab deeper
			// between its START and END lines.
			WriteLoop(LU, Indent + "\t");
			WL(Indent + "END REPEATER4585");
		}
		// End AspectNitroGrizzle
		// ----------------------------------------

		// ZoneLineAlarmPoint
		// ----------------------------------------
		private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent) {
			// Same layout as the alarm point block, plus DEPENDENTZONE and without FDC, matching
			// the keys ReadZoneLineAlarmPoint accepts.
			WL(Indent + "START ZONELINEALARMPOINT");
			WL(Indent + "\tZONE " + AP.Zone);
			WL(Indent + "\tADDRESS " + AP.Address);
			WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
			WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
			WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
			WL(Indent + "\tDEPENDENT " + AP.Dependent);
			WL(Indent + "\tDEPENDENTZONE " + AP.DependentZone);
			WL(Indent + "\tDELAYED " + AP.Delayed);
			WL(Indent + "\tQUIET " + AP.QuietAlarm);
			WL(Indent + "\tSOURCE " + AP.AlarmSource);
			WL(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints);
			WL(Indent + "\tTEXT " + AP.FreeText);
			WL(Indent + "END ZONELINEALARMPOINT");
		}

		private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent) {
			WL(Indent + "START ZONELINEALARMPOINTS");
			foreach (ZoneLineAlarmPoint P in AP) {
				WriteZoneLineAlarmPoint(P, Indent + "\t");
			}
			WL(Indent + "END ZONELINEALARMPOINTS");
		}

		private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP) {
			uint U = 0;
			string S = string.Empty;
			bool B = false;
			EBLObject E = null;

			string[] Split = NextLine();
			// Key loop mirroring ReadAlarmPoint; DEPENDENTZONE is the extra key, and an FDC line
			// would be ignored here.
			while (Split != null && Split.Length != 0 && !CheckEnd(Split, "ZONELINEALARMPOINT")) {
				if (Split[0] == "ZONE") {
					Assign(ref U, Split);
					AP.Zone = U;
				}
				else if (Split[0] == "ADDRESS") {
					Assign(ref U, Split);
					AP.Address = U;
				}
				else if (Split[0] == "ALERTANNUNCIATIONTIMECHANNEL") {
					AssignTimeChannel(ref E, Split);
					AP.AlertAnnunciationTimeChannel = E;
				}
				else if (Split[0] == "DISABLETIMECHANNEL") {
					AssignTimeChannel(ref E, Split);
					AP.DisableTimeChannel = E;
				}
				else if (Split[0] == "TWOUNITDEPENDENTTIMECHANNEL") {
					AssignTimeChannel(ref E, Split);
					AP.TwoUnitDependentTimeChannel = E;
				}
				else if (Split[0] == "DEPENDENT") {
					Assign(ref B, Split);
					AP.Dependent = B;
				}
				else if (Split[0] == "DEPENDENTZONE") {
					Assign(ref U, Split);
					AP.DependentZone = U;
				}
				else if (Split[0] == "DELAYED") {
					Assign(ref B, Split);
					AP.Delayed = B;
				}
				else if (Split[0] == "QUIET") {
					Assign(ref B, Split);
					AP.QuietAlarm = B;
				}
				else if (Split[0] == "SOURCE") {
					// Parsed by enum name, so the written text must match an eAlarmSource member.
					AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), Split[1]);
				}
				else if (Split[0] == "NUMBEROFALARMPOINTS") {
					Assign(ref U, Split);
					AP.NumberOfAlarmPoints = U;
				}
				else if (Split[0] == "TEXT") {
					Assign(ref S, Split);
					AP.FreeText = S;
				}

				Split = NextLine();
			}
		}

		private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList) {
			int I = 0;
			string[] Split = NextLine();
			// Fills the array in file order, as ReadAlarmPoints does, stopping when the array is
			// full or the list's end tag appears.
			while (I < APList.Length && Split != null && Split.Length != 0 && !CheckEnd(Split, "ZONELINEALARMPOINTS")) {
				if (Split[0] == "START" && Split[1] == "ZONELINEALARMPOINT") {
					ReadZoneLineAlarmPoint(APList[I++]);
				}
				Split = NextLine();
			}
		}
		// End ZoneLineAlarmPoint
		// ----------------------------------------

		// AlgorithmData
		// ----------------------------------------
		private void WriteAlgorithmData(AlgorithmData AD, string Indent) {
			// Algorithms and the time channel are written by name; the LEARNING line appears only
			// for AdvancedAlgorithmData.
			WL(Indent + "START ALGDAT");
			WL(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
			WL(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
			WL(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
			if (AD is AdvancedAlgorithmData) {
				WL(Indent + "\tLEARNING " + (AD as AdvancedAlgorithmData).LearningMode);
			}
			WL(Indent + "END ALGDAT");
		}

		private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType) {

			// The algorithm and loop unit type codes are passed unchanged to AssignAlgorithm for
			// REGALG and ALTALG, which resolves the named algorithm from them.
			string[] Split = NextLine();
			while (Split != null && Split.Length != 0 && !CheckEnd(Split, "ALGDAT")) {
				// Algorithm in AlgorithmDataList
				if (Split[0] == "REGALG") {
					AssignAlgorithm(ref AD.RegularAlgorithm, Split, AlgorithmType, LoopUnitType);
				}
				else if (Split[0] == "ALTALG") {
					AssignAlgorithm(ref AD.AlternativeAlgorithm, Split, AlgorithmType, LoopUnitType);
				}
				else if (Split[0] == "ALTALGTC") {
					AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, Split);
				}
				else if (Split[0] == "LEARNING") {
					// LEARNING lines are only written for AdvancedAlgorithmData, so the target
					// passed here must be of that type whenever the block holds this key.
					Assign(ref (AD as AdvancedAlgorithmData).LearningMode, Split);
				}

				Split = NextLine();
			}
		}

		private void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent) {
			WL(Indent + "START ALGORITHMDATALIST");
			foreach (AlgorithmData AD in ADList) {
				// Each entry becomes one ALGDAT block, read back in the same order by
				// ReadAlgorithmDataList.
				WriteAlgorithmData(AD, "\t" + Indent);
			}
			WL(Indent + "END ALGORITHMDATALIST");
		}

		private void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType) {
			string[] Split = NextLine();
			int I = 0;
			while (Split != null && Split.Length > 1 && !CheckEnd(Split, "ALGORITHMDATALIST")) {
				if (Split[0] == "START" && Split[1] == "ALGDAT") {
					// The Nth ALGDAT block fills AD[N], so the array must be at least as long as
					// the number of blocks in the list.
					ReadAlgorithmData(AD[I++], AlgorithmType, LoopUnitType);
				}

				Split = NextLine();
			}
		}

		private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality) {
			// Variant for multi-sensor units: slot 0 holds the regular and slot 1 the alternative
			// algorithm data, each read with its own type codes.
			string[] Split = NextLine();
			int I = 0;
			while (Split != null && Split.Length > 1 && !CheckEnd(Split, "ALGORITHMDATALIST")) {
				if (Split[0] == "START" && Split[1] == "ALGDAT") {
					// The first block goes to AD[0] with algorithm type 2 when Functionality is 2
					// and 0 otherwise; the loop unit type is 4 in every case.
					if (I == 0) { // Regular algorithm
						if (Functionality == 2)
							ReadAlgorithmData(AD[0], 2, 4);
						else
							ReadAlgorithmData(AD[0], 0, 4);
						I = 1;
					} else if (I == 1) { // Alternative algorithm
						// The second block goes to AD[1] with algorithm type 2 when Functionality
						// is 2 and 1 otherwise.
						if (Functionality == 2)
							ReadAlgorithmData(AD[1], 2, 4);
						else
							ReadAlgorithmData(AD[1], 1, 4);
					}
				}

				Split = NextLine();
			}
		}
		// End AlgorithmData
		// ----------------------------------------
	
		
		// National holidays
		// ----------------------------------------
		private void WriteNationalHoliday(NationalHoliday NH, string Indent) {
			WL(Indent + "START NATIONALHOLIDAY");
			WL(Indent + "\tID " + NH.Id);
			// The date is written with a fixed pattern and invariant culture so that ParseExact in
			// ReadNationalHoliday accepts it whatever the machine's culture.
			WL(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
			WL(Indent + "\tRECURRING " + NH.Recurring);
			WL(Indent + "\tCOMMENT " + NH.Comment);
			WL(Indent + "END NATIONALHOLIDAY");
		}

		private void WriteNationalHolidays() {
			WL("START NATIONALHOLIDAYS");
			foreach (NationalHoliday NH in _Doc.NationalHolidays) {
				WriteNationalHoliday(NH, "\t");
			}
			WL("END NATIONALHOLIDAYS");
		}

		private void ReadNationalHoliday(ref NationalHoliday NH) {
			uint U = 0;
			string S = string.Empty;
			bool B = false;

			string[] Split = NextLine();
			// Reads keys until the NATIONALHOLIDAY end line or an empty token array.
			while (Split.Length != 0 && !CheckEnd(Split, "NATIONALHOLIDAY")) {

				if (Split[0] == "ID") {
					Assign(ref U, Split);
					NH.Id = U;
				}
				else if (Split[0] == "NAME") {
					Assign(ref S, Split);
					NH.Name = S;
				}
				else if (Split[0] == "DATE") {
					// A DATE line with no value leaves the date unchanged.
					if (Split.Length > 1) {
						try {
							NH.Date = DateTime.ParseExact(Split[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
						}
						catch (FormatException e) {
							// An unparsable date falls back to the current date and time, and a
							// note is put in the comment; a COMMENT line after it, which the
							// writer always emits after DATE, replaces that note.
							NH.Date = DateTime.Now;
							NH.Comment = e.Message + ". Date has been set to current date";
						}
					}
				}
				else if (Split[0] == "RECURRING") {
					Assign(ref B, Split);
					NH.Recurring = B;
				}
				else if (Split[0] == "COMMENT") {
					Assign(ref S, Split);
					NH.Comment = S;
				}
				Split = NextLine();
			}

		}

		private void ReadNationalHolidays() {
			string[] Split = NextLine();
			// Skips any line that is not a NATIONALHOLIDAY start line; lines with fewer than two
			// tokens end the loop.
			while (Split.Length > 1 && !CheckEnd(Split, "NATIONALHOLIDAYS")) {
				if (Split[0] == "START" && Split[1] == "NATIONALHOLIDAY") {
					// Each block gets a new holiday bound to _System, which is filled from the
					// block and then handed to the document.
					NationalHoliday NH = new NationalHoliday(_System);
					ReadNationalHoliday(ref NH);
					_Doc.AddSerializing(this, NH);
				}
				Split = NextLine();
			}
		}
	}
}
