/*
 * Reads and writes a line-based text format in which each object is a block framed by "START
 * <TAG>" and "END <TAG>" lines, with one keyword line per property inside. Readers pull tokenized
 * lines through NextLine, branch on the first token, pass the line to an Assign overload to set
 * the value, and stop at the matching end tag found by CheckEnd, at an empty line, or at end of
 * input. Writers emit through the shared _SW writer and indent each nested block one tab more than
 * its parent. The list readers fill arrays the caller has already allocated, in the order the
 * blocks appear, so those arrays must be sized to match what was written.
 */
using System;
using System.Globalization;


using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Types;

using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_1_5 : IDocumentSerializer
	{	
		/// <summary>
		/// Fills AP from the keyword lines of one alarm-point block and skips keywords it does not
		/// know. Value, IsTrue, Txt and TimeChannel are scratch variables shared by several
		/// keywords, and each branch copies the scratch value into AP right after Assign.
		/// </summary>
		private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP) {
			uint Value = 0;
			string Txt = string.Empty;
			bool IsTrue = false;
			EBLObject TimeChannel = null;
			
			string[] Line;
			// The loop ends on end of input (null), on an empty token array, or when CheckEnd
			// matches the closing ZONELINEALARMPOINT tag.
			while ((Line = NextLine()) != null && Line.Length > 0 && !CheckEnd(Line, "ZONELINEALARMPOINT")) {
				if (Line[0] == "ZONE") {
					Assign(ref Value, Line);
					AP.Zone = Value;
				}
				else if (Line[0] == "ADDRESS") {
					Assign(ref Value, Line);
					AP.Address = Value;
				}
				else if (Line[0] == "ALERTANNUNCIATIONTIMECHANNEL") {
					// All three time-channel keywords go through the same TimeChannel scratch, so
					// each property gets whatever AssignTimeChannel produced for its own line.
					AssignTimeChannel(ref TimeChannel, Line);
					AP.AlertAnnunciationTimeChannel = TimeChannel;
				}
				else if (Line[0] == "DISABLETIMECHANNEL") {
					AssignTimeChannel(ref TimeChannel, Line);
					AP.DisableTimeChannel = TimeChannel;
				}
				else if (Line[0] == "TWOUNITDEPENDENTTIMECHANNEL") {
					AssignTimeChannel(ref TimeChannel, Line);
					AP.TwoUnitDependentTimeChannel = TimeChannel;
				}
				else if (Line[0] == "DEPENDENT") {
					Assign(ref IsTrue, Line);
					AP.Dependent = IsTrue;
				}
				else if (Line[0] == "DEPENDENTZONE") {
					Assign(ref Value, Line);
					AP.DependentZone = Value;
				}
				else if (Line[0] == "DELAYED") {
					Assign(ref IsTrue, Line);
					AP.Delayed = IsTrue;
				}
				else if (Line[0] == "QUIET") {
					Assign(ref IsTrue, Line);
					AP.QuietAlarm = IsTrue;
				}
				else if (Line[0] == "MCP") {
					// A true MCP sets AlarmSource to MCPFireAlarm. A false MCP sets Default,
					// unless the parent is an Input whose type Id is 21, in which case it sets
					// Non_Input_14426.
					Assign(ref IsTrue, Line);
					if (IsTrue) {
						AP.AlarmSource = eAlarmSource.MCPFireAlarm;
					} else {
						AP.AlarmSource = eAlarmSource.Default;
						// The Parent type test comes first, so ParentInput is read only when the
						// parent really is an Input.
						if (AP.Parent is Input && AP.ParentInput.Type.Id == 21) {
							AP.AlarmSource = eAlarmSource.Non_Input_14426;
						}
					}
				}
				else if (Line[0] == "NUMBEROFALARMPOINTS") {
					Assign(ref Value, Line);
					AP.NumberOfAlarmPoints = Value;
				}
				else if (Line[0] == "TEXT") {
					Assign(ref Txt, Line);
					AP.FreeText = Txt;
				}
			}						
		}

		/// <summary>
		/// Reads consecutive alarm-point blocks into APList[0], APList[1] and so on. NextLine runs
		/// before the k bound is checked, so once the array is full one more line is consumed
		/// before the loop exits. For a two-element array, the line after the second block,
		/// typically "END ZONELINEALARMPOINTS", is read and discarded. For an empty array the first
		/// line is consumed at once.
		/// </summary>
		private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList) {
			int k = 0;

			string[] Line;
			while ((Line = NextLine()) != null && Line.Length > 0 && k < APList.Length && !CheckEnd(Line,"ZONELINEALARMPOINTS")) {
				if (Line[0] == "START" && Line[1] == "ZONELINEALARMPOINT") {
					ReadZoneLineAlarmPoint(APList[k++]);
				}
			}
		}

		/// <summary>
		/// Writes one ALGDAT block with the names of the regular algorithm, the alternative
		/// algorithm and its time channel. These use the same keywords that ReadAlgorithmData looks
		/// for.
		/// </summary>
		private void WriteAlgorithmData(AlgorithmData AD, string Indent) {
			_SW.WriteLine(Indent + "START ALGDAT");
			_SW.WriteLine(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
			_SW.WriteLine(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
			_SW.WriteLine(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
			// LEARNING is written only for AdvancedAlgorithmData, because only that subtype has
			// LearningMode.
			if (AD is AdvancedAlgorithmData)
			{
				_SW.WriteLine(Indent + "\tLEARNING " + ((AdvancedAlgorithmData)AD).LearningMode.ToString());
			}
			_SW.WriteLine(Indent + "END ALGDAT");
		}

		/// <summary>
		/// AlgorithmType and LoopUnitType are passed through to AssignAlgorithm along with the
		/// line, to assign the REGALG and ALTALG fields by reference.
		/// </summary>
		private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType) {
			string[] Line;
			while ((Line = NextLine()) != null && Line.Length > 0 && !CheckEnd(Line,"ALGDAT")) {
				if (Line[0] == "REGALG") {
					AssignAlgorithm(ref AD.RegularAlgorithm,Line,AlgorithmType,LoopUnitType);
				} else if (Line[0] == "ALTALG") {
					AssignAlgorithm(ref AD.AlternativeAlgorithm,Line,AlgorithmType,LoopUnitType);
				} else if (Line[0] == "ALTALGTC") {
					AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel,Line);
				} else if (Line[0] == "LEARNING") {
					// This cast assumes AD is AdvancedAlgorithmData. Input produced by
					// WriteAlgorithmData meets this, because it emits LEARNING only for that
					// subtype.
					Assign(ref ((AdvancedAlgorithmData)AD).LearningMode, Line);
				}
			}
		}

		/// <summary>
		/// Each ALGDAT block is nested one tab deeper than the list's START and END lines.
		/// </summary>
		private void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent) {
			_SW.WriteLine(Indent + "START ALGORITHMDATALIST");
			foreach (AlgorithmData AD in ADList) {
				WriteAlgorithmData(AD, "\t" + Indent);
			}
			_SW.WriteLine(Indent + "END ALGORITHMDATALIST");
		}

		/// <summary>
		/// Reads one line before the loop and advances at the bottom, so every line is tested once.
		/// Requiring more than one token means any single-token line, not only the end tag, ends
		/// the list. Each ALGDAT block fills the next AD element in order, so AD must have at least
		/// as many elements as there are blocks.
		/// </summary>
		private void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType) {
			string[] Line = NextLine();
			int i = 0;
			while (Line != null && Line.Length > 1 && !CheckEnd(Line,"ALGORITHMDATALIST")) {
				if (Line[0] == "START" && Line[1] == "ALGDAT") {
					ReadAlgorithmData(AD[i++], AlgorithmType,LoopUnitType);
				}
				Line = NextLine();
			}
		}

		/// <summary>
		/// Reads up to two ALGDAT blocks with loop unit type 4. When Functionality is 2, both
		/// blocks use algorithm type 2. Otherwise AD[0] uses type 0 and AD[1] uses type 1. For
		/// example, Functionality 1 with two blocks calls ReadAlgorithmData(AD[0], 0, 4) and then
		/// ReadAlgorithmData(AD[1], 1, 4).
		/// </summary>
		private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
		{
			string[] Line = NextLine();
			int i = 0;
			while (Line != null && Line.Length > 1 && !CheckEnd(Line, "ALGORITHMDATALIST"))
			{
				if (Line[0] == "START" && Line[1] == "ALGDAT")
				{
					if (i == 0)
					{
						if (Functionality == 2)
						{
							ReadAlgorithmData(AD[0], 2, 4);
						}
						else
						{
							ReadAlgorithmData(AD[0], 0, 4);
						}

						// i is set to 1 here and never moves past it, so every ALGDAT block after
						// the first is read into AD[1].
						i = 1;
					}
					else if (i == 1)
					{
						if (Functionality == 2)
						{
							ReadAlgorithmData(AD[1], 2, 4);
						}
						else
						{
							ReadAlgorithmData(AD[1], 1, 4);
						}
					}

				}
				Line = NextLine();
			}
		}

		/// <summary>
		/// The date is written as yyyy-MM-dd with the invariant culture, which is the exact format
		/// ReadNationalHoliday parses. The reader also accepts a NAME keyword that this writer does
		/// not emit.
		/// </summary>
		private void WriteNationalHoliday(NationalHoliday NH, string Indent) {
			_SW.WriteLine(Indent + "START NATIONALHOLIDAY");
			_SW.WriteLine(Indent + "\tID " + NH.Id.ToString());
			_SW.WriteLine(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
			_SW.WriteLine(Indent + "\tRECURRING " + NH.Recurring.ToString());
			_SW.WriteLine(Indent + "\tCOMMENT " + NH.Comment);
			_SW.WriteLine(Indent + "END NATIONALHOLIDAY");
		}

		/// <summary>
		/// The holiday list is a top-level block with no indent, and each holiday is nested one tab
		/// in.
		/// </summary>
		private void WriteNationalHolidays() {
			_SW.WriteLine("START NATIONALHOLIDAYS");
			foreach (NationalHoliday NH in _Doc.NationalHolidays) {
				WriteNationalHoliday(NH, "\t");
			}
			_SW.WriteLine("END NATIONALHOLIDAYS");
		}

		/// <summary>
		/// Text is shared by NAME and COMMENT, and IsTrue holds RECURRING. A DATE line without a
		/// value leaves NH.Date unchanged.
		/// </summary>
		private void ReadNationalHoliday(ref NationalHoliday NH) {
			uint Value = 0;
			string Text = string.Empty;
			bool IsTrue = false;

			string[] Line;
			while ((Line = NextLine()) != null && Line.Length > 0 && !CheckEnd(Line,"NATIONALHOLIDAY")) {
				if (Line[0] == "ID") {
					Assign(ref Value,Line);
					NH.Id = Value;
				} else if (Line[0] == "NAME") {
					Assign(ref Text,Line);
					NH.Name = Text;
				} else if (Line[0] == "DATE") {
					if (Line.Length > 1) {
                        try
                        {
							NH.Date = DateTime.ParseExact(Line[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        }
                        catch (FormatException FE)
                        {
                            // If the date fails to parse, it falls back to the current date and
                            // the parser's message goes into Comment. A COMMENT line later in the
                            // same block overwrites that message, and WriteNationalHoliday always
                            // writes COMMENT after DATE.
                            NH.Date = DateTime.Now;
                            NH.Comment = FE.Message + ". Date has been set to current date";
                        }

					}
				} else if (Line[0] == "RECURRING") {
					Assign(ref IsTrue,Line);
					NH.Recurring = IsTrue;
				} else if (Line[0] == "COMMENT") {
					Assign(ref Text,Line);
					NH.Comment = Text;
				}
			}
		}

		/// <summary>
		/// Each holiday block gets a new NationalHoliday bound to _System, which is filled and then
		/// registered with the document through AddSerializing. A line with fewer than two tokens
		/// ends the loop.
		/// </summary>
		private void ReadNationalHolidays() {
			string[] Line;

			while ((Line = NextLine()) != null && Line.Length > 1 && !CheckEnd(Line,"NATIONALHOLIDAYS")) {
				if (Line[0] == "START" && Line[1] == "NATIONALHOLIDAY") {
					NationalHoliday NH = new NationalHoliday(_System);
					ReadNationalHoliday(ref NH);
					_Doc.AddSerializing(this, NH);
				}
			}
		}

		/// <summary>
		/// Every loop-unit writer opens with its tag, ID and NAME, then writes type-specific lines
		/// and any nested alarm-point, algorithm, input or output blocks, and closes with the same
		/// tag. The detection and alternative types are written from their inner DetectionType
		/// value. WriteEBLObject receives the full indented keyword prefix and appends the time
		/// channel itself.
		/// </summary>
		private void WriteLoopUnit(AspectLazeer LU, string Indent) {
			_SW.WriteLine(Indent + "START ASPECTLAZEER");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			_SW.WriteLine(Indent + "\tDETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType.ToString());
			_SW.WriteLine(Indent + "\tDISABLETIME " + LU.SpecificInformation.DisableTime.ToString());
			_SW.WriteLine(Indent + "\tALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType.ToString());
			WriteEBLObject(Indent + "\tALTERNATIVETYPETIMECHANNEL ",LU.SpecificInformation.AlternativeTypeTimeChannel);
			WriteAlarmPoints(LU.GetAlarmPoints(),"\t" + Indent);
			_SW.WriteLine(Indent + "END ASPECTLAZEER");
		}

		/// <summary>
		/// Writes the disable time before the alarm points, and writes no algorithm data.
		/// </summary>
		private void WriteLoopUnit(AspectNitroGrizzle LU, string Indent) {
			_SW.WriteLine(Indent + "START ASPECTNITROGRIZZLE");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			_SW.WriteLine(Indent + "\tDISABLETIME " + LU.DisableTime.ToString());
			WriteAlarmPoints(LU.GetAlarmPoints(),"\t" + Indent);
			_SW.WriteLine(Indent + "END ASPECTNITROGRIZZLE");
		}

		/// <summary>
		/// The single AlgorithmData is wrapped in a one-element array so that the shared list
		/// writer can emit it.
		/// </summary>
		private void WriteLoopUnit(OPT4301 LU, string Indent) {
			_SW.WriteLine(Indent + "START OPT4301");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(),"\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[1] {LU.AlgorithmData},"\t" + Indent);
			_SW.WriteLine(Indent + "END OPT4301");
		}

		/// <summary>
		/// SDDISTC comes after the nested alarm-point and algorithm blocks, at the unit's own
		/// keyword depth.
		/// </summary>
		private void WriteLoopUnit(AMD4400 LU, string Indent) {
			_SW.WriteLine(Indent + "START AMD4400");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(),"\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[1] {LU.AlgorithmData},"\t" + Indent);
			_SW.WriteLine(Indent + "\tSDDISTC " + LU.SmokeDetectorDisableTimeChannel.Name);			
			_SW.WriteLine(Indent + "END AMD4400");
		}

		/// <summary>
		/// Uses the block tag CODETECTOR rather than the class name, and writes only the alarm
		/// points after ID and NAME.
		/// </summary>
		private void WriteLoopUnit(MultiDetectorWithCO4402 LU, string Indent) {
			_SW.WriteLine(Indent + "START CODETECTOR");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(),"\t" + Indent);		
			_SW.WriteLine(Indent + "END CODETECTOR");
		}
				
		private void WriteLoopUnit(OPT4401 LU, string Indent) {
			_SW.WriteLine(Indent + "START OPT4401");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(),"\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[1] {LU.AlgorithmData},"\t" + Indent);
			_SW.WriteLine(Indent + "END OPT4401");
		}

		/// <summary>
		/// EXTLED is written after the alarm-point block.
		/// </summary>
		private void WriteLoopUnit(ADB2330 LU, string Indent) {
			_SW.WriteLine(Indent + "START ADB2330");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(),"\t" + Indent);
			_SW.WriteLine(Indent + "\tEXTLED " + LU.UseExternalLine.ToString());
			_SW.WriteLine(Indent + "END ADB2330");
		}

		private void WriteLoopUnit(ION2300 LU, string Indent) {
			_SW.WriteLine(Indent + "START ION2300");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(),"\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[1] {LU.AlgorithmData},"\t" + Indent);
			_SW.WriteLine(Indent + "END ION2300");
		}

		private void WriteLoopUnit(OPT2304 LU, string Indent) {
			_SW.WriteLine(Indent + "START OPT2304");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(),"\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[1] {LU.AlgorithmData},"\t" + Indent);
			_SW.WriteLine(Indent + "END OPT2304");
		}

		private void WriteLoopUnit(AHD3308 LU, string Indent) {
			_SW.WriteLine(Indent + "START AHD3308");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(),"\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[1] {LU.AlgorithmData},"\t" + Indent);
			_SW.WriteLine(Indent + "END AHD3308");
		}

		/// <summary>
		/// Writes alarm points only, with no algorithm data.
		/// </summary>
		private void WriteLoopUnit(AHD2340_2341 LU, string Indent) {
			_SW.WriteLine(Indent + "START AHD2340_2341");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);			
			WriteAlarmPoints(LU.GetAlarmPoints(),"\t" + Indent);
			_SW.WriteLine(Indent + "END AHD2340_2341");
		}

		/// <summary>
		/// FUNCTIONALITY is written before the nested blocks. The algorithm list holds two entries
		/// in a fixed order: smoke data first, then heat data.
		/// </summary>
		private void WriteLoopUnit(AMD4300 LU, string Indent) {
			_SW.WriteLine(Indent + "START AMD4300");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			_SW.WriteLine(Indent + "\tFUNCTIONALITY " + LU.Functionality.ToString());
			WriteAlarmPoints(LU.GetAlarmPoints(),"\t" + Indent);
			WriteAlgorithmDataList(new AlgorithmData[2] {LU.SmokeAlgorithmData,LU.HeatAlgorithmData},"\t" + Indent);			
			_SW.WriteLine(Indent + "END AMD4300");
		}

		private void WriteLoopUnit(MCP3333 LU, string Indent) {
			_SW.WriteLine(Indent + "START MCP3333");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(),"\t" + Indent);
			_SW.WriteLine(Indent + "END MCP3333");
		}

		private void WriteLoopUnit(MCP2333 LU, string Indent) {
			_SW.WriteLine(Indent + "START MCP2333");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(),"\t" + Indent);
			_SW.WriteLine(Indent + "END MCP2333");
		}

		/// <summary>
		/// Writes the block tag MCP4333 for MCP4433 units, with SEQUENCENUMBER after the alarm
		/// points.
		/// </summary>
		private void WriteLoopUnit(MCP4433 LU, string Indent) {
			_SW.WriteLine(Indent + "START MCP4333");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			WriteAlarmPoints(LU.GetAlarmPoints(),"\t" + Indent);
			_SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());			
			_SW.WriteLine(Indent + "END MCP4333");
		}

		private void WriteLoopUnit(ZI12821 LU, string Indent)
        {
            _SW.WriteLine(Indent + "START ZI12821");
            _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + LU.Name);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            _SW.WriteLine(Indent + "END ZI12821");
        }

        /// <summary>
        /// Writes a sequence number but no alarm points.
        /// </summary>
        private void WriteLoopUnit(SCI4370 LU, string Indent) {
			_SW.WriteLine(Indent + "START SCI4370");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			_SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			_SW.WriteLine(Indent + "END SCI4370");
		}

		/// <summary>
		/// Writes only ID and NAME.
		/// </summary>
		private void WriteLoopUnit(EPS3366 LU, string Indent) {
			_SW.WriteLine(Indent + "START EPS3366");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);		
			_SW.WriteLine(Indent + "END EPS3366");
		}

		/// <summary>
		/// Indent + "\t" nests the outputs at the same depth as the other writers' "\t" + Indent.
		/// </summary>
		private void WriteLoopUnit(SU23364 LU, string Indent) {
			_SW.WriteLine(Indent + "START SU23364");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			_SW.WriteLine(Indent + "\tFDC " + LU.FireDoorClosing.ToString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");			
			_SW.WriteLine(Indent + "END SU23364");
		}

		/// <summary>
		/// The three priority sound types are read through the SounderOrSiren cast and written
		/// high, medium, low, before the outputs.
		/// </summary>
		private void WriteLoopUnit(ASI3377 LU, string Indent) {
			_SW.WriteLine(Indent + "START ASI3377");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			_SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + ((SounderOrSiren)LU).HighPrioritySoundType.ToString());
			_SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + ((SounderOrSiren)LU).MediumPrioritySoundType.ToString());
			_SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + ((SounderOrSiren)LU).LowPrioritySoundType.ToString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");		
			_SW.WriteLine(Indent + "END ASI3377");
		}

		/// <summary>
		/// Same layout as ASI3377, with SEQUENCENUMBER added after the outputs.
		/// </summary>
		private void WriteLoopUnit(ASI4477 LU, string Indent) {
			_SW.WriteLine(Indent + "START ASI4477");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			_SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + ((SounderOrSiren)LU).HighPrioritySoundType.ToString());
			_SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + ((SounderOrSiren)LU).MediumPrioritySoundType.ToString());
			_SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + ((SounderOrSiren)LU).LowPrioritySoundType.ToString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");			
			_SW.WriteLine(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber.ToString());
			_SW.WriteLine(Indent + "END ASI4477");
		}

		private void WriteLoopUnit(ASB3378 LU, string Indent) {
			_SW.WriteLine(Indent + "START ASB3378");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			_SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + ((SounderOrSiren)LU).HighPrioritySoundType.ToString());
			_SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + ((SounderOrSiren)LU).MediumPrioritySoundType.ToString());
			_SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + ((SounderOrSiren)LU).LowPrioritySoundType.ToString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");			
			_SW.WriteLine(Indent + "END ASB3378");
		}

		/// <summary>
		/// Same layout as ASB3378, with HIGHSOUND added after the outputs.
		/// </summary>
		private void WriteLoopUnit(ASB3379 LU, string Indent) {
			_SW.WriteLine(Indent + "START ASB3379");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			_SW.WriteLine(Indent + "\tHIGHPRIORITYSOUNDTYPE " + ((SounderOrSiren)LU).HighPrioritySoundType.ToString());
			_SW.WriteLine(Indent + "\tMEDPRIORITYSOUNDTYPE " + ((SounderOrSiren)LU).MediumPrioritySoundType.ToString());
			_SW.WriteLine(Indent + "\tLOWPRIORITYSOUNDTYPE " + ((SounderOrSiren)LU).LowPrioritySoundType.ToString());
			WriteOutputs(LU.GetOutputs(), Indent + "\t");		
			_SW.WriteLine(Indent + "\tHIGHSOUND " + LU.HighSoundOutput.ToString());
			_SW.WriteLine(Indent + "END ASB3379");
		}
		
		/// <summary>
		/// Writes AlarmAtShortCircuit entries 0 and 1 as two separate keywords, so that array needs
		/// at least two elements. The inputs block is written before the outputs block.
		/// </summary>
		private void WriteLoopUnit(MIO3361 LU, string Indent) {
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
		/// Writes inputs and then outputs, in the same order as MIO3361.
		/// </summary>
		private void WriteLoopUnit(ExitLight LU, string Indent) {
			_SW.WriteLine(Indent + "START EXITLIGHT");
			_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + LU.Name);
			WriteInputs(LU.GetInputs(), Indent + "\t");
			WriteOutputs(LU.GetOutputs(), Indent + "\t");
			_SW.WriteLine(Indent + "END EXITLIGHT");
		}
	}
}
