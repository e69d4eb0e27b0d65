/*
 * Converts a set of inputs to an indented, line-based text format and reads them back, and writes
 * relay outputs in the same style. WriteInputs wraps all inputs in an INPUTS block and sends each
 * one, by its runtime type, to a writer that emits a START/END block of keyword-value lines plus
 * at most one trigger entry. Reading mirrors this: ReadInputs walks the blocks in file order and
 * fills the already-created input objects by position. Each per-type reader takes lines from
 * NextLine until its end marker and acts on the first token as a keyword. The overloads without a
 * reader argument use the serializer's SR stream.
 */
using System;
using System.IO;


using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;

namespace BRARINIA.ZENRELIA.Data
{
	/// <summary>
	/// This class is responsible for storage of a document.
	/// </summary>
	public partial class G3DocumentSerializerV2_4 : IDocumentSerializer
	{
		#region Inputs and outputs in folders
		/// <summary>
		/// Writes one plain input as a START INPUT ... END INPUT block. The fields sit one tab
		/// deeper than Indent, and a nested alarm point block gets "\t" + Indent so it lines up
		/// with them.
		/// </summary>
		private void WriteInput(Input I, string Indent)
		{
			WL(Indent + "START INPUT");

			WL(Indent + "\tNAME " + I.Name);
			WL(Indent + "\tID " + I.Id);
			WL(Indent + "\tLOGIC " + I.Activation);
			WL(Indent + "\tTYPE " + I.Type.Id);
			WL(Indent + "\tIX " + I.InterlockingIndex);

			// The trigger tests run in this order and the first match wins, so each input produces
			// at most one trigger line or block. A null trigger, or one matching none of the
			// tests, writes nothing.
			if (I.Trigger is ZoneLineAlarmPoint)
				WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
			else if (I.Trigger is PreAlarmPoint)
				WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if (I.Trigger is AlarmPoint)
				WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if (I.Trigger is ExternalFault)
				WL(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id);
			else if (I.Trigger is TechnicalWarning)
				WL(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id);
			else if (I.Trigger is ExternalTimeChannel)
				WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
			else if (I.Trigger is TriggerActivateOutput)
			{
				TriggerActivateOutput o = (TriggerActivateOutput)I.Trigger;

				// With no selected output the value 0 is written, giving "ACTIVATEDOUTPUT 0". The
				// reader leaves the output address unset when it sees "0", so an empty selection
				// survives a round trip.
				if (o.SelectedOutput == null)
					WL(Indent + "\tACTIVATEDOUTPUT " + 0);
				else
					WL(Indent + "\tACTIVATEDOUTPUT " + o.SelectedOutput.EBLAddress);
			}
			else if (I.Type.Id == 33 && (I.Trigger!=null))
			{
				FanControl fc = I.Trigger.Tag as FanControl;
				if(fc!=null)
					WL(Indent + "\tFANCONTROL " + fc.SystemGlobalFanControlId);
			}

			WL(Indent + "END INPUT");
		}

		/// <summary>
		/// Uses the same layout as WriteInput, adds a SUP line and frames the block with SUPINPUT
		/// markers, which ReadSupervisedInput looks for as its end.
		/// </summary>
		private void WriteSupervisedInput(SupervisedInput I, string Indent)
		{
			WL(Indent + "START SUPINPUT");

			WL(Indent + "\tNAME " + I.Name);
			WL(Indent + "\tID " + I.Id);
			WL(Indent + "\tLOGIC " + I.Activation);
			WL(Indent + "\tTYPE " + I.Type.Id);
			WL(Indent + "\tSUP " + I.Supervised);
			WL(Indent + "\tIX " + I.InterlockingIndex);

			if (I.Trigger is ZoneLineAlarmPoint)
				WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
			else if (I.Trigger is PreAlarmPoint)
				WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if (I.Trigger is AlarmPoint)
				WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            else if (I.Trigger is ExternalFault)
                WL(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id);
            else if (I.Trigger is TechnicalWarning)
                WL(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id);
			else if(I.Trigger is ExternalTimeChannel)
				WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
			else if (I.Trigger is TriggerActivateOutput)
			{
				TriggerActivateOutput o = (TriggerActivateOutput)I.Trigger;

				if (o.SelectedOutput == null)
					WL(Indent + "\tACTIVATEDOUTPUT " + 0);
				else
					WL(Indent + "\tACTIVATEDOUTPUT " + o.SelectedOutput.EBLAddress);
			}
			else if (I.Type.Id == 33 && (I.Trigger != null))
			{
				FanControl fc=I.Trigger.Tag as FanControl;
				if(fc!=null)
					WL(Indent + "\tFANCONTROL " + fc.SystemGlobalFanControlId);
			}

			WL(Indent + "END SUPINPUT");
		}

