/*
 * Converts inputs to and from a line-based text format of nested START and END blocks, with one
 * keyword and its value per line. WriteInputs picks a writer from each input's runtime type and
 * indents each block one tab deeper. Each writer emits the shared fields, then at most one trigger
 * line or one nested alarm point block. ReadInputs walks the same block sequence and fills an
 * Input array that must already hold objects of the matching subtypes, in file order. Each trigger
 * is rebuilt by a lookup on _Doc, by the object factory, or by a nested block read, and lines with
 * unknown keys are skipped without error.
 */
using System;
using System.IO;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_8 : IDocumentSerializer
	{

		/// <summary>
		/// Emits one plain input block. For example, with Indent "\t", an input named Door with id
		/// 5 gives "\tSTART INPUT", then "\t\tNAME Door", "\t\tID 5" and the other fields, and
		/// finally "\tEND INPUT". LOGIC holds the bool Activation as "True" or "False".
		/// </summary>
		private void WriteInput(Input I, string Indent)
		{
			WL(Indent + "START INPUT");
			WL(Indent + "\tNAME " + I.Name);
			WL(Indent + "\tID " + I.Id.ToString());
			WL(Indent + "\tLOGIC " + I.Activation.ToString());
			WL(Indent + "\tTYPE " + I.Type.Id.ToString());
			WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
			// The first matching type check wins, so the zone line and pre-alarm checks sit ahead
			// of the general AlarmPoint check. A nested point block is indented to the same depth
			// as the field lines. A null trigger matches none of these tests, and the type-id
			// branches also need a non-null trigger, so such a block holds only the fields above.
			if (I.Trigger is ZoneLineAlarmPoint)
				WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
			else if (I.Trigger is PreAlarmPoint)
				WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if (I.Trigger is AlarmPoint)
				WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if (I.Trigger is ExternalFault)
				WL(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id.ToString());
			else if (I.Trigger is TechnicalWarning)
				WL(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id.ToString());
			else if (I.Trigger is ExternalTimeChannel)
				WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
			else if (I.Trigger is TriggerActivateOutput)
			{
				TriggerActivateOutput TAO = I.Trigger as TriggerActivateOutput;
				// A missing selected output is written as 0. The readers treat 0 as no address and
				// leave OutputEBLAddress unset, so the null survives a round trip.
				if (TAO.SelectedOutput == null)
					WL(Indent + "\tACTIVATEDOUTPUT 0");
				else
					WL(Indent + "\tACTIVATEDOUTPUT " + TAO.SelectedOutput.EBLAddress);
			}
			else if (I.Type.Id == 33 && I.Trigger != null)
			{
				var FC = I.Trigger.Tag as FanControl;
				if (FC != null)
					WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId.ToString());				
			}
			else if (I.Type.Id == 34 && I.Trigger != null)
			{
				// Only the trigger's name is stored, and reading resolves it back through
				// FindFanPhaseFault.
				WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);				
			}
			WL(Indent + "END INPUT");
		}

		/// <summary>
		/// Same layout and trigger rules as WriteInput, plus SUP and SUPERVISIONMODE. The mode is
		/// written with enum ToString, and ReadSupervisedInput turns it back with Enum.Parse.
		/// </summary>
		private void WriteSupervisedInput(SupervisedInput I, string Indent)
		{
			WL(Indent + "START SUPINPUT");
			WL(Indent + "\tNAME " + I.Name);
			WL(Indent + "\tID " + I.Id.ToString());
			WL(Indent + "\tLOGIC " + I.Activation.ToString());
			WL(Indent + "\tTYPE " + I.Type.Id.ToString());
			WL(Indent + "\tSUP " + I.Supervised.ToString());
			WL(Indent + "\tSUPERVISIONMODE " + I.SupervisionMode.ToString());
			WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
			if (I.Trigger is ZoneLineAlarmPoint)
				WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
			else if (I.Trigger is PreAlarmPoint)
				WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if (I.Trigger is AlarmPoint)
				WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if (I.Trigger is ExternalFault)
				WL(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id.ToString());
			else if (I.Trigger is TechnicalWarning)
				WL(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id.ToString());
			else if (I.Trigger is ExternalTimeChannel)
				WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
			else if (I.Trigger is TriggerActivateOutput)
			{
				TriggerActivateOutput TAO = I.Trigger as TriggerActivateOutput;
				if (TAO.SelectedOutput == null)
					WL(Indent + "\tACTIVATEDOUTPUT 0");
				else
					WL(Indent + "\tACTIVATEDOUTPUT " + TAO.SelectedOutput.EBLAddress);
			}
			else if (I.Type.Id == 33 && I.Trigger != null)
			{
				var FC = I.Trigger.Tag as FanControl;
				if (FC != null)
					WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId.ToString());
			}
			else if (I.Type.Id == 34 && I.Trigger != null)
			{
				WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
			}
			WL(Indent + "END SUPINPUT");
		}

		/// <summary>
		/// Same layout and trigger rules as WriteInput, plus LATCHED and AUTOMATICLED, both bool
		/// values that ReadKeyInput parses back.
		/// </summary>
		private void WriteKeyInput(KeyInput I, string Indent)
		{
			WL(Indent + "START KEYINPUT");
			WL(Indent + "\tNAME " + I.Name);
			WL(Indent + "\tID " + I.Id.ToString());
			WL(Indent + "\tLOGIC " + I.Activation.ToString());
			WL(Indent + "\tTYPE " + I.Type.Id.ToString());
			WL(Indent + "\tLATCHED " + I.Lathced.ToString());
			WL(Indent + "\tAUTOMATICLED " + I.AutomaticLED.ToString());
			WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
			if (I.Trigger is ZoneLineAlarmPoint)
				WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
			else if (I.Trigger is PreAlarmPoint)
				WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if (I.Trigger is AlarmPoint)
				WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
			else if (I.Trigger is ExternalFault)
				WL(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id.ToString());
			else if (I.Trigger is TechnicalWarning)
				WL(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id.ToString());
			else if (I.Trigger is ExternalTimeChannel)
				WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
			else if (I.Trigger is TriggerActivateOutput)
			{
				TriggerActivateOutput TAO = I.Trigger as TriggerActivateOutput;
				if (TAO.SelectedOutput == null)
					WL(Indent + "\tACTIVATEDOUTPUT 0");
				else
					WL(Indent + "\tACTIVATEDOUTPUT " + TAO.SelectedOutput.EBLAddress);
			}
			else if (I.Type.Id == 33 && I.Trigger != null)
			{
				var FC = I.Trigger.Tag as FanControl;
				if (FC != null)
					WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId.ToString());
			}
			else if (I.Type.Id == 34 && I.Trigger != null)
			{
				WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
			}
			WL(Indent + "END KEYINPUT");
		}

		/// <summary>
		/// SupervisedInput is tested first, then KeyInput, then the plain writer takes the rest.
		/// The block tag chosen here later decides which reader and which cast ReadInputs uses, so
		/// the array given to ReadInputs must hold the same subtypes in the same order.
		/// </summary>
		private void WriteInputs(Input[] Inputs, string Indent)
		{
			WL(Indent + "START INPUTS");
			foreach (Input I in Inputs)
			{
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
		/// These four overloads read from the shared SR field, so they only work once SR is
		/// positioned inside the matching section.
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

		/// <summary>
		/// Starts just after the caller has consumed the START INPUT line. NextLine yields a token
		/// array for each line, LA[0] selects the field and LA[1] carries its value. Keys not
		/// listed here are ignored. If several trigger lines appear, the last one read replaces
		/// I.Trigger.
		/// </summary>
		private void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
		{
			bool bValue = false;
			uint uiValue = 0;
			int iValue = 0;
			string sValue = string.Empty;

			string[] LA = NextLine(R);
			// Preset before the loop, so a block with no IX line ends with 1023 rather than
			// whatever the passed object held.
			I.InterlockingIndex = 1023;
			// The loop stops at an empty token array or at the line that CheckEnd accepts for the
			// INPUT tag.
			while (LA.Length > 0 && !CheckEnd(LA, "INPUT"))
			{
				if (LA[0] == "ID")
				{
					Assign(ref uiValue, LA);
					I.Id = uiValue;
				}
				else if (LA[0] == "NAME")
				{
					Assign(ref sValue, LA);
					I.Name = sValue;
				}
				else if (LA[0] == "LOGIC")
				{
					Assign(ref bValue, LA);
					I.Activation = bValue;
				}
				else if (LA[0] == "TYPE")
				{
					Assign(ref uiValue, LA);
					I.Type = Application.Instance.GetInputType(uiValue);
				}
				else if (LA[0] == "IX")
				{
					Assign(ref iValue, LA);
					I.InterlockingIndex = iValue;
				}
				else if (LA[0] == "EXTERNALTIMECHANNEL")
				{
					// If the name is not found, Trigger stays null and no Parent is set.
					I.Trigger = _Doc.FindTimeChannel(LA[1]);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
				else if (LA[0] == "EXTERNALFAULT")
				{
					// uint.Parse throws on a non-numeric or out-of-range value, and the exception
					// propagates out of this reader.
					I.Trigger = _Doc.FindExternalFault(uint.Parse(LA[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
				else if (LA[0] == "TECHNICALWARNING")
				{
					I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(LA[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
				else if (LA[0] == "ACTIVATEDOUTPUT")
				{
					// A fresh trigger is built with no owner. The literal 0 leaves
					// OutputEBLAddress unset, and any other value is kept as the address string.
					TriggerActivateOutput Trigger = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
					if (LA[1] != "0")
						Trigger.OutputEBLAddress = LA[1];
					Trigger.Parent = I;
					I.Trigger = Trigger;
				}
				else if (LA[0] == "FANCONTROL")
				{
					// The holder keeps only the fan control id in Id and is not resolved to a
					// FanControl here.
					EBLObject Obj = EBLObjectFactory.Instance.CreateFanControlHolder(null);
					Obj.Parent = I;
					Obj.Id = uint.Parse(LA[1]);
					I.Trigger = Obj;
				}
				else if (LA[0] == "FANPHASEFAULT")
				{
					// A FANPHASEFAULT line with no value looks up an empty string instead of
					// indexing past the token array.
					I.Trigger = _Doc.FindFanPhaseFault(LA.Length > 1 ? LA[1] : string.Empty);
					if (I.Trigger != null)
						I.Trigger.Parent = I;
				}
				else if (LA[0] == "START")
				{
					// The trigger is created and given its parent before the block reader fills it
					// through a one-element array. Other block names are ignored, which leaves
					// their lines to this loop.
					if (LA[1] == "ALARMPOINTS")
					{
						I.Trigger = new AlarmPoint() { Parent = I };
						ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (LA[1] == "PREALARMPOINTS")
					{
						I.Trigger = new PreAlarmPoint() { Parent = I };
						ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (LA[1] == "ZONELINEALARMPOINTS")
					{
						I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
						ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
					}
				}
				// Fetched after every branch, including nested blocks, so the next key seen here
				// is whatever follows the nested reader's last read.
				LA = NextLine(R);
			}
		}
		
		/// <summary>
		/// Mirrors ReadInput for the SUPINPUT tag and adds SUP and SUPERVISIONMODE. Enum.Parse
		/// throws ArgumentException for a mode value that names no member of eSupervisionMode.
		/// </summary>
		private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
		{
			bool bValue = false;
			uint uiValue = 0;
			int iValue = 0;
			string sValue = string.Empty;

			string[] LA = NextLine(R);
			// Same IX default as ReadInput, applied when the block has no IX line.
			I.InterlockingIndex = 1023;
			while (LA.Length > 0 && !CheckEnd(LA, "SUPINPUT"))
			{
				if (LA[0] == "ID")
				{
					Assign(ref uiValue, LA);
					I.Id = uiValue;
				}
				else if (LA[0] == "NAME")
				{
					Assign(ref sValue, LA);
					I.Name = sValue;
				}
				else if (LA[0] == "LOGIC")
				{
					Assign(ref bValue, LA);
					I.Activation = bValue;
				}
				else if (LA[0] == "TYPE")
				{
					Assign(ref uiValue, LA);
					I.Type = Application.Instance.GetInputType(uiValue);
				}
				else if (LA[0] == "SUP")
				{
					Assign(ref bValue, LA);
					I.Supervised = bValue;
				}
				else if (LA[0] == "SUPERVISIONMODE")
					I.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), LA[1]);
				else if (LA[0] == "IX")
				{
					Assign(ref iValue, LA);
					I.InterlockingIndex = iValue;
				}
				else if (LA[0] == "EXTERNALTIMECHANNEL")
					I.Trigger = _Doc.FindTimeChannel(LA[1]);
				else if (LA[0] == "EXTERNALFAULT")
                {
					I.Trigger = _Doc.FindExternalFault(uint.Parse(LA[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
				else if (LA[0] == "TECHNICALWARNING")
				{
					I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(LA[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
				else if (LA[0] == "ACTIVATEDOUTPUT")
				{
					TriggerActivateOutput Trigger = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
					if (LA[1] != "0")
						Trigger.OutputEBLAddress = LA[1];
					Trigger.Parent = I;
					I.Trigger = Trigger;
				}
				else if (LA[0] == "FANCONTROL")
				{
					EBLObject Obj = EBLObjectFactory.Instance.CreateFanControlHolder(null);
					Obj.Parent = I;
					Obj.Id = uint.Parse(LA[1]);
					I.Trigger = Obj;
				}
				else if (LA[0] == "FANPHASEFAULT")
				{
					I.Trigger = _Doc.FindFanPhaseFault(LA.Length > 1 ? LA[1] : string.Empty);
					if (I.Trigger != null)
						I.Trigger.Parent = I;
				}
				else if (LA[0] == "START")
				{
					if (LA[1] == "ALARMPOINTS")
					{
						I.Trigger = new AlarmPoint() { Parent = I };
						ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (LA[1] == "PREALARMPOINTS")
					{
						I.Trigger = new PreAlarmPoint() { Parent = I };
						ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (LA[1] == "ZONELINEALARMPOINTS")
					{
						I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
						ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
					}
				}
				LA = NextLine(R);
			}			
		}

		/// <summary>
		/// Mirrors ReadInput for the KEYINPUT tag, adding LATCHED and AUTOMATICLED, each parsed as
		/// a bool.
		/// </summary>
		private void ReadKeyInput(StreamReader R, KeyInput I, bool fAddAlarmPoints)
		{
			bool bValue = false;
			uint uiValue = 0;
			int iValue = 0;
			string sValue = string.Empty;

			string[] LA = NextLine(R);
			I.InterlockingIndex = 1023;
			while (LA.Length > 0 && !CheckEnd(LA, "KEYINPUT"))
			{
				if (LA[0] == "ID")
				{
					Assign(ref uiValue, LA);
					I.Id = uiValue;
				}
				else if (LA[0] == "NAME")
				{
					Assign(ref sValue, LA);
					I.Name = sValue;
				}
				else if (LA[0] == "LOGIC")
				{
					Assign(ref bValue, LA);
					I.Activation = bValue;
				}
				else if (LA[0] == "TYPE")
				{
					Assign(ref uiValue, LA);
					I.Type = Application.Instance.GetInputType(uiValue);
				}
				else if (LA[0] == "LATCHED")
				{
					Assign(ref bValue, LA);
					I.Lathced = bValue;
				}
				else if (LA[0] == "AUTOMATICLED")
				{
					Assign(ref bValue, LA);
					I.AutomaticLED = bValue;
				}
				else if (LA[0] == "IX")
				{
					Assign(ref iValue, LA);
					I.InterlockingIndex = iValue;
				}
				else if (LA[0] == "EXTERNALTIMECHANNEL")
					I.Trigger = _Doc.FindTimeChannel(LA[1]);
				else if (LA[0] == "EXTERNALFAULT")
				{
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(LA[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
				else if (LA[0] == "TECHNICALWARNING")
				{
					I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(LA[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
				else if (LA[0] == "ACTIVATEDOUTPUT")
				{
					TriggerActivateOutput Trigger = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
					if (LA[1] != "0")
						Trigger.OutputEBLAddress = LA[1];
					Trigger.Parent = I;
					I.Trigger = Trigger;
				}
				else if (LA[0] == "FANCONTROL")
				{
					EBLObject Obj = EBLObjectFactory.Instance.CreateFanControlHolder(null);
					Obj.Parent = I;
					Obj.Id = uint.Parse(LA[1]);
					I.Trigger = Obj;
				}
				else if (LA[0] == "FANPHASEFAULT")
				{
					I.Trigger = _Doc.FindFanPhaseFault(LA.Length > 1 ? LA[1] : string.Empty);
					if (I.Trigger != null)
						I.Trigger.Parent = I;
				}
				else if (LA[0] == "START")
				{
					if (LA[1] == "ALARMPOINTS")
					{
						I.Trigger = new AlarmPoint() { Parent = I };
						ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (LA[1] == "PREALARMPOINTS")
					{
						I.Trigger = new PreAlarmPoint() { Parent = I };
						ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (LA[1] == "ZONELINEALARMPOINTS")
					{
						I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
						ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
					}
				}
				LA = NextLine(R);
			}			
		}

		/// <summary>
		/// Fills the existing array in order. The index i advances only on a line whose second
		/// token names an input tag, so the k-th such block fills Inputs[k].
		/// </summary>
		private void ReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
		{
			string[] LA = NextLine(R);
			int i = 0;
			// A line needs at least two tokens because LA[1] is read. A shorter line ends the
			// section just as the closing INPUTS tag does.
			while (LA.Length > 1 && !CheckEnd(LA, "INPUTS"))
			{
				// Only LA[1] is tested. A cast throws InvalidCastException when the element does
				// not match the tag, and more blocks than elements throws
				// IndexOutOfRangeException. For example, tags INPUT then SUPINPUT accept any Input
				// at Inputs[0] but need a SupervisedInput at Inputs[1].
				if (LA[1] == "INPUT")
					ReadInput(R, Inputs[i++], fAddAlarmPoints);
				else if (LA[1] == "SUPINPUT")
					ReadSupervisedInput(R, (SupervisedInput)Inputs[i++], fAddAlarmPoints);
				else if (LA[1] == "KEYINPUT")
					ReadKeyInput(R, (KeyInput)Inputs[i++], fAddAlarmPoints);
				LA = NextLine(R);
			}
		}

		/// <summary>
		/// Forwards the string to the parser's ToShortCodes and returns its result unchanged.
		/// </summary>
		private string ToShortCodes(string ce)
		{
			return BRARINIA.ZENRELIA.Compiling.Parser.ToShortCodes(ce);
		}
	}
}
