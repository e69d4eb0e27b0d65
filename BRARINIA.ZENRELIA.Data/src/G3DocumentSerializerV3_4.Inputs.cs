/*
 * Writes and reads the input section of a line-based text document. Each input becomes a block
 * opened by START and closed by END, with one keyword-and-value line per property and at most one
 * trigger line or nested alarm-point block. WriteInputs walks an input array and picks the block
 * kind from each element's runtime type. ReadInputs walks the same block kinds and fills an array
 * whose elements already exist, moving to the next element only when a known block starts.
 * Triggers come back either by lookup in the shared _Doc or as new objects whose Parent is the
 * input.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using System;
using System.IO;
using System.Text;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV3_4 : IDocumentSerializer
	{
		/// <summary>
		/// Writes one plain input block, with each property line one tab deeper than its START and
		/// END lines. With Indent "\t" and Name "Door", the first lines are "\tSTART INPUT" and
		/// "\t\tNAME Door", and the block closes with "\tEND INPUT". I.Type must be set, because
		/// its Id is read on every call.
		/// </summary>
		void WriteInput(Input I, string Indent)
		{
			WL(Indent + "START INPUT");
			WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tLOGIC " + I.Activation.ToString());
            WL(Indent + "\tTYPE " + I.Type.Id.ToString());
            // IX is written for every input; the readers fall back to 1023 only when a block has
            // no IX line.
            WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
            // Only the first matching branch is written. PreAlarmPoint is tested before
            // AlarmPoint, so a PreAlarmPoint that is also an AlarmPoint is written as a pre-alarm
            // block, not a plain one. Nested blocks get one more tab than this block's property
            // lines.
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                WL(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
                {
                TriggerActivateOutput Trig = (TriggerActivateOutput)I.Trigger;
                if (Trig.SelectedOutput == null)
                {
                    // A trigger with no selected output is written as 0, which the readers take as
                    // no address.
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + Trig.SelectedOutput.EBLAddress);
                }
            }
            else if(I.Type.Id == (uint)eUnitTypes.Fan && I.Trigger != null)
            {
                FanControl FC = I.Trigger.Tag as FanControl;
                if (FC != null)
                {
                    WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId.ToString());
                }
            }
            else if (I.Type.Id == (uint)eUnitTypes.FanPhase && I.Trigger != null)
            {
                // The fan phase fault is identified by the trigger's name, and the readers look it
                // up by that same name in _Doc.
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
            }

			WL(Indent + "END INPUT");
		}

		/// <summary>
		/// Uses the same layout as WriteInput plus SUP and SUPERVISIONMODE, and its trigger
		/// branches match WriteInput one for one. The readers dispatch on the keyword, so the order
		/// of the property lines does not matter to them.
		/// </summary>
		void WriteSupervisedInput(SupervisedInput I, string Indent)
		{
			WL(Indent + "START SUPINPUT");
			WL(Indent + "\tNAME " + I.Name);
			WL(Indent + "\tID " + I.Id.ToString());
			WL(Indent + "\tLOGIC " + I.Activation.ToString());
			WL(Indent + "\tTYPE " + I.Type.Id.ToString());
			WL(Indent + "\tSUP " + I.Supervised.ToString());
			// SupervisionMode is written by its enum name, which Enum.Parse in ReadSupervisedInput
			// turns back into the value.
			WL(Indent + "\tSUPERVISIONMODE " + I.SupervisionMode.ToString());
			WL(Indent + "\tIX " + I.InterlockingIndex.ToString());

            if (I.Trigger is ZoneLineAlarmPoint)
            {
                WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                WL(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput Trig = (TriggerActivateOutput)I.Trigger;
                if (Trig.SelectedOutput == null)
                {
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + Trig.SelectedOutput.EBLAddress);
                }
            }
            else if (I.Type.Id == (uint)eUnitTypes.Fan && I.Trigger != null)
            {
                FanControl FC = I.Trigger.Tag as FanControl;
                if (FC != null)
                {
                    WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId.ToString());
                }
            }
            else if (I.Type.Id == (uint)eUnitTypes.FanPhase && I.Trigger != null)
            {
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
            }
            WL(Indent + "END SUPINPUT");
		}


        /// <summary>
        /// Adds LATCHED and AUTOMATICLED to the plain layout. The block ends with END KEYINPUT, the
        /// tag that ReadKeyInput's loop waits for.
        /// </summary>
        void WriteKeyInput(KeyInput I, string Indent)
        {
            WL(Indent + "START KEYINPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tLOGIC " + I.Activation.ToString());
            WL(Indent + "\tTYPE " + I.Type.Id.ToString());
            // The keyword is LATCHED while the property is Lathced; ReadKeyInput maps the same
            // pair back.
            WL(Indent + "\tLATCHED " + I.Lathced.ToString());
            WL(Indent + "\tAUTOMATICLED " + I.AutomaticLED.ToString());
            WL(Indent + "\tIX " + I.InterlockingIndex.ToString());

            if (I.Trigger is ZoneLineAlarmPoint)
            {
                WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                WL(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput Trig = (TriggerActivateOutput)I.Trigger;
                if (Trig.SelectedOutput == null)
                {
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + Trig.SelectedOutput.EBLAddress);
                }
            }
            else if (I.Type.Id == (uint)eUnitTypes.Fan && I.Trigger != null)
            {
                FanControl FC = I.Trigger.Tag as FanControl;
                if (FC != null)
                {
                    WL(Indent + "\tFANCONTROL " + FC.SystemGlobalFanControlId.ToString());
                }
            }
            else if (I.Type.Id == (uint)eUnitTypes.FanPhase && I.Trigger != null)
            {
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
            }
            WL(Indent + "END KEYINPUT");
        }

		/// <summary>
		/// Wraps all inputs in one INPUTS block, indenting each input one tab deeper.
		/// SupervisedInput is tested before KeyInput, so an object matching both is written with
		/// the supervised layout, and anything else is written as a plain input. ReadInputs fills
		/// its array by position, so it relies on the blocks appearing in this same order.
		/// </summary>
		void WriteInputs (Input[] Inputs, string Indent)
		{
			WL (Indent + "START INPUTS");
			foreach (Input I in Inputs)
			{
				if (I is SupervisedInput)
					WriteSupervisedInput ((SupervisedInput)I, Indent + "\t");
                else if (I is KeyInput)
                    WriteKeyInput((KeyInput)I, Indent + "\t");
                else
                    WriteInput (I, Indent + "\t");
			}
			WL (Indent + "END INPUTS");
		}

		/// <summary>
		/// These overloads read from the SR field and forward to the StreamReader versions below.
		/// </summary>
		void ReadInput (Input I, bool fAddAlarmPoints)
		{
			ReadInput (SR, I, fAddAlarmPoints);
		}
		void ReadSupervisedInput (SupervisedInput I, bool fAddAlarmPoints)
		{
			ReadSupervisedInput (SR, I, fAddAlarmPoints);
		}
        void ReadKeyInput(KeyInput I, bool fAddAlarmPoints)
        {
            ReadKeyInput(SR, I, fAddAlarmPoints);
        }

		void ReadInputs (Input[] Inputs, bool fAddAlarmPoints)
		{
			ReadInputs (SR, Inputs, fAddAlarmPoints);
		}

		/// <summary>
		/// Fills an existing Input from the lines that follow START INPUT, stopping at the matching
		/// end tag or an empty token array. Each line is dispatched on its first token, and unknown
		/// keywords are skipped. A later trigger line replaces an earlier one. fAddAlarmPoints is
		/// passed through the call chain unchanged.
		/// </summary>
		void ReadInput (StreamReader R, Input I, bool fAddAlarmPoints)
		{
			bool b = false;
			uint ui = 0;
			int i = 0;
			string s = string.Empty;
			string[] Line = NextLine (R);

			// This default stays when the block has no IX line, so every such input ends with an
			// InterlockingIndex of 1023.
			I.InterlockingIndex = 1023;

			while (Line.Length != 0 && !CheckEnd (Line, "INPUT"))
			{
				if (Line[0] == "ID")
				{
					Assign (ref ui, Line);
					I.Id = ui;
				}
				else if (Line[0] == "NAME")
				{
					Assign (ref s, Line);
					I.Name = s;
				}
				else if (Line[0] == "LOGIC")
				{
					Assign (ref b, Line);
					I.Activation = b;
				}
				else if (Line[0] == "TYPE")
				{
					Assign (ref ui, Line);
					// The TYPE number is resolved through Application.Instance.GetInputType rather
					// than stored directly.
					I.Type = Application.Instance.GetInputType (ui);
				}
				else if(Line[0] == "IX")
                {
                    Assign(ref i, Line);
                    I.InterlockingIndex = i;
                }
                else if(Line[0] == "EXTERNALTIMECHANNEL")
                {
                    // Lookups in _Doc may return null. Parent is set only on a trigger that was
                    // found, but a null result still overwrites any earlier trigger.
                    I.Trigger = _Doc.FindTimeChannel(Line[1]);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (Line[0] == "EXTERNALFAULT")
                {
                    // uint.Parse throws FormatException or OverflowException for a token that is
                    // not an unsigned 32-bit number. A line with no second token throws
                    // IndexOutOfRangeException.
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(Line[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (Line[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(Line[1]));

                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (Line[0] == "ACTIVATEDOUTPUT")
                {
                    // A new trigger is created for every ACTIVATEDOUTPUT line. A value of "0"
                    // leaves OutputEBLAddress unset, matching the writer's 0 for no selected
                    // output; any other token is kept as address text and is not resolved to an
                    // output here.
                    TriggerActivateOutput Trig = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);

                    if (Line[1] != "0")
                    {
                        Trig.OutputEBLAddress = Line[1];
                    }

                    Trig.Parent = I;
                    I.Trigger = Trig;
                }
                else if(Line[0] == "FANCONTROL")
                {
                    // The writer stores FanControl.SystemGlobalFanControlId. Here that number
                    // becomes the Id of a new holder from the factory, not a reference to an
                    // existing FanControl.
                    EBLObject FC = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    FC.Parent = I;
                    FC.Id = uint.Parse(Line[1]);
                    I.Trigger = FC;
                }
                else if (Line[0] == "FANPHASEFAULT")
                {
                    // Unlike the other lookups, this one tolerates a missing name token and passes
                    // an empty string instead.
                    I.Trigger = _Doc.FindFanPhaseFault(Line.Length > 1 ? Line[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (Line[0] == "START")
				{
					// For a nested alarm-point block, the trigger is created with Parent already
					// set, then filled by the matching reader through a one-element array. START
					// tags with any other second token are ignored.
					if (Line[1] == "APS")
					{
						I.Trigger = new AlarmPoint () { Parent = I };
						ReadAlarmPoints (new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (Line[1] == "PREAPS")
					{
						I.Trigger = new PreAlarmPoint () { Parent = I };
						ReadPreAlarmPoints (new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (Line[1] == "ZAPS")
					{
						I.Trigger = new ZoneLineAlarmPoint () { Parent = I };
						ReadZoneLineAlarmPoints (new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
					}
				}
					
				// Each pass of the loop reads exactly one new line, including after a nested block
				// has been read.
				Line = NextLine (R);
			}
		}

		/// <summary>
		/// Works the same as ReadInput plus SUP and SUPERVISIONMODE, and its loop ends on the
		/// SUPINPUT end tag. IX still defaults to 1023 when absent.
		/// </summary>
		void ReadSupervisedInput (StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
		{
			bool b = false;
			uint ui = 0;
			int i = 0;
			string s = string.Empty;
			string[] Line = NextLine (R);

			I.InterlockingIndex = 1023;

			while (Line.Length != 0 && !CheckEnd (Line, "SUPINPUT"))
			{
				if (Line[0] == "ID")
				{
					Assign (ref ui, Line);
					I.Id = ui;
				}
				else if (Line[0] == "NAME")
				{
					Assign (ref s, Line);
					I.Name = s;
				}
				else if (Line[0] == "LOGIC")
				{
					Assign (ref b, Line);
					I.Activation = b;
				}
				else if (Line[0] == "TYPE")
				{
					Assign (ref ui, Line);
					I.Type = Application.Instance.GetInputType (ui);
				}
				else if (Line[0] == "SUP")
				{
					Assign (ref b, Line);
					I.Supervised = b;
				}
				else if (Line[0] == "SUPERVISIONMODE")
				{
                    // Enum.Parse is case-sensitive here and also accepts a numeric string. It
                    // throws ArgumentException for a name that is not an eSupervisionMode member,
                    // and a line with no value token throws IndexOutOfRangeException.
                    I.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), Line[1]);
				}
				else if(Line[0] == "IX")
                {
                    Assign(ref i, Line);
                    I.InterlockingIndex = i;
                }else if(Line[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(Line[1]);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (Line[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(Line[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (Line[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(Line[1]));

                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (Line[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput Trig = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);

                    if (Line[1] != "0")
                    {
                        Trig.OutputEBLAddress = Line[1];
                    }

                    Trig.Parent = I;
                    I.Trigger = Trig;
                }
                else if (Line[0] == "FANCONTROL")
                {
                    EBLObject FC = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    FC.Parent = I;
                    FC.Id = uint.Parse(Line[1]);
                    I.Trigger = FC;
                }
                else if (Line[0] == "FANPHASEFAULT")
                {
                    I.Trigger = _Doc.FindFanPhaseFault(Line.Length > 1 ? Line[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (Line [0] == "START")
				{
					if (Line[1] == "APS")
					{
						I.Trigger = new AlarmPoint () { Parent = I };
						ReadAlarmPoints (new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (Line[1] == "PREAPS")
					{
						I.Trigger = new PreAlarmPoint () { Parent = I };
						ReadPreAlarmPoints (new AlarmPoint[] { I.Trigger as AlarmPoint });
					}
					else if (Line[1] == "ZAPS")
					{
						I.Trigger = new ZoneLineAlarmPoint () { Parent = I };
						ReadZoneLineAlarmPoints (new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
					}
				}

				Line = NextLine (R);
			}
		}

        /// <summary>
        /// Works the same as ReadInput plus LATCHED and AUTOMATICLED, which both go through the
        /// bool overload of Assign. Its loop ends on the KEYINPUT end tag.
        /// </summary>
        void ReadKeyInput(StreamReader R, KeyInput I, bool fAddAlarmPoints)
        {
            bool b = false;
            uint ui = 0;
            int i = 0;
            string s = string.Empty;
            string[] Line = NextLine(R);

            I.InterlockingIndex = 1023;

            while (Line.Length != 0 && !CheckEnd(Line, "KEYINPUT"))
            {
                if (Line[0] == "ID")
                {
                    Assign(ref ui, Line);
                    I.Id = ui;
                }
                else if (Line[0] == "NAME")
                {
                    Assign(ref s, Line);
                    I.Name = s;
                }
                else if (Line[0] == "LOGIC")
                {
                    Assign(ref b, Line);
                    I.Activation = b;
                }
                else if (Line[0] == "TYPE")
                {
                    Assign(ref ui, Line);
                    I.Type = Application.Instance.GetInputType(ui);
                }
                else if (Line[0] == "LATCHED")
                {
                    Assign(ref b, Line);
                    I.Lathced = b;
                }
                else if (Line[0] == "AUTOMATICLED")
                {
                    Assign(ref b, Line);
                    I.AutomaticLED = b;
                }
                else if (Line[0] == "IX")
                {
                    Assign(ref i, Line);
                    I.InterlockingIndex = i;
                }
                else if (Line[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(Line[1]);
                }
                else if (Line[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(Line[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (Line[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(Line[1]));

                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (Line[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput Trig = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);

                    if (Line[1] != "0")
                    {
                        Trig.OutputEBLAddress = Line[1];
                    }

                    Trig.Parent = I;
                    I.Trigger = Trig;
                }
                else if (Line[0] == "FANCONTROL")
                {
                    EBLObject FC = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    FC.Parent = I;
                    FC.Id = uint.Parse(Line[1]);
                    I.Trigger = FC;
                }
                else if (Line[0] == "FANPHASEFAULT")
                {
                    // An empty string is passed to the lookup when the FANPHASEFAULT line has no
                    // name token.
                    I.Trigger = _Doc.FindFanPhaseFault(Line.Length > 1 ? Line[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (Line[0] == "START")
                {
                    if (Line[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (Line[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (Line[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }

                Line = NextLine(R);
            }
        }

        /// <summary>
        /// Reads input blocks in order into an array whose elements already exist. The second token
        /// of each line picks the reader, and i advances only on INPUT, SUPINPUT or KEYINPUT, so no
        /// other line uses up an element. Each position must hold an object of the matching runtime
        /// type: a SUPINPUT or KEYINPUT block at a position holding another type throws
        /// InvalidCastException, and more blocks than elements throws IndexOutOfRangeException.
        /// </summary>
        void ReadInputs (StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
		{
			string[] Line = NextLine (R);
			int i = 0;

			// A line with fewer than two tokens ends the loop, as does the INPUTS end tag.
			while (Line.Length > 1 && !CheckEnd (Line, "INPUTS"))
			{
				// A plain INPUT block is read into whatever object sits at position i, without a
				// cast, so any Input subtype there is accepted.
				if (Line[1] == "INPUT")
					ReadInput (R, Inputs[i++], fAddAlarmPoints);
				else if (Line[1] == "SUPINPUT")
					ReadSupervisedInput (R, (SupervisedInput)Inputs[i++], fAddAlarmPoints);
                else if (Line[1] == "KEYINPUT")
                    ReadKeyInput(R, (KeyInput)Inputs[i++], fAddAlarmPoints);

				Line = NextLine (R);
            }
		}

		/// <summary>
		/// Converts the text with Parser.ToShortCodes, then Base64-encodes its UTF-16 little-endian
		/// bytes, two bytes per char, so n chars give 4 × ceil(2n / 3) output characters. If
		/// ToShortCodes returned "A", the bytes 0x41 0x00 would encode as "QQA=".
		/// </summary>
		string ToBase64 (string ce)
		{
			string ss = Parser.ToShortCodes (ce);
			return Convert.ToBase64String (Encoding.Unicode.GetBytes (ss));
		}
	}
}