		/// <summary>
		/// Uses the same layout as WriteInput, adds LATCHED and AUTOMATICLED lines and frames the
		/// block with KEYINPUT markers.
		/// </summary>
		private void WriteKeyInput(KeyInput I, string Indent)
		{
			WL(Indent + "START KEYINPUT");

			WL(Indent + "\tNAME " + I.Name);
			WL(Indent + "\tID " + I.Id);
			WL(Indent + "\tLOGIC " + I.Activation);
			WL(Indent + "\tTYPE " + I.Type.Id);
			WL(Indent + "\tLATCHED " + I.Lathced);
			WL(Indent + "\tAUTOMATICLED " + I.AutomaticLED);
			WL(Indent + "\tIX " + I.InterlockingIndex);

			if (I.Trigger is ZoneLineAlarmPoint)
				WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
			else if (I.Trigger is PreAlarmPoint)
				WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if (I.Trigger is AlarmPoint)
				WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if (I.Trigger is ExternalFault)
				WL(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id);
			else if (I.Trigger is TechnicalWarning)
				WL(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id);
			else if (I.Trigger is ExternalTimeChannel)
				WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
			else if (I.Trigger is TriggerActivateOutput)
			{
				TriggerActivateOutput o = (TriggerActivateOutput)I.Trigger;

				if (o.SelectedOutput == null)
					WL(Indent + "\tACTIVATEDOUTPUT " + 0);
				else
					WL(Indent + "\tACTIVATEDOUTPUT " + o.SelectedOutput.EBLAddress);
			}
			else if (I.Type.Id == 33 && (I.Trigger != null))
			{
				FanControl fc = I.Trigger.Tag as FanControl;
				if (fc != null)
					WL(Indent + "\tFANCONTROL " + fc.SystemGlobalFanControlId);
			}

			WL(Indent + "END KEYINPUT");
		}

		/// <summary>
		/// Writes every input inside one INPUTS block, with each input block indented one tab
		/// deeper than the INPUTS markers.
		/// </summary>
		private void WriteInputs(Input[] Inputs, string Indent)
		{
			WL(Indent + "START INPUTS");

			foreach (Input I in Inputs)
			{
				// The derived input types are tested before falling back to WriteInput, which
				// accepts any Input. Without these tests, supervised and key inputs would lose
				// their extra fields and be written with a block type their readers do not expect.
				if (I is SupervisedInput)
					WriteSupervisedInput(I as SupervisedInput, Indent + "\t");
				else if (I is KeyInput)
					WriteKeyInput(I as KeyInput, Indent + "\t");
				else
					WriteInput(I, Indent + "\t");
			}

			WL(Indent + "END INPUTS");
		}
		/// <summary>
		/// These overloads read from the serializer's SR stream. The caller must already have
		/// consumed the block's START line, because the reader begins with the first field line.
		/// </summary>
		private void ReadInput(Input I, bool fAddAlarmPoints)
		{
			ReadInput(SR, I, fAddAlarmPoints);
		}
		private void ReadSupervisedInput(SupervisedInput I, bool fAddAlarmPoints)
		{
			ReadSupervisedInput(SR, I, fAddAlarmPoints);
		}
		private void ReadKeyInput(KeyInput I, bool fAddAlarmPoints)
		{
			ReadKeyInput(SR, I, fAddAlarmPoints);
		}

