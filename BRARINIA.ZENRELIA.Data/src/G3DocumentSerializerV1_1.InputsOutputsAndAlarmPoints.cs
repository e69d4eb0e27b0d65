/*
 * Reads and writes inputs, outputs, alarm points and algorithm data as indented text blocks, each
 * opened by "START X", holding one "KEY value" line per field and closed by "END X". Writers emit
 * the fields in a fixed order and indent nested blocks by one more tab. Readers take tokenized
 * lines from NextLine until CheckEnd matches the block name, dispatching on the first token and
 * skipping unknown keys, so field order in the file does not matter. List readers fill arrays the
 * caller has already allocated, in order, so each element must already exist with the right type.
 * Overloads without a stream argument forward to the shared SR reader or _SW writer, while the
 * alarm-point and algorithm readers call the parameterless NextLine.
 */
using System;
using System.IO;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV1_1 : IDocumentSerializer
	{
		#region IDocumentSerializer Members

		#region ..::: Write :::..
		// Inputs
		private void WriteInputs(StreamWriter W, Input[] Inputs, string Indent)
		{
			// Each input is written one tab deeper than the INPUTS markers, which are at Indent.
			W.WriteLine(Indent + "START INPUTS");
			foreach (Input I in Inputs)
			{
				// The SupervisedInput test comes first and picks the SUPINPUT form, which also
				// carries the SUP flag; every other input uses the plain INPUT form.
				if (I is SupervisedInput) WriteSupervisedInput(W, (SupervisedInput)I, Indent + "	");
				else WriteInput(W, I, Indent + "	");
			}
			W.WriteLine(Indent + "END INPUTS");
		}
		#endregion

		#region ..::: Read :::..
		/// <summary>
		/// These overloads read from the shared SR reader.
		/// </summary>
		private void ReadInput(Input I, bool fAddAlarmPoints) { ReadInput(SR, I, fAddAlarmPoints); }
		private void ReadSupervisedInput(SupervisedInput I, bool fAddAlarmPoints) { ReadSupervisedInput(SR, I, fAddAlarmPoints); }
		private void ReadInputs(Input[] Inputs, bool fAddAlarmPoints) { ReadInputs(SR, Inputs, fAddAlarmPoints); }

		private void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
		{
			// Scratch values reused across keys: Assign parses the value from the tokenized line
			// into them before it is copied onto the input.
			bool b = false; uint u = 0; int n = 0;
			string s = string.Empty;
			string[] L = NextLine(R);
			// InterlockingIndex is preset so that a block with no IX line keeps 1023, and a later
			// IX line overwrites it.
			I.InterlockingIndex = 1023;
			// An empty token array or the matching END INPUT line stops the loop; a line whose key
			// matches no branch is ignored.
			while (L.Length > 0 && !CheckEnd(L, "INPUT"))
			{
				if (L[0] == "ID")
				{
					Assign(ref u, L);
					I.Id = u;
				}
				else if (L[0] == "NAME")
				{
					Assign(ref s, L);
					I.Name = s;
				}
				else if (L[0] == "LOGIC")
				{
					Assign(ref b, L);
					I.Activation = b;
				}
				else if (L[0] == "TYPE")
				{
					Assign(ref u, L);
					// The file stores a numeric type id, which Application.Instance turns into the
					// input type object.
					I.Type = Application.Instance.GetInputType(u);
				}
				else if (L[0] == "IX")
				{
					Assign(ref n, L);
					I.InterlockingIndex = n;
				}
				else if (L[0] == "EXTERNALTIMECHANNEL")
				{
					// The time channel is looked up by the name in L[1]; if none is found, Trigger
					// becomes null and no parent is set.
					I.Trigger = _Doc.FindTimeChannel(L[1]);
					if (I.Trigger != null) I.Trigger.Parent = I;
				}
				else if (L[0] == "EXTERNALFAULT")
				{
					// The fault number is parsed with uint.Parse, so a non-numeric or negative
					// value throws instead of being skipped; "EXTERNALFAULT 5" looks up fault 5.
					I.Trigger = _Doc.FindExternalFault(uint.Parse(L[1]));
					if (I.Trigger != null) I.Trigger.Parent = I;
				}
				else if (L[0] == "ACTIVATEDOUTPUT")
				{
					TriggerActivateOutput TAO = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
					// A value of "0" leaves OutputEBLAddress unset; any other token is stored as
					// the address text.
					if (L[1] != "0") TAO.OutputEBLAddress = L[1];
					TAO.Parent = I;
					I.Trigger = TAO;
				}
				else if (L[0] == "START")
				{
					// A nested block replaces any trigger set earlier in this input, so the last
					// trigger line or block wins. The new point is parented before it is read,
					// which ReadZoneLineAlarmPoint relies on for its MCP handling.
					if (L[1] == "ALARMPOINTS")
					{
						I.Trigger = new AlarmPoint { Parent = I };
						ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (L[1] == "PREALARMPOINTS")
					{
						I.Trigger = new PreAlarmPoint() { Parent = I };
						// The pre-alarm point is passed in an AlarmPoint array because
						// ReadPreAlarmPoints reads plain ALARMPOINT entries and differs only in
						// its closing marker.
						ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (L[1] == "ZONELINEALARMPOINTS")
					{
						I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
						ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
					}
				}
				L = NextLine(R);
			}
		}

		/// <summary>
		/// Same parsing as ReadInput, except that it ends on SUPINPUT and also reads the SUP flag
		/// into Supervised.
		/// </summary>
		private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
		{
			bool b = false; uint u = 0; int n = 0;
			string s = string.Empty;
			string[] L = NextLine(R);
			// Same 1023 default as ReadInput, kept when no IX line appears.
			I.InterlockingIndex = 1023;
			while (L.Length > 0 && !CheckEnd(L, "SUPINPUT"))
			{
				if (L[0] == "ID")
				{
					Assign(ref u, L);
					I.Id = u;
				}
				else if (L[0] == "NAME")
				{
					Assign(ref s, L);
					I.Name = s;
				}
				else if (L[0] == "LOGIC")
				{
					Assign(ref b, L);
					I.Activation = b;
				}
				else if (L[0] == "TYPE")
				{
					Assign(ref u, L);
					I.Type = Application.Instance.GetInputType(u);
				}
				else if (L[0] == "SUP")
				{
					Assign(ref b, L);
					I.Supervised = b;
				}
				else if (L[0] == "IX")
				{
					Assign(ref n, L);
					I.InterlockingIndex = n;
				}
				else if (L[0] == "EXTERNALTIMECHANNEL")
				{
					I.Trigger = _Doc.FindTimeChannel(L[1]);
					if (I.Trigger != null) I.Trigger.Parent = I;
				}
				else if (L[0] == "EXTERNALFAULT")
				{
					I.Trigger = _Doc.FindExternalFault(uint.Parse(L[1]));
					if (I.Trigger != null) I.Trigger.Parent = I;
				}
				else if (L[0] == "ACTIVATEDOUTPUT")
				{
					TriggerActivateOutput TAO = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
					if (L[1] != "0") TAO.OutputEBLAddress = L[1];
					TAO.Parent = I;
					I.Trigger = TAO;
				}
				else if (L[0] == "START")
				{
					if (L[1] == "ALARMPOINTS")
					{
						I.Trigger = new AlarmPoint() { Parent = I };
						ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (L[1] == "PREALARMPOINTS")
					{
						I.Trigger = new PreAlarmPoint() { Parent = I };
						ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (L[1] == "ZONELINEALARMPOINTS")
					{
						I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
						ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
					}
				}
				L = NextLine(R);
			}
		}

		/// <summary>
		/// The second token of each header line picks the reader, and Index advances once per
		/// block. For example, "START INPUT" then "START SUPINPUT" fill Inputs[0] and Inputs[1].
		/// The array must be long enough, and a SUPINPUT slot must hold a SupervisedInput or the
		/// cast throws. The loop needs at least two tokens, so a one-token line ends it.
		/// </summary>
		private void ReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
		{
			string[] L = NextLine(R);
			int Index = 0;
			while (L.Length > 1 && !CheckEnd(L, "INPUTS"))
			{
				if (L[1] == "INPUT") ReadInput(R, Inputs[Index++], fAddAlarmPoints);
				else if (L[1] == "SUPINPUT") ReadSupervisedInput(R, (SupervisedInput)Inputs[Index++], fAddAlarmPoints);
				L = NextLine(R);
			}
		}
		#endregion
		#endregion
		/// <summary>
		/// Control expressions are stored in short-code form on write, and FromShortCodes reverses
		/// this on read; both go through the Parser in Compiling.
		/// </summary>
		private string ToShortCodes(string ce)
		{
			return BRARINIA.ZENRELIA.Compiling.Parser.ToShortCodes(ce);
		}
		private string FromShortCodes(string ce)
		{
			return BRARINIA.ZENRELIA.Compiling.Parser.FromShortCodes(ce);
		}

		#region OUTPUT
		/// <summary>
		/// These overloads write to the shared _SW writer.
		/// </summary>
		private void WriteOutput(RelayOutput R, string Indent) {
			WriteOutput(_SW, R, Indent);
		}

		private void WriteOutput(SupervisedVoltageOutput S, string Indent) {
			WriteOutput(_SW, S, Indent);
		}

		private void WriteOutput(StreamWriter W, RelayOutput R, string Indent)
		{
			W.WriteLine(Indent + "START RELAYOUTPUT");
			W.WriteLine(Indent + "\tNAME " + R.Name);
			W.WriteLine(Indent + "\tID " + R.Id.ToString());
			W.WriteLine(Indent + "\tLOGIC " + R.Activation.ToString());
			// Only the period's name is stored; ReadOutput resolves it again through
			// _Doc.FindOutputSignalPeriod, so the name must identify the period.
			W.WriteLine(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
			W.WriteLine(Indent + "\tTYPE " + R.Type.ToString());
			// The expression is written in short codes; ReadOutput converts it back with
			// FromShortCodes.
			W.WriteLine(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(R.ControlExpression));
			W.WriteLine(Indent + "\tIX " + R.InterlockingIndex.ToString());
			W.WriteLine(Indent + "END RELAYOUTPUT");
		}

		private void WriteOutput(StreamWriter W, SupervisedVoltageOutput S, string Indent)
		{
			W.WriteLine(Indent + "START SUPERVISEDVOLTAGEOUTPUT");
			W.WriteLine(Indent + "\tNAME " + S.Name);
			W.WriteLine(Indent + "\tID " + S.Id.ToString());
			W.WriteLine(Indent + "\tLOGIC " + S.Activation.ToString());
			W.WriteLine(Indent + "\tOUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
			W.WriteLine(Indent + "\tTYPE " + S.Type.ToString());
			W.WriteLine(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(S.ControlExpression));
			W.WriteLine(Indent + "\tIX " + S.InterlockingIndex.ToString());
			// SUPERVISED is written only here, after the fields shared with the relay block.
			W.WriteLine(Indent + "\tSUPERVISED " + S.Supervised.ToString());
			W.WriteLine(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
		}

		private void WriteOutputs(Output[] Outputs, string Indent)
		{
			WriteOutputs(_SW, Outputs, Indent);
		}

		private void WriteOutputs(StreamWriter W, Output[] Outputs, string Indent)
		{
			W.WriteLine(Indent + "START OUTPUTS");
			foreach (Output O in Outputs)
			{
				// The `as` casts pick the block kind; an output of neither type writes nothing.
				RelayOutput RO = O as RelayOutput;
				SupervisedVoltageOutput SO = O as SupervisedVoltageOutput;
				if (RO != null) WriteOutput(W, RO, Indent + "	");
				else if (SO != null) WriteOutput(W, SO, Indent + "	");
			}
			W.WriteLine(Indent + "END OUTPUTS");
		}
		#endregion

		#region INPUT READ
		#region ..::: OUTPUT LOADING :::..

		private void ReadOutput(RelayOutput R)
		{
			ReadOutput(SR, R);
		}

		private void ReadOutput(SupervisedVoltageOutput SO)
		{
			ReadOutput(SR, SO);
		}

		private void ReadOutputs(Output[] Outputs)
		{
			ReadOutputs(SR, Outputs);
		}

		private void ReadOutput(StreamReader R, RelayOutput RO)
		{
			UInt32 ID = 0;
			Int32 Ix = 0;
			string N = string.Empty;
			string[] L = NextLine(R);
			// A missing IX line leaves 1023, the same default the input readers use.
			RO.InterlockingIndex = 1023;
			while (L.Length > 0 && !CheckEnd(L, "RELAYOUTPUT"))
			{
				if (L[0] == "ID")
				{
					Assign(ref ID, L);
					RO.Id = ID;
				}
				else if (L[0] == "NAME")
				{
					Assign(ref N, L);
					RO.Name = N;
				}
				else if (L[0] == "LOGIC") Assign(ref RO.Activation, L);
				else if (L[0] == "OUTPUTSIGNALPERIOD") RO.SignalPeriod = _Doc.FindOutputSignalPeriod(L[1]);
				else if (L[0] == "TYPE") Assign(ref RO.Type, L);
				else if (L[0] == "CONTROLEXPRESSION") {
					Assign(ref RO.ControlExpression, L);
					// The value read is in short codes and is expanded in place right after
					// parsing.
					RO.ControlExpression = FromShortCodes(RO.ControlExpression);
				}
				else if (L[0] == "IX") { Assign(ref Ix, L); RO.InterlockingIndex = Ix; }
				L = NextLine(R);
			}
		}

		private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
		{
			UInt32 ID = 0;
			Int32 Ix = 0;
			string N = string.Empty;
			string[] L = NextLine(R);
			// Same 1023 default as the relay reader.
			SO.InterlockingIndex = 1023;
			while (L.Length > 0 && !CheckEnd(L, "SUPERVISEDVOLTAGEOUTPUT"))
			{
				if (L[0] == "ID")
				{
					Assign(ref ID, L);
					SO.Id = ID;
				}
				else if (L[0] == "NAME")
				{
					Assign(ref N, L);
					SO.Name = N;
				}
				else if (L[0] == "LOGIC") Assign(ref SO.Activation, L);
				else if (L[0] == "SUPERVISED") Assign(ref SO.Supervised, L);
				else if (L[0] == "OUTPUTSIGNALPERIOD") SO.SignalPeriod = _Doc.FindOutputSignalPeriod(L[1]);
				else if (L[0] == "TYPE") Assign(ref SO.Type, L);
				else if (L[0] == "CONTROLEXPRESSION")
				{
					Assign(ref SO.ControlExpression, L);
					SO.ControlExpression = FromShortCodes(SO.ControlExpression);
				}
				else if (L[0] == "IX") { Assign(ref Ix, L); SO.InterlockingIndex = Ix; }
				L = NextLine(R);
			}
		}

		/// <summary>
		/// The element at Index is cast with `as` to the type named by the header line, so the
		/// array's order and element types must match the blocks in the file.
		/// </summary>
		private void ReadOutputs(StreamReader R, Output[] Outputs)
		{
			string[] L = NextLine(R);
			int Index = 0;
			while (L.Length > 1 && !CheckEnd(L, "OUTPUTS"))
			{
				if (L[1] == "RELAYOUTPUT") ReadOutput(R, Outputs[Index++] as RelayOutput);
				else if (L[1] == "SUPERVISEDVOLTAGEOUTPUT") ReadOutput(R, Outputs[Index++] as SupervisedVoltageOutput);
				L = NextLine(R);
			}
		}
		#endregion
		#endregion

		#region EQUIPMENT

		#region Equipment Distribution

		#region ..::: ALARM POINT SAVING :::..
		private void WriteAlarmPoint(AlarmPoint AP, string Indent)
		{
			// Each time channel line is written by WriteEBLObject and read back by
			// AssignTimeChannel; the remaining fields are plain ToString values.
			_SW.WriteLine(Indent + "START ALARMPOINT");
			_SW.WriteLine(Indent + "\tZONE " + AP.Zone.ToString());
			_SW.WriteLine(Indent + "\tADDRESS " + AP.Address.ToString());
			WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
			WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
			WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
			_SW.WriteLine(Indent + "\tDEPENDENT " + AP.Dependent.ToString());
			_SW.WriteLine(Indent + "\tDELAYED " + AP.Delayed.ToString());
			_SW.WriteLine(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
			_SW.WriteLine(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
			_SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
			_SW.WriteLine(Indent + "END ALARMPOINT");
		}

		private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
		{
			_SW.WriteLine(Indent + "START ALARMPOINTS");
			foreach (AlarmPoint i in AP) WriteAlarmPoint(i, Indent + "	");
			_SW.WriteLine(Indent + "END ALARMPOINTS");
		}

		private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
		{
			// Pre-alarm points use the same ALARMPOINT entries as alarm points; only the outer
			// marker differs.
			_SW.WriteLine(Indent + "START PREALARMPOINTS");
			foreach (AlarmPoint i in AP) WriteAlarmPoint(i, Indent + "	");
			_SW.WriteLine(Indent + "END PREALARMPOINTS");
		}
		#endregion
		#region ..::: ALARM POINT LOADING :::..

		private void ReadAlarmPoint(AlarmPoint AP)
		{
			uint U = 0;
			string S = string.Empty;
			bool B = false;
			// A single scratch object holds each time channel as it is parsed, and its value is
			// then copied to the matching property.
			EBLObject EBO = null;
			string[] L = NextLine();
			// The null check ends the loop at end of input as well as on END ALARMPOINT.
			while (L != null && L.Length > 0 && !CheckEnd(L, "ALARMPOINT"))
			{
				if (L[0] == "ZONE") { Assign(ref U, L); AP.Zone = U; }
				else if (L[0] == "ADDRESS") { Assign(ref U, L); AP.Address = U; }
				else if (L[0] == "ALERTANNUNCIATIONTIMECHANNEL") { AssignTimeChannel(ref EBO, L); AP.AlertAnnunciationTimeChannel = EBO; }
				else if (L[0] == "DISABLETIMECHANNEL") { AssignTimeChannel(ref EBO, L); AP.DisableTimeChannel = EBO; }
				else if (L[0] == "TWOUNITDEPENDENTTIMECHANNEL") { AssignTimeChannel(ref EBO, L); AP.TwoUnitDependentTimeChannel = EBO; }
				else if (L[0] == "DEPENDENT") { Assign(ref B, L); AP.Dependent = B; }
				else if (L[0] == "DELAYED") { Assign(ref B, L); AP.Delayed = B; }
				else if (L[0] == "QUIET") { Assign(ref B, L); AP.QuietAlarm = B; }
				else if (L[0] == "NUMBEROFALARMPOINTS") { Assign(ref U, L); AP.NumberOfAlarmPoints = U; }
				else if (L[0] == "TEXT") { Assign(ref S, L); AP.FreeText = S; }
				L = NextLine();
			}
		}

		private void ReadAlarmPoints(AlarmPoint[] APList)
		{
			int Index = 0;
			string[] L = NextLine();
			// The loop also stops once the array is full. With a one-element array, it returns
			// right after the single ALARMPOINT and leaves the closing END line for the caller to
			// read.
			while (Index < APList.Length && L != null && L.Length > 0 && !CheckEnd(L, "ALARMPOINTS"))
			{
				if (L[0] == "START" && L[1] == "ALARMPOINT") ReadAlarmPoint(APList[Index++]);
				L = NextLine();
			}
		}

		private void ReadPreAlarmPoints(AlarmPoint[] APList)
		{
			int Index = 0;
			string[] L = NextLine();
			// Same stopping rules as ReadAlarmPoints, but it ends on PREALARMPOINTS.
			while (Index < APList.Length && L != null && L.Length > 0 && !CheckEnd(L, "PREALARMPOINTS"))
			{
				if (L[0] == "START" && L[1] == "ALARMPOINT") ReadAlarmPoint(APList[Index++]);
				L = NextLine();
			}
		}
		#endregion

		#region ..::: ZONE LINE ALARM POINT SAVING :::..
		private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
		{
			_SW.WriteLine(Indent + "START ZONELINEALARMPOINT");
			_SW.WriteLine(Indent + "\tZONE " + AP.Zone.ToString());
			_SW.WriteLine(Indent + "\tADDRESS " + AP.Address.ToString());
			WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
			WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
			WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
			_SW.WriteLine(Indent + "\tDEPENDENT " + AP.Dependent.ToString());
			// DEPENDENTZONE and MCP are the fields this block adds over an ALARMPOINT block.
			_SW.WriteLine(Indent + "\tDEPENDENTZONE " + AP.DependentZone.ToString());
			_SW.WriteLine(Indent + "\tDELAYED " + AP.Delayed.ToString());
			_SW.WriteLine(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
			// The alarm source is stored only as a flag saying whether it equals MCP; on read,
			// false becomes Line or Unsupervised.
			_SW.WriteLine(Indent + "\tMCP " + (AP.AlarmSource == eAlarmSource.MCP).ToString());
			_SW.WriteLine(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
			_SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
			_SW.WriteLine(Indent + "END ZONELINEALARMPOINT");
		}

		private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
		{
			_SW.WriteLine(Indent + "START ZONELINEALARMPOINTS");
			foreach (ZoneLineAlarmPoint i in AP) WriteZoneLineAlarmPoint(i, Indent + "	");
			_SW.WriteLine(Indent + "END ZONELINEALARMPOINTS");
		}
		#endregion

		#region ..::: ZONE LINE ALARM POINT LOADING :::..
		private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
		{
			uint U = 0;
			string S = string.Empty;
			bool B = false;
			EBLObject EBO = null;
			string[] L = NextLine();
			while (L != null && L.Length > 0 && !CheckEnd(L, "ZONELINEALARMPOINT"))
			{
				// On the MCP line, true gives eAlarmSource.MCP. False gives Line, or Unsupervised
				// when the parent is an Input whose type Id is 21. That test reads the parent's
				// Type as it is at that moment, so a TYPE line has to come before the nested block
				// for it to apply.
				if (L[0] == "ZONE") { Assign(ref U, L); AP.Zone = U; }
				else if (L[0] == "ADDRESS") { Assign(ref U, L); AP.Address = U; }
				else if (L[0] == "ALERTANNUNCIATIONTIMECHANNEL") { AssignTimeChannel(ref EBO, L); AP.AlertAnnunciationTimeChannel = EBO; }
				else if (L[0] == "DISABLETIMECHANNEL") { AssignTimeChannel(ref EBO, L); AP.DisableTimeChannel = EBO; }
				else if (L[0] == "TWOUNITDEPENDENTTIMECHANNEL") { AssignTimeChannel(ref EBO, L); AP.TwoUnitDependentTimeChannel = EBO; }
				else if (L[0] == "DEPENDENT") { Assign(ref B, L); AP.Dependent = B; }
				else if (L[0] == "DEPENDENTZONE") { Assign(ref U, L); AP.DependentZone = U; }
				else if (L[0] == "DELAYED") { Assign(ref B, L); AP.Delayed = B; }
				else if (L[0] == "QUIET") { Assign(ref B, L); AP.QuietAlarm = B; }
				else if (L[0] == "MCP") { Assign(ref B, L); if (B) AP.AlarmSource = eAlarmSource.MCP; else { AP.AlarmSource = eAlarmSource.Line; if (AP.Parent is Input && (AP.ParentInput.Type.Id == 21)) AP.AlarmSource = eAlarmSource.Unsupervised; } }
				else if (L[0] == "NUMBEROFALARMPOINTS") { Assign(ref U, L); AP.NumberOfAlarmPoints = U; }
				else if (L[0] == "TEXT") { Assign(ref S, L); AP.FreeText = S; }
				L = NextLine();
			}
		}

		private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
		{
			int Index = 0;
			string[] L = NextLine();
			// This loop also stops when the array is full, as ReadAlarmPoints does.
			while (Index < APList.Length && L != null && L.Length > 0 && !CheckEnd(L, "ZONELINEALARMPOINTS"))
			{
				if (L[0] == "START" && L[1] == "ZONELINEALARMPOINT") ReadZoneLineAlarmPoint(APList[Index++]);
				L = NextLine();
			}
		}
		#endregion
		#endregion

		#region ..::: ALGORITHM DATA SAVING :::..
		private void WriteAlgorithmData(AlgorithmData AD, string Indent)
		{
			_SW.WriteLine(Indent + "START ALGDAT");
			// Algorithms and the time channel are stored by name; ReadAlgorithmData resolves them
			// with AssignAlgorithm and AssignTimeChannel.
			_SW.WriteLine(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
			_SW.WriteLine(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
			_SW.WriteLine(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
			_SW.WriteLine(Indent + "END ALGDAT");
		}
		#endregion
		#region ..::: ALGORITHM DATA LOADING :::..

		/// <summary>
		/// AlgorithmType and LoopUnitType are not read from the file; they are passed on to
		/// AssignAlgorithm when it resolves REGALG and ALTALG.
		/// </summary>
		private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
		{
			string[] L = NextLine();
			while (L != null && L.Length > 0 && !CheckEnd(L, "ALGDAT"))
			{
				if (L[0] == "REGALG") AssignAlgorithm(ref AD.RegularAlgorithm, L, AlgorithmType, LoopUnitType);
				else if (L[0] == "ALTALG") AssignAlgorithm(ref AD.AlternativeAlgorithm, L, AlgorithmType, LoopUnitType);
				else if (L[0] == "ALTALGTC") AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, L);
				L = NextLine();
			}
		}
		#endregion

		#region Algorithm data lists
		private void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
		{
			_SW.WriteLine(Indent + "START ALGORITHMDATALIST");
			// The tab is put in front of Indent here, which gives the same string as the suffix
			// form because indents contain only tabs.
			foreach (AlgorithmData i in ADList) WriteAlgorithmData(i, "	" + Indent);
			_SW.WriteLine(Indent + "END ALGORITHMDATALIST");
		}
		#endregion
		#endregion
	}
}
