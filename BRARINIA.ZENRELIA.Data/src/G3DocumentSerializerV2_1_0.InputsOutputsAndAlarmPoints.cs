/*
 * Writes and reads the inputs, outputs and alarm point sections of a line-based text format in
 * which each object is a block opened by "START <TAG>" and closed by "END <TAG>", with one keyword
 * and its value per line and one more tab of indent per nesting level. Readers do not create the
 * objects they fill: the caller passes arrays of ready-made inputs or outputs, and each block
 * found is read into the next element in order. Each item reader consumes lines up to its own END
 * line, so the collection reader that called it resumes on the line after. Writers of inputs and
 * outputs take a StreamWriter or default to the shared _SW, and readers take a StreamReader or
 * default to SR. The alarm point writers and readers always use _SW and the parameterless NextLine
 * instead of the writer or reader passed in.
 */
using System;
using System.IO;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using Output = BRARINIA.ZENRELIA.Data.Units.Output;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Tasks;

namespace BRARINIA.ZENRELIA.Data
{
	/// <summary>
	/// Class for serializing / deserializing G3 documents of version 2.1.0.
	/// </summary>
	public partial class G3DocumentSerializerV2_1_0 : IDocumentSerializer
	{
		#region WriteInput
		/// <summary>
		/// Writes one SUPINPUT block: the scalar fields one level deeper than the START line, then
		/// the trigger, then END. Bools are written with ToString, so they appear as "True" or
		/// "False".
		/// </summary>
		private void WriteSupervisedInput(StreamWriter W, SupervisedInput I, string Indent)
		{
			W.WriteLine(Indent + "START SUPINPUT");
			W.WriteLine(Indent + "\tNAME " + I.Name);
			W.WriteLine(Indent + "\tID " + I.Id.ToString());
			W.WriteLine(Indent + "\tLOGIC " + I.Activation.ToString());
			W.WriteLine(Indent + "\tTYPE " + I.Type.Id.ToString());
			W.WriteLine(Indent + "\tSUP " + I.Supervised.ToString());
			W.WriteLine(Indent + "\tIX " + I.InterlockingIndex.ToString());

			// A trigger that is an alarm point becomes a nested block one level deeper, written
			// through _SW. The other trigger kinds become a single keyword line.
			// ZoneLineAlarmPoint and PreAlarmPoint are tested before AlarmPoint, so a trigger that
			// passes more than one test gets the more specific tag.
			if (I.Trigger is ZoneLineAlarmPoint)
				WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
			else if (I.Trigger is PreAlarmPoint)
				WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if (I.Trigger is AlarmPoint)
				WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if (I.Trigger is ExternalFault)
				W.WriteLine(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id.ToString());
            else if (I.Trigger is TechnicalWarning)
                W.WriteLine(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id.ToString());
            else if (I.Trigger is ExternalTimeChannel)
				W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
			else if (I.Trigger is TriggerActivateOutput)
			{
				var ao = (TriggerActivateOutput)I.Trigger;
				// When no output is selected, "0" is written, and the readers treat that value as
				// "no address".
				if (ao.SelectedOutput == null)
				{
					W.WriteLine(Indent + "\tACTIVATEDOUTPUT 0");
				}
				else
				{
					W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + ao.SelectedOutput.EBLAddress);
				}
			}

			W.WriteLine(Indent + "END SUPINPUT");
		}

		/// <summary>
		/// Writes to the shared _SW writer.
		/// </summary>
		private void WriteInputs(Input[] Inputs, string Indent)
		{
			WriteInputs(_SW, Inputs, Indent);
		}

		/// <summary>
		/// Items are written in array order, and ReadInputs fills its array by position in that
		/// same order. Each input gets a SUPINPUT block or an INPUT block, depending on its runtime
		/// type.
		/// </summary>
		private void WriteInputs(StreamWriter W, Input[] Inputs, string Indent)
		{
			W.WriteLine(Indent + "START INPUTS");
			foreach (var I in Inputs)
			{
				if (I is SupervisedInput)
					WriteSupervisedInput(W, (SupervisedInput)I, Indent + "\t");
				else
					WriteInput(W, I, Indent + "\t");
			}
			W.WriteLine(Indent + "END INPUTS");
		}
		#endregion