		private void ReadInputs(Input[] Inputs, bool fAddAlarmPoints)
		{
			ReadInputs(SR, Inputs, fAddAlarmPoints);
		}

		private void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
		{
			bool Value=false;
			uint Value32=0;
			int ValueI=0;
			string Valuestr=string.Empty;

			// The default of 1023 is set before any field is read, so a block without an IX line
			// keeps 1023 as its interlocking index.
			string[] l = NextLine(R);
            I.InterlockingIndex = 1023;

			// The loop stops at an empty token array or when CheckEnd matches the INPUT end
			// marker. Unknown keywords are skipped, so fields may appear in any order.
			while ((l.Length != 0) && (!CheckEnd(l, "INPUT")))
			{
				if (l[0] == "ID")
				{
					Assign(ref Value32, l);
					I.Id = Value32;
				}
				else if (l[0] == "NAME")
				{
					Assign(ref Valuestr, l);
					I.Name = Valuestr;
				}
				else if (l[0] == "LOGIC")
				{
					Assign(ref Value, l);
					I.Activation = Value;
				}
				else if (l[0] == "TYPE")
				{
					Assign(ref Value32, l);
					// TYPE holds an id, which is resolved to an input type object through
					// Application.Instance.GetInputType.
					I.Type = Application.Instance.GetInputType(Value32);
				}
                else if (l[0] == "IX")
                {
                    Assign(ref ValueI, l);
                    I.InterlockingIndex = ValueI;
                }
				else if (l[0] == "EXTERNALTIMECHANNEL")
				{
					// If the lookup finds nothing, Trigger becomes null and no Parent link is set.
					I.Trigger = _Doc.FindTimeChannel(l[1]);
					if (I.Trigger != null)
						I.Trigger.Parent = I;
				}
				else if (l[0] == "EXTERNALFAULT")
				{
					// uint.Parse throws FormatException when the value is not a number, which ends
					// the read.
					I.Trigger = _Doc.FindExternalFault(uint.Parse(l[1]));
					if (I.Trigger != null)
						I.Trigger.Parent = I;
				}
                else if (l[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(l[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (l[0] == "ACTIVATEDOUTPUT")
				{
					// Only the address string is kept here; "0" is the no-output marker written by
					// WriteInput.
					TriggerActivateOutput o = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
					if (l[1] != "0")
						o.OutputEBLAddress = l[1];
					o.Parent = I;
					I.Trigger = o;
				}
                else if (l[0] == "FANCONTROL")
                {
					// Only the global fan control id is restored, on a new holder object that
					// becomes the trigger; no FanControl is placed on a Tag here.
					EBLObject co = EBLObjectFactory.Instance.CreateFanControlHolder(null);
					co.Parent = I;
					co.Id = uint.Parse(l[1]);
					I.Trigger = co;
                }
				else if (l[0] == "START")
				{
					// For a nested block, a new point is created, parented to the input and made
					// the trigger before the matching reader fills it.
					if (l[1] == "ALARMPOINTS")
					{
						I.Trigger = new AlarmPoint() { Parent = I };
						ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (l[1] == "PREALARMPOINTS")
					{
						I.Trigger = new PreAlarmPoint() { Parent = I };
						ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (l[1] == "ZONELINEALARMPOINTS")
					{
						I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
						ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
					}
				}
				l = NextLine(R);
			}
		}

		/// <summary>
		/// Works like ReadInput, but also reads a SUP flag into Supervised and ends at the SUPINPUT
		/// marker.
		/// </summary>
		private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
		{
			bool Value = false;
			uint Value32 = 0;
			int ValueI = 0;
			string Valuestr = string.Empty;

			string[] l = NextLine(R);
			// A block without an IX line keeps this default of 1023.
			I.InterlockingIndex = 1023;
			while ((l.Length != 0) && (!CheckEnd(l, "SUPINPUT")))
			{
				if (l[0] == "ID")
				{
					Assign(ref Value32, l);
					I.Id = Value32;
				}
				else if (l[0] == "NAME")
				{
					Assign(ref Valuestr, l);
					I.Name = Valuestr;
				}
				else if (l[0] == "LOGIC")
				{
					Assign(ref Value, l);
					I.Activation = Value;
				}
				else if (l[0] == "TYPE")
				{
					Assign(ref Value32, l);
					I.Type = Application.Instance.GetInputType(Value32);
				}
				else if (l[0] == "SUP")
				{
					Assign(ref Value, l);
					I.Supervised = Value;
				}
                else if (l[0] == "IX")
                {
                    Assign(ref ValueI, l);
                    I.InterlockingIndex = ValueI;
                }
				else if (l[0] == "EXTERNALTIMECHANNEL")
				{
					I.Trigger = _Doc.FindTimeChannel(l[1]);
				}
				else if (l[0] == "EXTERNALFAULT")
				{
					I.Trigger = _Doc.FindExternalFault(uint.Parse(l[1]));
					if (I.Trigger != null)
						I.Trigger.Parent = I;
				}
                else if (l[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(l[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (l[0] == "ACTIVATEDOUTPUT")
				{
					TriggerActivateOutput o = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
					if (l[1] != "0")
						o.OutputEBLAddress = l[1];
					o.Parent = I;
					I.Trigger = o;
				}
                else if (l[0] == "FANCONTROL")
                {
					EBLObject co = EBLObjectFactory.Instance.CreateFanControlHolder(null);
					co.Parent = I;
					co.Id = uint.Parse(l[1]);
					I.Trigger = co;
                }
				else if (l[0] == "START")
				{
					if (l[1] == "ALARMPOINTS")
					{
						I.Trigger = new AlarmPoint() { Parent = I };
						ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (l[1] == "PREALARMPOINTS")
					{
						I.Trigger = new PreAlarmPoint() { Parent = I };
						ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (l[1] == "ZONELINEALARMPOINTS")
					{
						I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
						ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
					}
				}
				l = NextLine(R);
			}
		}

		/// <summary>
		/// Works like ReadInput, but also reads the LATCHED and AUTOMATICLED flags and ends at the
		/// KEYINPUT marker.
		/// </summary>
		private void ReadKeyInput(StreamReader R, KeyInput I, bool fAddAlarmPoints)
		{
			bool Value = false;
			uint Value32 = 0;
			int ValueI = 0;
			string Valuestr = string.Empty;

			string[] l = NextLine(R);
			// A block without an IX line keeps this default of 1023.
			I.InterlockingIndex = 1023;
			while ((l.Length != 0) && (!CheckEnd(l, "KEYINPUT")))
			{
				if (l[0] == "ID")
				{
					Assign(ref Value32, l);
					I.Id = Value32;
				}
				else if (l[0] == "NAME")
				{
					Assign(ref Valuestr, l);
					I.Name = Valuestr;
				}
				else if (l[0] == "LOGIC")
				{
					Assign(ref Value, l);
					I.Activation = Value;
				}
				else if (l[0] == "TYPE")
				{
					Assign(ref Value32, l);
					I.Type = Application.Instance.GetInputType(Value32);
				}
				else if (l[0] == "LATCHED")
				{
					Assign(ref Value, l);
					I.Lathced = Value;
				}
				else if (l[0] == "AUTOMATICLED")
				{
					Assign(ref Value, l);
					I.AutomaticLED = Value;
				}
                else if (l[0] == "IX")
                {
                    Assign(ref ValueI, l);
                    I.InterlockingIndex = ValueI;
                }
				else if (l[0] == "EXTERNALTIMECHANNEL")
				{
					I.Trigger = _Doc.FindTimeChannel(l[1]);
				}
				else if (l[0] == "EXTERNALFAULT")
				{
					I.Trigger = _Doc.FindExternalFault(uint.Parse(l[1]));
					if (I.Trigger != null)
						I.Trigger.Parent = I;
				}
                else if (l[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(l[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
				else if (l[0] == "ACTIVATEDOUTPUT")
				{
					TriggerActivateOutput o = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
					if (l[1] != "0")
						o.OutputEBLAddress = l[1];
					o.Parent = I;
					I.Trigger = o;
				}
                else if (l[0] == "FANCONTROL")
                {
					EBLObject co = EBLObjectFactory.Instance.CreateFanControlHolder(null);
					co.Parent = I;
					co.Id = uint.Parse(l[1]);
					I.Trigger = co;
                }
				else if (l[0] == "START")
				{
					if (l[1] == "ALARMPOINTS")
					{
						I.Trigger = new AlarmPoint() { Parent = I };
						ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (l[1] == "PREALARMPOINTS")
					{
						I.Trigger = new PreAlarmPoint() { Parent = I };
						ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (l[1] == "ZONELINEALARMPOINTS")
					{
						I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
						ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
					}
				}
				l = NextLine(R);
			}
		}

		/// <summary>
		/// Fills the existing Inputs array in file order. The second token of each START line picks
		/// the reader, and Index moves on by one per block. The array must be long enough and
		/// already hold objects of the matching types in the same order. Otherwise the cast throws
		/// InvalidCastException or the indexing throws IndexOutOfRangeException. For example,
		/// blocks INPUT then KEYINPUT fill Inputs[0] through ReadInput and cast Inputs[1] to
		/// KeyInput.
		/// </summary>
		private void ReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
		{
			int Index = 0;
			string[] l = NextLine(R);

			// A line needs at least two tokens, so an empty or one-token line ends the loop. Lines
			// whose second token is none of the three block types are skipped without moving
			// Index.
			while ((l.Length>1) && (!CheckEnd(l, "INPUTS")))
			{
				if (l[1] == "INPUT")
					ReadInput(R, Inputs[Index++], fAddAlarmPoints);
				else if (l[1] == "SUPINPUT")
				{
					ReadSupervisedInput(R, (SupervisedInput)Inputs[Index], fAddAlarmPoints);
					Index++;
				}
				else if (l[1] == "KEYINPUT")
				{
					ReadKeyInput(R, (KeyInput)Inputs[Index], fAddAlarmPoints);
					Index++;
				}
				l = NextLine(R);
			}
		}
		#endregion
		/// <summary>
		/// These delegate to Parser to convert a control expression to and from its short-code
		/// form; WriteOutput stores the short-code form.
		/// </summary>
		string ToShortCodes(string ce)
			{
				return Parser.ToShortCodes(ce);
			}
		string FromShortCodes(string ce)
			{
				return Parser.FromShortCodes(ce);
			}
		/// <summary>
		/// Writes one relay output as a RELAYOUTPUT block. The signal period is stored by its Name
		/// and the control expression in short-code form, while TYPE writes R.Type itself rather
		/// than an id.
		/// </summary>
		private void WriteOutput(RelayOutput R, string Indent)
		{
			WL(Indent + "START RELAYOUTPUT");
			WL(Indent + "\tNAME " + R.Name);
			WL(Indent + "\tID " + R.Id);
			WL(Indent + "\tLOGIC " + R.Activation);
			WL(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
			WL(Indent + "\tTYPE " + R.Type);
			WL(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(R.ControlExpression));
			WL(Indent + "\tIX " + R.InterlockingIndex);

			WL(Indent + "END RELAYOUTPUT");
		}
	}
}
