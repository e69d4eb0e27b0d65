/*
 * Reads and writes a line-based text form of a fire alarm document. Each section is framed by
 * "START name" and "END name" lines, and each value sits on its own line, keyed by its first
 * token. Read drives the parse: it takes a header of version, document type and optional site
 * identifier, then hands each top-level START block to a reader that pulls lines through NextLine
 * until CheckEnd sees the matching END. The readers share serializer state: _Doc receives
 * top-level objects through AddSerializing, _System is the parent of new top-level objects, and
 * _CurrentControlUnit is the unit whose nested sections are being filled. The Write methods emit
 * the keys and nesting that the matching Read methods accept, so a change to one side must be
 * mirrored on the other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_1_0 : IDocumentSerializer
	{
		/// <summary>
		/// Fills _CurrentControlUnit, which Read creates before calling, from the lines up to END
		/// EBLG3CONTROLUNIT. Keys may come in any order. Each nested START block goes to its own
		/// reader, which consumes lines through its matching END, so this loop resumes after the
		/// block. The loop also stops at end of input or on an empty token array.
		/// </summary>
		private void ReadControlUnit()
		{
			// Two kinds of OUTPUTS block share one tag, so only their order tells them apart: the
			// first fills the relay outputs and each later one fills the voltage outputs.
			bool relayOutputsRead = false;
			for (string[] tokens = this.NextLine(); tokens != null && tokens.Length != 0 && !this.CheckEnd(tokens, "EBLG3CONTROLUNIT"); tokens = this.NextLine())
			{
				// ID, NLU and the bool keys parse tokens[1] directly and throw if the value is
				// missing or malformed. NAME instead falls back to an empty string, and the
				// WINDOWS and HASPID keys are ignored when no value follows.
				if (tokens[0] == "ID")
					this._CurrentControlUnit.Id = uint.Parse(tokens[1]);
				else if (tokens[0] == "NAME")
					this._CurrentControlUnit.Name = tokens.Length > 1 ? tokens[1] : string.Empty;
				else if (tokens[0] == "DOWNLOADED")
				{
					// The timestamp is tried with seconds first, then without seconds. If both
					// fail, LatestDownload becomes DateTime.MinValue instead of the read aborting;
					// this includes a line with no value, where tokens[1] throws inside the try.
					bool downloadParsed = false;
					try
					{
						// The null provider makes ParseExact use the current culture's format
						// info. The pattern contains a space, so it can only match if tokens[1]
						// holds the whole remainder of the line after the key.
						this._CurrentControlUnit.LatestDownload = DateTime.ParseExact(tokens[1], "yyyy-MM-dd HH:mm:ss", (IFormatProvider)null);
						downloadParsed = true;
					}
					catch
					{
					}
					if (!downloadParsed)
					{
						try
						{
							this._CurrentControlUnit.LatestDownload = DateTime.ParseExact(tokens[1], "yyyy-MM-dd HH:mm", (IFormatProvider)null);
						}
						catch
						{
							this._CurrentControlUnit.LatestDownload = DateTime.MinValue;
						}
					}
				}
				else if (tokens[0] == "WINDOWSUSER" && tokens.Length > 1)
					this._CurrentControlUnit.WindowsUser = tokens[1];
				else if (tokens[0] == "WINDOWSDOMAIN" && tokens.Length > 1)
					this._CurrentControlUnit.WindowsDomain = tokens[1];
				else if (tokens[0] == "WINDOWSCOMPUTER" && tokens.Length > 1)
					this._CurrentControlUnit.WindowsComputer = tokens[1];
				else if (tokens[0] == "HASPID" && tokens.Length > 1)
					this._CurrentControlUnit.HaspId = tokens[1];
				else if (tokens[0] == "PRINTER")
					this._CurrentControlUnit.Printer = bool.Parse(tokens[1]);
				else if (tokens[0] == "MMI")
					this._CurrentControlUnit.MMI = bool.Parse(tokens[1]);
				else if (tokens[0] == "DATACONVERTER")
					this._CurrentControlUnit.DataConverter = bool.Parse(tokens[1]);
				else if (tokens[0] == "USESELECTIVEALARMRESET")
					this._CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(tokens[1]);
				else if (tokens[0] == "SUPPRESSBUZZERDURINGFAULT")
					this._CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(tokens[1]);
				else if (tokens[0] == "PREWARNING")
					this._CurrentControlUnit.UsePreWarning = bool.Parse(tokens[1]);
				else if (tokens[0] == "DOWNLOADREQUIRED")
					this._CurrentControlUnit.DownloadRequired = bool.Parse(tokens[1]);
				else if (tokens[0] == "NLU")
					this._CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(tokens[1]);
				else if (tokens[0] == "START")
				{
					// Blocks are told apart by the second token only, and each recognised block is
					// read in full by its helper before control returns to this loop.
					if (tokens[1] == "LOOPS")
						this.ReadLoops(this._CurrentControlUnit.Loops);
					else if (tokens[1] == "IOMS")
						this.ReadIOMS(this._CurrentControlUnit.Loops);
					else if (tokens[1] == "OUTPUTS")
					{
						// relayOutputsRead is set only after the first OUTPUTS block is read, so
						// every later OUTPUTS block goes to VoltageOutputs.
						if (!relayOutputsRead)
						{
							this.ReadOutputs(this._CurrentControlUnit.RelayOutputs);
							relayOutputsRead = true;
						}
						else
						{
							Output[] voltageOutputs = this._CurrentControlUnit.VoltageOutputs;
							this.ReadOutputs(voltageOutputs);
						}
					}
					else if (tokens[1] == "INPUTS")
						this.ReadInputs(this._CurrentControlUnit.Inputs, true);
					else if (tokens[1] == "INTERLOCKINGCOMBINATIONS")
						this.ReadInterlockingCombinations(this._CurrentControlUnit.InterlockingCombinations);
					else if (tokens[1] == "DISPLAYUNITS")
						this.ReadDisplayUnits(this._CurrentControlUnit.DisplayUnits);
					else if (tokens[1] == "EXPANSIONBOARDS")
						this.ReadExpansionBoards();
					else if (tokens[1] != "COLLECTION9904")
					{
						// A COLLECTION9904 block never reaches this branch and is not skipped, so
						// its inner lines fall through to the key checks of this loop. Any of them
						// that match a control unit key set that property.
						if (tokens[1] == "SELECTIVEALARMPRESENTATION")
							this.ReadSelectedAlarmPresentationControlUnits(this._CurrentControlUnit);
						else if (tokens[1] == "WEBSERVERUNIT")
							this._CurrentControlUnit.WebserverUnit = this.ReadWebserverUnit();
						else
						{
							// Any other block is skipped by reading lines until CheckEnd matches
							// its name, starting from the START line itself; the ?? only guards a
							// null token.
							string S = tokens[1];
							while (!this.CheckEnd(tokens, S ?? ""))
								tokens = this.NextLine();
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes a FROM line and a TO line per interval, in list order. An empty list yields just
		/// the START DAY and END DAY lines, which ReadTimeChannelDay turns back into an empty day.
		/// </summary>
		private void WriteTimeChannelDay(List<Interval> Day, string Indent)
		{
			StreamWriter streamWriter = this._SW;
			streamWriter.WriteLine(Indent + "START DAY");
			foreach (Interval interval in Day)
			{
				streamWriter.WriteLine(Indent + "\tFROM " + interval.F.ToString());
				streamWriter.WriteLine(Indent + "\tTO " + interval.T.ToString());
			}
			streamWriter.WriteLine(Indent + "END DAY");
		}

		/// <summary>
		/// FROM only records a start; each TO closes an interval with the most recent start. So
		/// FROM 100 followed by TO 200 adds Interval(100, 200). A TO with no FROM since the last
		/// pair reuses the previous start, or 0 if none was read, and a FROM after the last TO adds
		/// nothing. Intervals are appended, so entries already in Day are kept. The loop also ends
		/// on a line of fewer than two tokens.
		/// </summary>
		private void ReadTimeChannelDay(List<Interval> Day)
		{
			string[] tokens = this.NextLine();
			int from = 0;
			int index = 0;
			while (tokens.Length > 1 && !this.CheckEnd(tokens, "DAY"))
			{
				if (tokens[0] == "FROM")
				{
					this.Assign(ref from, tokens);
				}
				else if (tokens[0] == "TO")
				{
					this.Assign(ref index, tokens);
					Day.Add(new Interval(from, index));
				}
				tokens = this.NextLine();
			}
		}

		/// <summary>
		/// Writes ID, NAME and READONLY, then eight day blocks in fixed order: Monday through
		/// Sunday, then NHIntervals. ReadTimeChannel assigns day blocks by position alone, so this
		/// order must match its switch.
		/// </summary>
		private void WriteTimeChannel(InternalTimeChannel TC, string Indent)
		{
			StreamWriter streamWriter = this._SW;
			streamWriter.WriteLine(Indent + "START TIMECHANNEL");
			streamWriter.WriteLine(Indent + "\tID " + TC.Id.ToString());
			streamWriter.WriteLine(Indent + "\tNAME " + TC.Name);
			streamWriter.WriteLine(Indent + "\tREADONLY " + TC.ReadOnly.ToString());
			this.WriteTimeChannelDay(TC.MondayIntervals, Indent + "\t");
			this.WriteTimeChannelDay(TC.TuesdayIntervals, Indent + "\t");
			this.WriteTimeChannelDay(TC.WednesdayIntervals, Indent + "\t");
			this.WriteTimeChannelDay(TC.ThursdayIntervals, Indent + "\t");
			this.WriteTimeChannelDay(TC.FridayIntervals, Indent + "\t");
			this.WriteTimeChannelDay(TC.SaturdayIntervals, Indent + "\t");
			this.WriteTimeChannelDay(TC.SundayIntervals, Indent + "\t");
			this.WriteTimeChannelDay(TC.NHIntervals, Indent + "\t");
			streamWriter.WriteLine(Indent + "END TIMECHANNEL");
		}

		/// <summary>
		/// Fills a channel the caller has already created. ID and NAME go through locals because a
		/// property cannot be passed by ref to Assign.
		/// </summary>
		private void ReadTimeChannel(InternalTimeChannel TC)
		{
			uint result = 0;
			string S = string.Empty;
			string[] tokens = this.NextLine();
			// num counts the START DAY blocks seen. The switch maps them by position to Monday
			// through Sunday and then NHIntervals. A ninth or later block matches no case, so its
			// FROM and TO lines are passed over by this loop.
			int num = 0;
			// The loop stops at END TIMECHANNEL; a NAME line with an empty name is still read.
			while (tokens.Length > 0 && !this.CheckEnd(tokens, "TIMECHANNEL"))
			{
				if (tokens[0] == "ID")
				{
					this.Assign(ref result, tokens);
					TC.Id = result;
				}
				else if (tokens[0] == "NAME")
				{
					this.Assign(ref S, tokens);
					TC.Name = S;
				}
				else if (tokens[0] == "READONLY")
				{
					// ReadOnly is passed by ref, which C# allows only for a field or variable, so
					// it has to stay a field for this line to compile.
					this.Assign(ref TC.ReadOnly, tokens);
				}
				else if (tokens[0] == "START" && tokens[1] == "DAY")
				{
					switch (num++)
					{
						case 0:
							this.ReadTimeChannelDay(TC.MondayIntervals);
							break;
						case 1:
							this.ReadTimeChannelDay(TC.TuesdayIntervals);
							break;
						case 2:
							this.ReadTimeChannelDay(TC.WednesdayIntervals);
							break;
						case 3:
							this.ReadTimeChannelDay(TC.ThursdayIntervals);
							break;
						case 4:
							this.ReadTimeChannelDay(TC.FridayIntervals);
							break;
						case 5:
							this.ReadTimeChannelDay(TC.SaturdayIntervals);
							break;
						case 6:
							this.ReadTimeChannelDay(TC.SundayIntervals);
							break;
						case 7:
							this.ReadTimeChannelDay(TC.NHIntervals);
							break;
					}
				}

				tokens = this.NextLine();
			}
		}

		/// <summary>
		/// Channels are written in collection order, one tab deeper than the TIMECHANNELS frame,
		/// which itself has no indent.
		/// </summary>
		private void WriteTimeChannels()
		{
			StreamWriter streamWriter = this._SW;
			streamWriter.WriteLine("START TIMECHANNELS");
			foreach (var timeChannel in _Doc.InternalTimeChannels)
			{
				this.WriteTimeChannel(timeChannel as InternalTimeChannel, "\t");
			}
			streamWriter.WriteLine("END TIMECHANNELS");
		}

		/// <summary>
		/// Each START TIMECHANNEL line creates a channel with an empty name and id 0 under _System,
		/// fills it through ReadTimeChannel, and only then registers it with AddSerializing. Other
		/// lines are ignored. The loop stops at END TIMECHANNELS or at a line of fewer than two
		/// tokens.
		/// </summary>
		private void ReadTimeChannels()
		{
			for (string[] strArray = this.NextLine(); strArray.Length > 1 && !this.CheckEnd(strArray, "TIMECHANNELS"); strArray = this.NextLine())
			{
				if (strArray[0] == "START" && strArray[1] == "TIMECHANNEL")
				{
					InternalTimeChannel TC = new InternalTimeChannel(string.Empty, 0U, (EBLObject)this._System);
					this.ReadTimeChannel(TC);
					this._Doc.AddSerializing((object)this, (EBLObject)TC);
				}
			}
		}

		/// <summary>
		/// Only NAME is written for an external time channel, so after a round trip its id is the 0
		/// that ReadExternalTimeChannels passes to the constructor.
		/// </summary>
		private void WriteExternalTimeChannel(BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel TC, string Indent)
		{
			StreamWriter streamWriter = this._SW;
			streamWriter.WriteLine(Indent + "START EXTERNALTIMECHANNEL");
			streamWriter.WriteLine(Indent + "\tNAME " + TC.Name);
			streamWriter.WriteLine(Indent + "END EXTERNALTIMECHANNEL");
		}

		/// <summary>
		/// NAME is the only key read; other lines inside the block are passed over until END
		/// EXTERNALTIMECHANNEL or a line of fewer than two tokens.
		/// </summary>
		private void ReadExternalTimeChannel(BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel TC)
		{
			for (string[] tokens = this.NextLine(); tokens.Length > 1 && !this.CheckEnd(tokens, "EXTERNALTIMECHANNEL"); tokens = this.NextLine())
			{
				if (tokens[0] == "NAME")
				{
					string S = string.Empty;
					this.Assign(ref S, tokens);
					TC.Name = S;
				}
			}
		}

		private void WriteExternalTimeChannels(string Indent)
		{
			StreamWriter streamWriter = this._SW;
			streamWriter.WriteLine(Indent + "START EXTERNALTIMECHANNELS");
			foreach (BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel timeChannel in this._Doc.ExternalTimeChannels)
			{
				this.WriteExternalTimeChannel(timeChannel, Indent + "\t");
			}
			streamWriter.WriteLine(Indent + "END EXTERNALTIMECHANNELS");
		}

		/// <summary>
		/// Unlike ReadTimeChannels, this loop keeps going on one-token lines and stops only at the
		/// END line, an empty token array or null.
		/// </summary>
		private void ReadExternalTimeChannels()
		{
			for (string[] strArray = this.NextLine(); strArray != null && strArray.Length != 0 && !this.CheckEnd(strArray, "EXTERNALTIMECHANNELS"); strArray = this.NextLine())
			{
				if (strArray[0] == "START" && strArray[1] == "EXTERNALTIMECHANNEL")
				{
					BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel TC = new BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel(string.Empty, 0U, (EBLObject)this._System);
					this.ReadExternalTimeChannel(TC);
					this._Doc.AddSerializing((object)this, (EBLObject)TC);
				}
			}
		}

		/// <summary>
		/// ID comes before TEXT here, but ReadExternalFault accepts them in either order.
		/// </summary>
		private void WriteExternalFault(ExternalFault EF, string Indent)
		{
			StreamWriter streamWriter = this._SW;
			streamWriter.WriteLine(Indent + "START EXTERNALFAULT");
			streamWriter.WriteLine(Indent + "\tID " + EF.Id.ToString());
			streamWriter.WriteLine(Indent + "\tTEXT " + EF.Text);
			streamWriter.WriteLine(Indent + "END EXTERNALFAULT");
		}

		/// <summary>
		/// The loop ends at END EXTERNALFAULT or at any line of fewer than two tokens, so every key
		/// it handles needs a value on the same line.
		/// </summary>
		private void ReadExternalFault(ExternalFault EF)
		{
			for (string[] tokens = this.NextLine(); tokens.Length > 1 && !this.CheckEnd(tokens, "EXTERNALFAULT"); tokens = this.NextLine())
			{
				if (tokens[0] == "TEXT")
				{
					string S = string.Empty;
					this.Assign(ref S, tokens);
					EF.Text = S;
				}
				else if (tokens[0] == "ID")
				{
					uint result = 0;
					this.Assign(ref result, tokens);
					EF.Id = result;
				}
			}
		}

		private void WriteExternalFaults(string Indent)
		{
			StreamWriter streamWriter = this._SW;
			streamWriter.WriteLine(Indent + "START EXTERNALFAULTS");
			foreach (ExternalFault URExternalFault in this._Doc.ExternalFaults)
			{
				this.WriteExternalFault(URExternalFault, Indent + "\t");
			}
			streamWriter.WriteLine(Indent + "END EXTERNALFAULTS");
		}

		/// <summary>
		/// Each START EXTERNALFAULT creates a fault with empty text and id 0 under _System; the
		/// fault is read in full before AddSerializing registers it.
		/// </summary>
		private void ReadExternalFaults()
		{
			for (string[] strArray = this.NextLine(); strArray != null && strArray.Length != 0 && !this.CheckEnd(strArray, "EXTERNALFAULTS"); strArray = this.NextLine())
			{
				if (strArray[0] == "START" && strArray[1] == "EXTERNALFAULT")
				{
					ExternalFault EF = new ExternalFault(string.Empty, 0U, (EBLObject)this._System);
					this.ReadExternalFault(EF);
					this._Doc.AddSerializing((object)this, (EBLObject)EF);
				}
			}
		}

		private void WriteTechnicalWarning(TechnicalWarning TW, string Indent)
		{
			StreamWriter streamWriter = this._SW;
			streamWriter.WriteLine(Indent + "START TECHNICALWARNING");
			streamWriter.WriteLine(Indent + "\tID " + TW.Id.ToString());
			streamWriter.WriteLine(Indent + "\tTEXT " + TW.Text);
			streamWriter.WriteLine(Indent + "END TECHNICALWARNING");
		}

		/// <summary>
		/// Same layout and rules as ReadExternalFault: ID and TEXT in any order, ending at END
		/// TECHNICALWARNING or at a line of fewer than two tokens.
		/// </summary>
		private void ReadTechnicalWarning(TechnicalWarning TW)
		{
			for (string[] tokens = this.NextLine(); tokens.Length > 1 && !this.CheckEnd(tokens, "TECHNICALWARNING"); tokens = this.NextLine())
			{
				if (tokens[0] == "TEXT")
				{
					string S = string.Empty;
					this.Assign(ref S, tokens);
					TW.Text = S;
				}
				else if (tokens[0] == "ID")
				{
					uint result = 0;
					this.Assign(ref result, tokens);
					TW.Id = result;
				}
			}
		}

		private void WriteTechnicalWarnings(string Indent)
		{
			StreamWriter streamWriter = this._SW;
			streamWriter.WriteLine(Indent + "START TECHNICALWARNINGS");
			foreach (TechnicalWarning technicalWarning in this._Doc.TechnicalWarnings)
			{
				this.WriteTechnicalWarning(technicalWarning, Indent + "\t");
			}
			streamWriter.WriteLine(Indent + "END TECHNICALWARNINGS");
		}

		/// <summary>
		/// Each START TECHNICALWARNING creates a warning with empty text and id 0 under _System,
		/// reads it, then registers it with the document.
		/// </summary>
		private void ReadTechnicalWarnings()
		{
			for (string[] strArray = this.NextLine(); strArray != null && strArray.Length != 0 && !this.CheckEnd(strArray, "TECHNICALWARNINGS"); strArray = this.NextLine())
			{
				if (strArray[0] == "START" && strArray[1] == "TECHNICALWARNING")
				{
					TechnicalWarning TW = new TechnicalWarning(string.Empty, 0U, (EBLObject)this._System);
					this.ReadTechnicalWarning(TW);
					this._Doc.AddSerializing((object)this, (EBLObject)TW);
				}
			}
		}

		/// <summary>
		/// The combination starts with _CurrentControlUnit as parent; ReadInterlockingCombinations
		/// later replaces that parent with the collection. SelectedInput and SelectedOutput are not
		/// stored in the file. They stay null here until Read resolves them from the Id after the
		/// whole control unit has been read.
		/// </summary>
		private InterlockingCombination ReadInterlockingCombination()
		{
			InterlockingCombination interlockingCombination = new InterlockingCombination((EBLObject)this._CurrentControlUnit)
			{
				SelectedInput = (Input)null,
				SelectedOutput = (Output)null
			};
			uint result = 0;
			int Index = 0;
			bool stateTrue = false;
			string S = string.Empty;
			for (string[] tokens = this.NextLine(); tokens != null && tokens.Length != 0 && !this.CheckEnd(tokens, "INTERLOCKINGCOMBINATION"); tokens = this.NextLine())
			{
				if (tokens[0] == "ID")
				{
					this.Assign(ref result, tokens);
					interlockingCombination.Id = result;
				}
				else if (tokens[0] == "NAME")
				{
					this.Assign(ref S, tokens);
					interlockingCombination.Name = S;
				}
				else if (tokens[0] == "AREA")
				{
					this.Assign(ref Index, tokens);
					interlockingCombination.Area = Index;
				}
				else if (tokens[0] == "POINT")
				{
					this.Assign(ref Index, tokens);
					interlockingCombination.Point = Index;
				}
				else if (tokens[0] == "ACTIVATEBUZZER")
				{
					this.Assign(ref stateTrue, tokens);
					interlockingCombination.ActivateBuzzer = stateTrue;
				}
				else if (tokens[0] == "LATCHINGOUTPUT")
				{
					this.Assign(ref stateTrue, tokens);
					interlockingCombination.LatchingOutput = stateTrue;
				}
				else if (tokens[0] == "FAULT")
				{
					this.Assign(ref stateTrue, tokens);
					interlockingCombination.Fault = stateTrue;
				}
				else if (tokens[0] == "FAULTDETECTIONTIME")
				{
					this.Assign(ref Index, tokens);
					interlockingCombination.FaultDetectionTime = Index;
				}
				else if (tokens[0] == "TEXT")
				{
					this.Assign(ref S, tokens);
					interlockingCombination.Text = S;
				}
			}
			return interlockingCombination;
		}

		/// <summary>
		/// Writes every key that ReadInterlockingCombination accepts. The selected input and output
		/// are left out because Read derives them from ID.
		/// </summary>
		private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
		{
			StreamWriter streamWriter = this._SW;
			streamWriter.WriteLine(Indent + "START INTERLOCKINGCOMBINATION");
			streamWriter.WriteLine(Indent + "\tID " + I.Id.ToString());
			streamWriter.WriteLine(Indent + "\tNAME " + I.Name);
			streamWriter.WriteLine(Indent + "\tAREA " + I.Area.ToString());
			streamWriter.WriteLine(Indent + "\tPOINT " + I.Point.ToString());
			streamWriter.WriteLine(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer.ToString());
			streamWriter.WriteLine(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput.ToString());
			streamWriter.WriteLine(Indent + "\tFAULT " + I.Fault.ToString());
			streamWriter.WriteLine(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime.ToString());
			streamWriter.WriteLine(Indent + "\tTEXT " + I.Text);
			streamWriter.WriteLine(Indent + "END INTERLOCKINGCOMBINATION");
		}

		/// <summary>
		/// Items are written at the same indent as the START and END frame, while the other
		/// collection writers here indent items one tab deeper.
		/// </summary>
		private void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
		{
			StreamWriter streamWriter = this._SW;
			streamWriter.WriteLine(Indent + "START INTERLOCKINGCOMBINATIONS");
			foreach (InterlockingCombination item in L)
			{
				this.WriteInterlockingCombination(item, Indent);
			}
			streamWriter.WriteLine(Indent + "END INTERLOCKINGCOMBINATIONS");
		}

		/// <summary>
		/// Each combination's Parent is set to the collection before it is added to I.Items.
		/// </summary>
		private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
		{
			for (string[] strArray = this.NextLine(); strArray != null && strArray.Length != 0 && !this.CheckEnd(strArray, "INTERLOCKINGCOMBINATIONS"); strArray = this.NextLine())
			{
				if (strArray[0] == "START" && strArray[1] == "INTERLOCKINGCOMBINATION")
				{
					InterlockingCombination interlockingCombination = this.ReadInterlockingCombination();
					interlockingCombination.Parent = (EBLObject)I;
					I.Items.Add(interlockingCombination);
				}
			}
		}

		/// <summary>
		/// Each selected unit is stored only as the Id of its ContainedEBLObject, one ID line per
		/// entry.
		/// </summary>
		private void WriteSelectedAlarmPresentationControlUnits(ControlUnit CU, string Indent)
		{
			StreamWriter streamWriter = this._SW;
			streamWriter.WriteLine(Indent + "START SELECTIVEALARMPRESENTATION");
			foreach (AlarmPresentationSelectedControlUnit presentationControlUnit in CU.SelectiveAlarmPresentationControlUnits.Items)
				streamWriter.WriteLine(Indent + "\tID " + presentationControlUnit.ContainedEBLObject.Id.ToString());
			streamWriter.WriteLine(Indent + "END SELECTIVEALARMPRESENTATION");
		}

		/// <summary>
		/// Each ID line becomes a new AlarmPresentationSelectedControlUnit owned by CU, with only
		/// its Id set; the object it refers to is not looked up here. A repeated ID gives a
		/// repeated entry.
		/// </summary>
		private void ReadSelectedAlarmPresentationControlUnits(ControlUnit CU)
		{
			for (string[] strArray = this.NextLine(); strArray != null && strArray.Length != 0 && !this.CheckEnd(strArray, "SELECTIVEALARMPRESENTATION"); strArray = this.NextLine())
			{
				if (strArray[0] == "ID")
				{
					AlarmPresentationSelectedControlUnit presentationControlUnit = new AlarmPresentationSelectedControlUnit(CU);
					uint result = 0;
					this.Assign(ref result, strArray);
					presentationControlUnit.Id = result;
					CU.SelectiveAlarmPresentationControlUnits.Items.Add(presentationControlUnit);
				}
			}
		}

		/// <summary>
		/// CU1, CU2, Z1, Z2, A1 and A2 are passed by ref, so they must remain fields. FUNCTION goes
		/// through Enum.Parse, which accepts the name written by ToString in
		/// WriteRS485UnitSelectors and throws on an unknown name or a missing value.
		/// </summary>
		private DisplayUnitSelector ReadRS485Selector()
		{
			DisplayUnitSelector displayUnitSelector = new DisplayUnitSelector();
			for (string[] tokens = this.NextLine(); tokens != null && tokens.Length != 0 && !this.CheckEnd(tokens, "RS485SELECTOR"); tokens = this.NextLine())
			{
				if (tokens[0] == "FUNCTION")
					displayUnitSelector.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), tokens[1]);
				else if (tokens[0] == "CU1")
					this.Assign(ref displayUnitSelector.CU1, tokens);
				else if (tokens[0] == "CU2")
					this.Assign(ref displayUnitSelector.CU2, tokens);
				else if (tokens[0] == "Z1")
					this.Assign(ref displayUnitSelector.Z1, tokens);
				else if (tokens[0] == "Z2")
					this.Assign(ref displayUnitSelector.Z2, tokens);
				else if (tokens[0] == "A1")
					this.Assign(ref displayUnitSelector.A1, tokens);
				else if (tokens[0] == "A2")
					this.Assign(ref displayUnitSelector.A2, tokens);
			}
			return displayUnitSelector;
		}

		/// <summary>
		/// Any line whose first token is START opens a selector, whatever its second token.
		/// </summary>
		private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
		{
			for (string[] tokens = this.NextLine(); tokens != null && tokens.Length != 0 && !this.CheckEnd(tokens, "RS485SELECTORS"); tokens = this.NextLine())
			{
				if (tokens[0] == "START")
					Selectors.Add(this.ReadRS485Selector());
			}
		}

		/// <summary>
		/// Each selector is framed by START and END RS485SELECTOR one tab inside the list frame,
		/// with its seven keys one tab deeper still.
		/// </summary>
		private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
		{
			StreamWriter streamWriter = this._SW;
			streamWriter.WriteLine(Indent + "START RS485SELECTORS");
			foreach (DisplayUnitSelector selector in Selectors)
			{
				streamWriter.WriteLine(Indent + "\tSTART RS485SELECTOR");
				streamWriter.WriteLine(Indent + "\t\tFUNCTION " + selector.SelectorFunction.ToString());
				streamWriter.WriteLine(Indent + "\t\tCU1 " + selector.CU1.ToString());
				streamWriter.WriteLine(Indent + "\t\tCU2 " + selector.CU2.ToString());
				streamWriter.WriteLine(Indent + "\t\tZ1 " + selector.Z1.ToString());
				streamWriter.WriteLine(Indent + "\t\tZ2 " + selector.Z2.ToString());
				streamWriter.WriteLine(Indent + "\t\tA1 " + selector.A1.ToString());
				streamWriter.WriteLine(Indent + "\t\tA2 " + selector.A2.ToString());
				streamWriter.WriteLine(Indent + "\tEND RS485SELECTOR");
			}
			streamWriter.WriteLine(Indent + "END RS485SELECTORS");
		}

		/// <summary>
		/// Display unit texts reuse the document text reader by wrapping the list in a TextDataBase
		/// tied to _Doc, so both share one text format.
		/// </summary>
		private void ReadRS485UnitTexts(TextRecordList L)
		{
			this.ReadTexts(new TextDataBase(this._Doc, L));
		}

		private void WriteRS485Texts(TextRecordList L, string Indent)
		{
			this.WriteTexts(new TextDataBase(this._Doc, L), Indent);
		}

		/// <summary>
		/// The unit is built with empty name, id 0, type 0 and buzzer enabled, under
		/// _CurrentControlUnit. Nested START blocks other than RS485SELECTORS and TEXTS are not
		/// skipped; their lines fall through to the key checks below.
		/// </summary>
		private DisplayUnit ReadDisplayUnit()
		{
			DisplayUnit displayUnit = new DisplayUnit(string.Empty, 0U, (EBLObject)this._CurrentControlUnit, 0, false);
			uint result = 0;
			int num = 0;
			bool stateTrue = false;
			string S = string.Empty;
			for (string[] tokens = this.NextLine(); tokens != null && tokens.Length != 0 && !this.CheckEnd(tokens, "DISPLAYUNIT"); tokens = this.NextLine())
			{
				if (tokens[0] == "NAME")
				{
					this.Assign(ref S, tokens);
					displayUnit.Name = S;
				}
				else if (tokens[0] == "ID")
				{
					this.Assign(ref result, tokens);
					displayUnit.Id = result;
				}
				else if (tokens[0] == "TYPE")
				{
					this.Assign(ref num, tokens);
					displayUnit.Type = num;
				}
				else if (tokens[0] == "BUZZERDISABLED")
				{
					this.Assign(ref stateTrue, tokens);
					displayUnit.BuzzerDisabled = stateTrue;
				}
				else if (tokens[0] == "START")
				{
					if (tokens[1] == "RS485SELECTORS")
						this.ReadRS485UnitSelectors(displayUnit.SelectiveAlarmPresentationIntervals);
					else if (tokens[1] == "TEXTS")
						this.ReadRS485UnitTexts(displayUnit.Texts);
				}
			}
			return displayUnit;
		}

		/// <summary>
		/// Parent is switched to the collection, and the unit is added through the
		/// EBLObjectCollection&lt;DisplayUnit&gt; view of L.
		/// </summary>
		private void ReadDisplayUnits(DisplayUnitCollection L)
		{
			for (string[] strArray = this.NextLine(); strArray != null && strArray.Length != 0 && !this.CheckEnd(strArray, "DISPLAYUNITS"); strArray = this.NextLine())
			{
				if (strArray[0] == "START" && strArray[1] == "DISPLAYUNIT")
				{
					DisplayUnit displayUnit = this.ReadDisplayUnit();
					displayUnit.Parent = (EBLObject)L;
					((EBLObjectCollection<DisplayUnit>)L).Add(displayUnit);
				}
			}
		}

		/// <summary>
		/// Writes the scalar keys first, then the selector list and the texts, each nested one tab
		/// deeper; ReadDisplayUnit accepts these in any order.
		/// </summary>
		private void WriteDisplayUnit(DisplayUnit DU, string Indent)
		{
			StreamWriter streamWriter = this._SW;
			streamWriter.WriteLine(Indent + "START DISPLAYUNIT");
			streamWriter.WriteLine(Indent + "\tNAME " + DU.Name);
			streamWriter.WriteLine(Indent + "\tID " + DU.Id.ToString());
			streamWriter.WriteLine(Indent + "\tTYPE " + DU.Type.ToString());
			streamWriter.WriteLine(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
			this.WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
			this.WriteRS485Texts(DU.Texts, Indent + "\t");
			streamWriter.WriteLine(Indent + "END DISPLAYUNIT");
		}

		private void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
		{
			StreamWriter streamWriter = this._SW;
			streamWriter.WriteLine(Indent + "START DISPLAYUNITS");
			foreach (DisplayUnit L1 in (EBLObjectCollection<DisplayUnit>)L)
				this.WriteDisplayUnit(L1, Indent + "\t");
			streamWriter.WriteLine(Indent + "END DISPLAYUNITS");
		}

		/// <summary>
		/// The header is written as version, document type, then site identifier. Read discards the
		/// first line and parses the next two in that order.
		/// </summary>
		private void WriteVersion() => this._SW.WriteLine(this.DocumentVersionString);

		/// <summary>
		/// WriteLine(object) writes the enum's ToString name, which ReadDocumentType parses back
		/// with Enum.Parse.
		/// </summary>
		private void WriteDocumentType() => this._SW.WriteLine((object)this._Doc.DocumentType);

		/// <summary>
		/// The Guid is written in its default format, which new Guid(string) in Read accepts.
		/// </summary>
		private void WriteSiteIdentifier() => this._SW.WriteLine((object)this._Doc.SiteIdentifier);

		/// <summary>
		/// Reads lines after the current one and stops only when CheckEnd matches S.
		/// </summary>
		private void SkipToEND(string S)
		{
			for (string[] tokens = this.NextLine(); !this.CheckEnd(tokens, S); tokens = this.NextLine())
			{
			}
		}

		/// <summary>
		/// Decodes S as UTF-16 (Encoding.Unicode). Disposing the StreamReader at the end of the
		/// using block also closes S. fEBLWin decides whether the upgrade step runs after parsing.
		/// </summary>
		public void Read(IDocument doc, Stream S, bool fEBLWin = true)
		{
			this._fEBLWin = fEBLWin;
			this._Doc = doc;
			this._System = this._Doc.FireAlarmSystem;
			using (StreamReader streamReader = this._SR = new StreamReader(S, Encoding.Unicode))
			{
				// The first line, which WriteVersion fills with the version string, is read and
				// discarded.
				this.SR.ReadLine();
				this.ReadDocumentType();
				
				string[] tokens = null;
				
				// The line after the document type is either a site identifier or the first START
				// line. Since it has already been consumed, a START line is split here into at
				// most two tokens on the first space or tab. Any other line goes to new Guid,
				// which throws FormatException if it is not a valid GUID.
				string peekLine = SR.ReadLine();
				if (!peekLine.StartsWith("START"))
				{
					doc.SiteIdentifier = new Guid(peekLine);
					tokens = this.NextLine();
				} else
					tokens = peekLine.Split(new char[] {' ', '\t'}, 2);

				// Runs until end of input or a line of fewer than two tokens; unknown START blocks
				// and non-START lines are passed over one line at a time.
				while (tokens != null && tokens.Length > 1)
				{
					if (tokens[0] == "START")
					{
						if (tokens[1] == "DOCUMENTHISTORY")
						{
							this.ReadDocumentHistory();
						}
						else if (tokens[1] == "CUID")
						{
							this.ReadCUId();
						}
						else if (tokens[1] == "CONVENTION")
						{
							this.ReadConvention();
						}
						else if (tokens[1] == "ALGORITHMS")
						{
							this.ReadAlgorithms();
						}
						else if (tokens[1] == "OUTPUTSIGNALPERIODS")
						{
							this.ReadOutputSignalPeriods();
						}
						else if (tokens[1] == "SYSTEM")
						{
							this.ReadSystem();
						}
						else if (tokens[1] == "EBLG3CONTROLUNIT")
						{
							// The unit is created before ReadControlUnit because the nested
							// readers attach what they read to _CurrentControlUnit.
							this._CurrentControlUnit = (ControlUnit)new G3ControlUnit(string.Empty, 0U, (EBLObject)this._System);
							this.ReadControlUnit();
							this._Doc.AddSerializing((object)this, (EBLObject)this._CurrentControlUnit);
							// This runs after the whole unit has been read, so all its inputs and
							// outputs exist whatever their order in the file. Each combination's
							// Id is used as the interlocking index for both lookups.
							foreach (InterlockingCombination interlockingCombination in (EBLObjectCollection<InterlockingCombination>)this._CurrentControlUnit.InterlockingCombinations)
							{
								interlockingCombination.SelectedInput = this._Doc.FindInputWithInterlockingIndex(this._CurrentControlUnit, (int)interlockingCombination.Id);
								interlockingCombination.SelectedOutput = this._Doc.FindOutputWithInterlockingIndex(this._CurrentControlUnit, (int)interlockingCombination.Id);
							}
						}
						else if (tokens[1] == "TEXTS")
						{
							((ICollection<TextRecord>)this._Doc.Texts.Records).Clear();
							// The Clear just before this makes a TEXTS block replace the
							// document's texts instead of adding to them.
							this.ReadTexts(this._Doc.Texts);
						}
						else if (tokens[1] == "TIMECHANNELS")
						{
							this.ReadTimeChannels();
						}
						else if (tokens[1] == "NATIONALHOLIDAYS")
						{
							this.ReadNationalHolidays();
						}
						else if (tokens[1] == "EXTERNALFAULTS")
						{
							this.ReadExternalFaults();
						}
						else if (tokens[1] == "TECHNICALWARNINGS")
						{
							this.ReadTechnicalWarnings();
						}
						else if (tokens[1] == "EXTERNALTIMECHANNELS")
						{
							this.ReadExternalTimeChannels();
						}
					}

					tokens = this.NextLine();
				}
			}

			// These steps run only after the reader is disposed and every section has been read.
			this.UpdateSelectiveAlarmPresentation();
			this.UpdateFanControlForMIO3361FC();
			if (this._fEBLWin)
				DocumentUpgradeHelper.Upgrade(this._Doc, 210);
			// Modified is set at the end of every read that completes, whether or not the upgrade
			// ran.
			this._Doc.Modified = true;
		}

		/// <summary>
		/// Parses the first token as an eDocumentType name; Enum.Parse is case-sensitive here and
		/// throws for an unknown name.
		/// </summary>
		private void ReadDocumentType()
		{
			string[] tokens = this.NextLine();
			this._Doc.DocumentType = (eDocumentType)Enum.Parse(typeof(eDocumentType), tokens[0]);
		}
	}
}