		#region ReadInput
		private void ReadInput(Input I, bool fAddAlarmPoints)
		{
			ReadInput(SR, I, fAddAlarmPoints);
		}

		private void ReadSupervisedInput(SupervisedInput I, bool fAddAlarmPoints)
		{
			ReadSupervisedInput(SR, I, fAddAlarmPoints);
		}

		private void ReadInputs(Input[] Inputs, bool fAddAlarmPoints)
		{
			ReadInputs(SR, Inputs, fAddAlarmPoints);
		}

		/// <summary>
		/// Fills an existing Input from the lines after its START INPUT line, stopping at END INPUT
		/// or at an empty token array. Keywords may come in any order, and an unknown keyword is
		/// skipped.
		/// </summary>
		private void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
		{
			bool b = false;
			uint u = 0;
			int n = 0;
			string s = string.Empty;
			var SA = NextLine(R);
			// Default used when the block has no IX line; a later IX line overwrites it.
			I.InterlockingIndex = 1023;
			while (SA.Length != 0 && !CheckEnd(SA, "INPUT"))
			{
				if (SA[0] == "ID")
				{
					Assign(ref u, SA);
					I.Id = u;
				}
				else if (SA[0] == "NAME")
				{
					Assign(ref s, SA);
					I.Name = s;
				}
				else if (SA[0] == "LOGIC")
				{
					Assign(ref b, SA);
					I.Activation = b;
				}
				else if (SA[0] == "TYPE")
				{
					Assign(ref u, SA);
					// The numeric TYPE id is turned into an input type object through
					// Application.Instance.
					I.Type = Application.Instance.GetInputType(u);
				}
				else if (SA[0] == "IX")
				{
					Assign(ref n, SA);
					I.InterlockingIndex = n;
				}
				else if (SA[0] == "EXTERNALTIMECHANNEL")
				{
					// The trigger is looked up by name in _Doc, so time channels must already be
					// loaded there. The null check covers a name that is not found, which leaves
					// Trigger null.
					I.Trigger = _Doc.FindTimeChannel((string)SA[1]);
					if (I.Trigger != null)
						I.Trigger.Parent = I;
				}
				else if (SA[0] == "EXTERNALFAULT")
				{
					// uint.Parse throws on a value that is not a valid unsigned number, which ends
					// the whole read.
					I.Trigger = _Doc.FindExternalFault(uint.Parse(SA[1]));
					if (I.Trigger != null)
						I.Trigger.Parent = I;
				}
				else if (SA[0] == "TECHNICALWARNING")
				{
					I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(SA[1]));
					if (I.Trigger != null)
						I.Trigger.Parent = I;
				}
				else if (SA[0] == "ACTIVATEDOUTPUT")
				{
					// The output is kept only as its address text. A value of "0" leaves
					// OutputEBLAddress unset, matching what the writer emits for no selected
					// output.
					TriggerActivateOutput ao = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
					if (SA[1] != "0")
						ao.OutputEBLAddress = (string)SA[1];
					ao.Parent = I;
					I.Trigger = ao;
				}
				else if (SA[0] == "START")
				{
					// A nested alarm point block creates a new trigger owned by this input and
					// fills it from the lines that follow. The nested reader advances through the
					// parameterless NextLine, not through R.
					if (SA[1] == "ALARMPOINTS")
					{
						I.Trigger = new AlarmPoint()
						{
							Parent = I
						};
						ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (SA[1] == "PREALARMPOINTS")
					{
						I.Trigger = new PreAlarmPoint()
						{
							Parent = I
						};
						ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (SA[1] == "ZONELINEALARMPOINTS")
					{
						I.Trigger = new ZoneLineAlarmPoint()
						{
							Parent = I
						};
						ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
					}
				}
				SA = NextLine(R);
			}
		}

		/// <summary>
		/// Same as ReadInput with an extra SUP flag, and it stops at END SUPINPUT. The defaults and
		/// the trigger handling match ReadInput.
		/// </summary>
		private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
		{
			bool b = false;
			uint u = 0;
			int n = 0;
			string s = string.Empty;
			var SA = NextLine(R);
			I.InterlockingIndex = 1023;
			while (SA.Length != 0 && !CheckEnd(SA, "SUPINPUT"))
			{
				if (SA[0] == "ID")
				{
					Assign(ref u, SA);
					I.Id = u;
				}
				else if (SA[0] == "NAME")
				{
					Assign(ref s, SA);
					I.Name = s;
				}
				else if (SA[0] == "LOGIC")
				{
					Assign(ref b, SA);
					I.Activation = b;
				}
				else if (SA[0] == "TYPE")
				{
					Assign(ref u, SA);
					I.Type = Application.Instance.GetInputType(u);
				}
				else if (SA[0] == "SUP")
				{
					Assign(ref b, SA);
					I.Supervised = b;
				}
				else if (SA[0] == "IX")
				{
					Assign(ref n, SA);
					I.InterlockingIndex = n;
				}
				else if (SA[0] == "EXTERNALTIMECHANNEL")
				{
					I.Trigger = _Doc.FindTimeChannel((string)SA[1]);
				}
				else if (SA[0] == "EXTERNALFAULT")
				{
					I.Trigger = _Doc.FindExternalFault(uint.Parse(SA[1]));
					if (I.Trigger != null)
						I.Trigger.Parent = I;
				}
				else if (SA[0] == "TECHNICALWARNING")
				{
					I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(SA[1]));
					if (I.Trigger != null)
						I.Trigger.Parent = I;
				}
				else if (SA[0] == "ACTIVATEDOUTPUT")
				{
					TriggerActivateOutput ao = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
					if (SA[1] != "0")
						ao.OutputEBLAddress = (string)SA[1];
					ao.Parent = I;
					I.Trigger = ao;
				}
				else if (SA[0] == "START")
				{
					if (SA[1] == "ALARMPOINTS")
					{
						I.Trigger = new AlarmPoint()
						{
							Parent = I
						};
						ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (SA[1] == "PREALARMPOINTS")
					{
						I.Trigger = new PreAlarmPoint()
						{
							Parent = I
						};
						ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (SA[1] == "ZONELINEALARMPOINTS")
					{
						I.Trigger = new ZoneLineAlarmPoint()
						{
							Parent = I
						};
						ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
					}
				}
				SA = NextLine(R);
			}
		}

		/// <summary>
		/// Walks an INPUTS block and reads each START INPUT or START SUPINPUT line into Inputs[i].
		/// The array must already hold one object per block in file order. For example, INPUT then
		/// SUPINPUT fills Inputs[0] and then Inputs[1], and Inputs[1] must be a SupervisedInput or
		/// the cast throws. More blocks than elements throws IndexOutOfRangeException.
		/// </summary>
		private void ReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
		{
			int i = 0;
			var SA = NextLine(R);
			// The length check guards the SA[1] access; a line with fewer than two tokens ends the
			// loop.
			while (SA.Length > 1 && !CheckEnd(SA, "INPUTS"))
			{
				if (SA[1] == "INPUT")
				{
					ReadInput(R, Inputs[i++], fAddAlarmPoints);
				}
				else if (SA[1] == "SUPINPUT")
				{
					ReadSupervisedInput(R, (SupervisedInput)Inputs[i++], fAddAlarmPoints);
				}
				SA = NextLine(R);
			}
		}
		#endregion

		#region Output
		/// <summary>
		/// Control expressions are stored in short-code form. FromShortCodes turns them back on
		/// read, so a written expression round-trips through the parser.
		/// </summary>
		private String ToShortCodes(String ce)
		{
			return Parser.ToShortCodes(ce);
		}

		private String FromShortCodes(String ce)
		{
			return Parser.FromShortCodes(ce);
		}

		private void WriteOutput(RelayOutput R, string Indent)
		{
			WriteOutput(_SW, R, Indent);
		}
		private void WriteOutput(SupervisedVoltageOutput S, string Indent)
		{
			WriteOutput(_SW, S, Indent);
		}

		/// <summary>
		/// Writes a RELAYOUTPUT block. The signal period is stored by its Name, and the reader
		/// resolves it again through _Doc.FindOutputSignalPeriod.
		/// </summary>
		private void WriteOutput(StreamWriter W, RelayOutput R, string Indent)
		{
			W.WriteLine(Indent + "START RELAYOUTPUT");
			W.WriteLine(Indent + "\tNAME " + R.Name);
			W.WriteLine(Indent + "\tID " + R.Id.ToString());
			W.WriteLine(Indent + "\tLOGIC " + R.Activation.ToString());
			W.WriteLine(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
			W.WriteLine(Indent + "\tTYPE " + R.Type.ToString());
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
            // SUPERVISED comes after IX here, but the reader accepts keywords in any order.
            W.WriteLine(Indent + "\tSUPERVISED " + S.Supervised.ToString());
			W.WriteLine(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
		}

		private void WriteOutputs(Output[] Outputs, string Indent)
		{
			WriteOutputs(_SW, Outputs, Indent);
		}

		/// <summary>
		/// An output that is neither a RelayOutput nor a SupervisedVoltageOutput is not written at
		/// all.
		/// </summary>
		private void WriteOutputs(StreamWriter W, Output[] Outputs, string Indent)
		{
			W.WriteLine(Indent + "START OUTPUTS");
			foreach (var O in Outputs)
			{
				var RO = O as RelayOutput;
				var SO = O as SupervisedVoltageOutput;
				if (RO != null)
					WriteOutput(W, RO, Indent + "\t");
				else if (SO != null)
					WriteOutput(W, SO, Indent + "\t");
			}
			W.WriteLine(Indent + "END OUTPUTS");
		}
		#endregion

		#region ReadOutput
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
		/// <summary>
		/// Fills an existing RelayOutput from the lines up to END RELAYOUTPUT, with
		/// InterlockingIndex defaulting to 1023 when there is no IX line.
		/// </summary>
		private void ReadOutput(StreamReader R, RelayOutput RO)
		{
			uint u = 0;
			int i = 0;
			string s = string.Empty;
			var SA = NextLine(R);
			RO.InterlockingIndex = 1023;
            while (SA.Length != 0 && !CheckEnd(SA, "RELAYOUTPUT"))
			{
				if (SA[0] == "ID")
				{
					Assign(ref u, SA);
					RO.Id = u;
				}
				else if (SA[0] == "NAME")
				{
					Assign(ref s, SA);
					RO.Name = s;
				}
				else if (SA[0] == "LOGIC")
				{
					// Activation, Type and ControlExpression are passed by ref, which C# allows
					// only for fields, so Assign writes them directly on the object.
					Assign(ref RO.Activation, SA);
				}
				else if (SA[0] == "OUTPUTSIGNALPERIOD")
				{
					RO.SignalPeriod = _Doc.FindOutputSignalPeriod((string)SA[1]);
				}
				else if (SA[0] == "TYPE")
				{
					Assign(ref RO.Type, SA);
				}
				else if (SA[0] == "CONTROLEXPRESSION")
				{
					// The raw short-code text is stored first and then replaced by its expanded
					// form.
					Assign(ref RO.ControlExpression, SA);
                    RO.ControlExpression = FromShortCodes(RO.ControlExpression);
                }
                else if (SA[0] == "IX")
                {
                    Assign(ref i, SA);
                    RO.InterlockingIndex = i;
                }
				SA = NextLine(R);
			}
		}
		/// <summary>
		/// Same as the RelayOutput reader, plus the SUPERVISED flag, and it ends at END
		/// SUPERVISEDVOLTAGEOUTPUT.
		/// </summary>
		private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
		{
			uint u = 0;
			int i = 0;
			string s = string.Empty;
			var SA = NextLine(R);
			SO.InterlockingIndex = 1023;
            while (SA.Length != 0 && !CheckEnd(SA, "SUPERVISEDVOLTAGEOUTPUT"))
			{
				if (SA[0] == "ID")
				{
					Assign(ref u, SA);
					SO.Id = u;
				}
				else if (SA[0] == "NAME")
				{
					Assign(ref s, SA);
					SO.Name = s;
				}
				else if (SA[0] == "LOGIC")
				{
					Assign(ref SO.Activation, SA);
				}
				else if (SA[0] == "SUPERVISED")
				{
					Assign(ref SO.Supervised, SA);
				}
				else if (SA[0] == "OUTPUTSIGNALPERIOD")
				{
					SO.SignalPeriod = _Doc.FindOutputSignalPeriod((string)SA[1]);
				}
				else if (SA[0] == "TYPE")
				{
					Assign(ref SO.Type, SA);
				}
				else if (SA[0] == "CONTROLEXPRESSION")
				{
					Assign(ref SO.ControlExpression, SA);
                    SO.ControlExpression = FromShortCodes(SO.ControlExpression);
				}
                else if (SA[0] == "IX")
                {
                    Assign(ref i, SA);
                    SO.InterlockingIndex = i;
                }
				SA = NextLine(R);
			}
		}
		/// <summary>
		/// Fills Outputs by position as the blocks appear. If an element's runtime type does not
		/// match its block, the "as" cast gives null, and the item reader then throws a
		/// NullReferenceException on its first assignment.
		/// </summary>
		private void ReadOutputs(StreamReader R, Output[] Outputs)
		{
			int i = 0;
			var SA = NextLine(R);
			while (SA.Length > 1 && !CheckEnd(SA, "OUTPUTS"))
			{
				if (SA[1] == "RELAYOUTPUT")
				{
					ReadOutput(R, Outputs[i++] as RelayOutput);
				}
				else if (SA[1] == "SUPERVISEDVOLTAGEOUTPUT")
				{
					ReadOutput(R, Outputs[i++] as SupervisedVoltageOutput);
				}
				SA = NextLine(R);
			}
		}
		#endregion

		#region Alarm points
		/// <summary>
		/// Writes one ALARMPOINT block to _SW. The three time channel references go through
		/// WriteEBLObject and are read back with AssignTimeChannel.
		/// </summary>
		private void WriteAlarmPoint(AlarmPoint AP, string Indent)
		{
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

		/// <summary>
		/// Wraps the points in an ALARMPOINTS block, with each point one tab deeper.
		/// </summary>
		private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
		{
			_SW.WriteLine(Indent + "START ALARMPOINTS");
			foreach (var A in AP)
				WriteAlarmPoint(A, Indent + "\t");
			_SW.WriteLine(Indent + "END ALARMPOINTS");
		}

		/// <summary>
		/// Uses the same ALARMPOINT blocks as WriteAlarmPoints, and differs only in the enclosing
		/// PREALARMPOINTS tag.
		/// </summary>
		private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
		{
			_SW.WriteLine(Indent + "START PREALARMPOINTS");
			foreach (var A in AP)
				WriteAlarmPoint(A, Indent + "\t");
			_SW.WriteLine(Indent + "END PREALARMPOINTS");
		}

		/// <summary>
		/// Reads keyword lines into AP until END ALARMPOINT, an empty line or a null from NextLine.
		/// The scratch values u, b and o are shared between keywords, but every branch assigns its
		/// value before using it.
		/// </summary>
		private void ReadAlarmPoint(AlarmPoint AP)
		{
			uint u = 0;

			string s = string.Empty;
			bool b = false;
			EBLObject o = null;
			string[] SA = NextLine();
			while (SA != null && SA.Length != 0 && !CheckEnd(SA, "ALARMPOINT"))
			{
				if (SA[0] == "ZONE")
				{
					Assign(ref u, SA);
					AP.Zone = u;
				}
				else if (SA[0] == "ADDRESS")
				{
					Assign(ref u, SA);
					AP.Address = u;
				}
				else if (SA[0] == "ALERTANNUNCIATIONTIMECHANNEL")
				{
					AssignTimeChannel(ref o, SA);
					AP.AlertAnnunciationTimeChannel = o;
				}
				else if (SA[0] == "DISABLETIMECHANNEL")
				{
					AssignTimeChannel(ref o, SA);
					AP.DisableTimeChannel = o;
				}
				else if (SA[0] == "TWOUNITDEPENDENTTIMECHANNEL")
				{
					AssignTimeChannel(ref o, SA);
					AP.TwoUnitDependentTimeChannel = o;
				}
				else if (SA[0] == "DEPENDENT")
				{
					Assign(ref b, SA);
					AP.Dependent = b;
				}
				else if (SA[0] == "DELAYED")
				{
					Assign(ref b, SA);
					AP.Delayed = b;
				}
				else if (SA[0] == "QUIET")
				{
					Assign(ref b, SA);
					AP.QuietAlarm = b;
				}
				else if (SA[0] == "NUMBEROFALARMPOINTS")
				{
					Assign(ref u, SA);
					AP.NumberOfAlarmPoints = u;
				}
				else if (SA[0] == "TEXT")
				{
					Assign(ref s, SA);
					AP.FreeText = s;
				}
				SA = NextLine();
			}
		}

		/// <summary>
		/// Stops as soon as APList is full, and the NextLine after each point runs before that
		/// check, so the closing line is consumed. For example, with one element, START ALARMPOINT
		/// is read through its END, i becomes 1, NextLine takes END ALARMPOINTS, and the loop
		/// exits. The calling input reader then continues on the following line.
		/// </summary>
		private void ReadAlarmPoints(AlarmPoint[] APList)
		{
			int i = 0;
			string[] SA = NextLine();
			while (i < APList.Length && SA != null && SA.Length != 0 && !CheckEnd(SA, "ALARMPOINTS"))
			{
				// Lines other than START ALARMPOINT are skipped without being read.
				if (SA[0] == "START" && SA[1] == "ALARMPOINT")
					ReadAlarmPoint(APList[i++]);
				SA = NextLine();
			}
		}

		/// <summary>
		/// Matches ReadAlarmPoints except that it ends at END PREALARMPOINTS. The entries are plain
		/// ALARMPOINT blocks, as WritePreAlarmPoints produces.
		/// </summary>
		private void ReadPreAlarmPoints(AlarmPoint[] APList)
		{
			int i = 0;
			string[] SA = NextLine();
			while (i < APList.Length && SA != null && SA.Length != 0 && !CheckEnd(SA, "PREALARMPOINTS"))
			{
				if (SA[0] == "START" && SA[1] == "ALARMPOINT")
					ReadAlarmPoint(APList[i++]);
				SA = NextLine();
			}
		}
		#endregion

		#region Zoneline alarm points
		/// <summary>
		/// Writes a ZONELINEALARMPOINT block with the same fields as an ALARMPOINT block, plus
		/// DEPENDENTZONE and MCP.
		/// </summary>
		private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
		{
			_SW.WriteLine(Indent + "START ZONELINEALARMPOINT");
			_SW.WriteLine(Indent + "\tZONE " + AP.Zone.ToString());
			_SW.WriteLine(Indent + "\tADDRESS " + AP.Address.ToString());
			WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
			WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
			WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
			_SW.WriteLine(Indent + "\tDEPENDENT " + AP.Dependent.ToString());
			_SW.WriteLine(Indent + "\tDEPENDENTZONE " + AP.DependentZone.ToString());
			_SW.WriteLine(Indent + "\tDELAYED " + AP.Delayed.ToString());
			_SW.WriteLine(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
			// Only whether the source is MCP is stored. For example, eAlarmSource.MCP gives "MCP
			// True", and any other source gives "MCP False", so sources other than MCP cannot be
			// told apart in the file.
			_SW.WriteLine(Indent + "\tMCP " + (AP.AlarmSource == eAlarmSource.MCP).ToString());
			_SW.WriteLine(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
			_SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
			_SW.WriteLine(Indent + "END ZONELINEALARMPOINT");
		}

		/// <summary>
		/// Wraps the points in a ZONELINEALARMPOINTS block on _SW, with each point one tab deeper.
		/// </summary>
		private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
		{
			_SW.WriteLine(Indent + "START ZONELINEALARMPOINTS");
			foreach (var A in AP)
				WriteZoneLineAlarmPoint(A, Indent + "\t");
			_SW.WriteLine(Indent + "END ZONELINEALARMPOINTS");
		}
		#endregion
	}
}
