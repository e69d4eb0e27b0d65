/*
 * Writes input configurations to a tab-indented text format and reads them back. The format has
 * three block kinds: plain inputs, supervised inputs and key inputs. Each block runs from a START
 * line to an END line and holds one keyword line per field, plus at most one trigger. The trigger
 * is either a keyword line or a nested alarm-point block, chosen by the trigger's runtime class.
 * The readers fetch tokenized lines with NextLine and dispatch on the first token until CheckEnd
 * matches the block's end. They rebuild triggers through lookups in _Doc or objects from
 * EBLObjectFactory. ReadInputs fills a caller-supplied array by position, so block order and kinds
 * must match what WriteInputs produced.
 */
using System;
using System.Text;
using System.IO;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;

using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;

using BRARINIA.ZENRELIA.Tasks;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_7 : IDocumentSerializer
    {
        #region Methods (13) 

        // Private Methods (13) 

        private void WriteInput(Input I, string Indent)
        {
            // Writes one input as a block that opens here and closes at the END INPUT line. With
            // Indent "\t" the opener is "\tSTART INPUT" and each field gets one more tab, as in
            // "\t\tNAME ...". Nested alarm-point writers receive "\t" + Indent so their blocks
            // line up with the fields.
            WL(Indent + "START INPUT");

            // The reader matches each line by its first token, so field order is not fixed. A
            // block without an IX line keeps the reader's preset of 1023.
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tLOGIC " + I.Activation.ToString());
            // Only the type's Id is written; ReadInput turns it back into a type object through
            // Application.Instance.GetInputType.
            WL(Indent + "\tTYPE " + I.Type.Id.ToString());
            WL(Indent + "\tIX " + I.InterlockingIndex.ToString());

            // At most one trigger is written. The tests run in order and the first match wins, so
            // a trigger that is both a PreAlarmPoint and an AlarmPoint goes to
            // WritePreAlarmPoints. A null trigger fails every test, including the type 33 and 34
            // branches, so only the fields and the end line are written.
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                // The alarm-point writers take arrays, so the single trigger is wrapped in a
                // one-element array; ReadInput wraps the new object the same way when it reads the
                // nested block back.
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
                // Faults and technical warnings are written by numeric Id and found by that Id on
                // read. Time channels and fan phase faults are written by Name and found by name.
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
                TriggerActivateOutput triggerActivateOutput = (TriggerActivateOutput)I.Trigger;
                // A null SelectedOutput is written as the value 0. ReadInput treats 0 as no
                // address and leaves OutputEBLAddress unset.
                if (triggerActivateOutput.SelectedOutput == null)
                {
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + triggerActivateOutput.SelectedOutput.EBLAddress);
                }
            }
            else if (I.Type.Id == 33 && I.Trigger != null)
            {
                // This branch is chosen by the input's type Id rather than the trigger's class,
                // and only after every class test above has failed. If the trigger's Tag is not a
                // FanControl, nothing is written, so the reader sees no trigger line.
                if (I.Trigger.Tag is FanControl theFanControl)
                {
                    WL(Indent + "\tFANCONTROL " + theFanControl.SystemGlobalFanControlId.ToString());
                }
            }
            else if (I.Type.Id == 34 && I.Trigger != null)
            {
                // The phase fault goes out by Name, which ReadInput passes to
                // _Doc.FindFanPhaseFault.
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
            }
            WL(Indent + "END INPUT");
        }

        /// <summary>
        /// Uses the same layout as WriteInput, but the block is named SUPINPUT and has two more
        /// fields, SUP and SUPERVISIONMODE. The trigger chain is a copy of WriteInput's, so any
        /// change to trigger output has to be repeated in all three writers and matched in the
        /// three readers.
        /// </summary>
        private void WriteSupervisedInput(SupervisedInput I, string Indent)
        {
            WL(Indent + "START SUPINPUT");

            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tLOGIC " + I.Activation.ToString());
            WL(Indent + "\tTYPE " + I.Type.Id.ToString());
            WL(Indent + "\tSUP " + I.Supervised.ToString());
            // The enum goes out through ToString, and ReadSupervisedInput restores it with
            // Enum.Parse. Files holding a member name that no longer exists fail to load with an
            // ArgumentException.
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
                TriggerActivateOutput triggerActivateOutput = (TriggerActivateOutput)I.Trigger;
                if (triggerActivateOutput.SelectedOutput == null)
                {
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + triggerActivateOutput.SelectedOutput.EBLAddress);
                }
            }
            else if (I.Type.Id == 33 && I.Trigger != null)
            {
                if (I.Trigger.Tag is FanControl theFanControl)
                {
                    WL(Indent + "\tFANCONTROL " + theFanControl.SystemGlobalFanControlId.ToString());
                }
            }
            else if (I.Type.Id == 34 && I.Trigger != null)
            {
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
            }
            WL(Indent + "END SUPINPUT");
        }

        /// <summary>
        /// Writes a key input as a KEYINPUT block with two extra flags: LATCHED, taken from the
        /// Lathced property, and AUTOMATICLED. The trigger chain matches WriteInput.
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
                TriggerActivateOutput triggerActivateOutput = (TriggerActivateOutput)I.Trigger;
                if (triggerActivateOutput.SelectedOutput == null)
                {
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + triggerActivateOutput.SelectedOutput.EBLAddress);
                }
            }
            else if (I.Type.Id == 33 && I.Trigger != null)
            {
                if (I.Trigger.Tag is FanControl theFanControl)
                {
                    WL(Indent + "\tFANCONTROL " + theFanControl.SystemGlobalFanControlId.ToString());
                }
            }
            else if (I.Type.Id == 34 && I.Trigger != null)
            {
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
            }
            WL(Indent + "END KEYINPUT");
        }

        /// <summary>
        /// Picks the writer by runtime type, testing SupervisedInput, then KeyInput, then falling
        /// back to WriteInput. With Indent "" the output is "START INPUTS", each child opener at
        /// one tab and its fields at two tabs, then "END INPUTS".
        /// </summary>
        private void WriteInputs(Input[] Inputs, string Indent)
        {
            WL(Indent + "START INPUTS");

            foreach (Input theInput in Inputs)
            {
                if (theInput is SupervisedInput)
                {
                    WriteSupervisedInput((SupervisedInput)theInput, Indent + "\t");
                }
                else if (theInput is KeyInput)
                {
                    WriteKeyInput((KeyInput)theInput, Indent + "\t");
                }
                else
                {
                    WriteInput(theInput, Indent + "\t");
                }
            }

            WL(Indent + "END INPUTS");
        }

        /// <summary>
        /// These parameterless overloads pass SR as the reader to the StreamReader overloads below
        /// and forward fAddAlarmPoints unchanged.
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
        /// Fills an existing Input from the lines that follow its START INPUT line, which the
        /// caller has already taken. Keys it does not know are skipped. The loop stops at a line
        /// with no tokens or when CheckEnd matches INPUT, and that end line is not read past.
        /// </summary>
        private void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
        {
            // These locals are shared by all keys: each Assign call gets one of them by ref
            // together with the line's tokens, and the local is then copied into the property.
            bool b = false;
            uint u = 0;
            int i = 0;
            string s = string.Empty;

            string[] tokens = NextLine(R);
            // The preset comes before the loop, so an input whose block has no IX line keeps 1023
            // and an IX line overwrites it.
            I.InterlockingIndex = 1023;

            while (tokens.Length != 0 && !CheckEnd(tokens, "INPUT"))
            {
                if (tokens[0] == "ID")
                {
                    Assign(ref u, tokens);
                    I.Id = u;
                }
                else if (tokens[0] == "NAME")
                {
                    Assign(ref s, tokens);
                    I.Name = s;
                }
                else if (tokens[0] == "LOGIC")
                {
                    Assign(ref b, tokens);
                    I.Activation = b;
                }
                else if (tokens[0] == "TYPE")
                {
                    Assign(ref u, tokens);
                    // TYPE carries only the id; GetInputType maps it back to the object that the
                    // writer took I.Type.Id from.
                    I.Type = Application.Instance.GetInputType(u);
                }
                else if (tokens[0] == "IX")
                {
                    Assign(ref i, tokens);
                    I.InterlockingIndex = i;
                }
                else if (tokens[0] == "EXTERNALTIMECHANNEL")
                {
                    // The channel is looked up by name in _Doc, so it must already be there when
                    // this line is read. Each trigger key replaces I.Trigger, so if a block holds
                    // several trigger lines the last one wins.
                    I.Trigger = _Doc.FindTimeChannel(tokens[1]);

                    // Parent links the found object to this input. A failed lookup leaves Trigger
                    // null, and the input ends with no trigger.
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (tokens[0] == "EXTERNALFAULT")
                {
                    // UInt32.Parse throws FormatException or OverflowException for a value that is
                    // not a number in range, and a line without a value throws
                    // IndexOutOfRangeException at tokens[1]; either way the whole read is
                    // abandoned.
                    I.Trigger = _Doc.FindExternalFault(UInt32.Parse(tokens[1]));

                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (tokens[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(UInt32.Parse(tokens[1]));

                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (tokens[0] == "ACTIVATEDOUTPUT")
                {
                    // The factory gets null, and the trigger keeps only the output's address text
                    // rather than an output object. The value 0 is the writer's mark for no
                    // selected output, so OutputEBLAddress then stays unset.
                    TriggerActivateOutput theTAO = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (tokens[1] != "0")
                    {
                        theTAO.OutputEBLAddress = tokens[1];
                    }
                    theTAO.Parent = I;
                    I.Trigger = theTAO;
                }
                else if (tokens[0] == "FANCONTROL")
                {
                    // Nothing is looked up in _Doc here. A new holder from the factory gets the
                    // written SystemGlobalFanControlId as its Id and becomes the trigger, whatever
                    // the TYPE line said.
                    EBLObject theFanControlHolder = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    theFanControlHolder.Parent = I;
                    theFanControlHolder.Id = UInt32.Parse(tokens[1]);
                    I.Trigger = theFanControlHolder;
                }
                else if (tokens[0] == "FANPHASEFAULT")
                {
                    // When no fan phase fault has this name, Trigger is left null and no parent
                    // is set.
                    I.Trigger = _Doc.FindFanPhaseFault(tokens.Length > 1 ? tokens[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (tokens[0] == "START")
                {
                    // A nested block begins here. The new point is attached as Trigger with Parent
                    // set before its reader runs, and it is passed in a one-element array so that
                    // the reader fills this same object. Any other START kind is ignored: only its
                    // opening line is skipped, and the lines after it are read as keys of this
                    // input.
                    if (tokens[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint
                        {
                            Parent = I
                        };
                        
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (tokens[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint
                        {
                            Parent = I
                        };
                        // The PreAlarmPoint travels in an AlarmPoint array, mirroring the writer's
                        // call to WritePreAlarmPoints.
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (tokens[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint
                        {
                            Parent = I
                        };
                        
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                // R is advanced only here and once before the loop.
                tokens = NextLine(R);
            }
        }

        /// <summary>
        /// Runs the same loop as ReadInput but stops at the SUPINPUT end and also reads SUP and
        /// SUPERVISIONMODE.
        /// </summary>
        private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
        {
            bool b = false;
            uint u = 0;
            int i = 0;
            string s = string.Empty;

            string[] tokens = NextLine(R);

            I.InterlockingIndex = 1023;

            while (tokens.Length != 0 && !CheckEnd(tokens, "SUPINPUT"))
            {
                if (tokens[0] == "ID")
                {
                    Assign(ref u, tokens);
                    I.Id = u;
                }
                else if (tokens[0] == "NAME")
                {
                    Assign(ref s, tokens);
                    I.Name = s;
                }
                else if (tokens[0] == "LOGIC")
                {
                    Assign(ref b, tokens);
                    I.Activation = b;
                }
                else if (tokens[0] == "TYPE")
                {
                    Assign(ref u, tokens);
                    I.Type = Application.Instance.GetInputType(u);
                }
                else if (tokens[0] == "SUP")
                {
                    Assign(ref b, tokens);
                    I.Supervised = b;
                }
                else if (tokens[0] == "SUPERVISIONMODE")
                {
                    // Enum.Parse is case-sensitive here and accepts either a member name or a
                    // numeric string, which covers both forms that the writer's ToString can
                    // produce. An unknown name throws ArgumentException.
                    I.SupervisionMode = (BRARINIA.ZENRELIA.Types.eSupervisionMode)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eSupervisionMode), tokens[1]);
                }
                else if (tokens[0] == "IX")
                {
                    Assign(ref i, tokens);
                    I.InterlockingIndex = i;
                }
                else if (tokens[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(tokens[1]);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (tokens[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(UInt32.Parse(tokens[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (tokens[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(UInt32.Parse(tokens[1]));

                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (tokens[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput theTAO = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (tokens[1] != "0")
                    {
                        theTAO.OutputEBLAddress = tokens[1];
                    }
                    theTAO.Parent = I;
                    I.Trigger = theTAO;
                }
                else if (tokens[0] == "FANCONTROL")
                {
                    EBLObject theFanControlHolder = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    theFanControlHolder.Parent = I;
                    theFanControlHolder.Id = UInt32.Parse(tokens[1]);
                    I.Trigger = theFanControlHolder;
                }
                else if (tokens[0] == "FANPHASEFAULT")
                {
                    I.Trigger = _Doc.FindFanPhaseFault(tokens.Length > 1 ? tokens[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (tokens[0] == "START")
                {
                    if (tokens[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint
                        {
                            Parent = I
                        };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (tokens[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint
                        {
                            Parent = I
                        };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (tokens[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint
                        {
                            Parent = I
                        };
                        
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                tokens = NextLine(R);
            }
        }

        /// <summary>
        /// Key-input reader: the same loop as ReadInput, ending at KEYINPUT, plus LATCHED into
        /// Lathced and AUTOMATICLED.
        /// </summary>
        private void ReadKeyInput(StreamReader R, KeyInput I, bool fAddAlarmPoints)
        {
            bool b = false;
            uint u = 0;
            int i = 0;
            string s = string.Empty;

            string[] tokens = NextLine(R);
            I.InterlockingIndex = 1023;

            while (tokens.Length != 0 && !CheckEnd(tokens, "KEYINPUT"))
            {
                if (tokens[0] == "ID")
                {
                    Assign(ref u, tokens);
                    I.Id = u;
                }
                else if (tokens[0] == "NAME")
                {
                    Assign(ref s, tokens);
                    I.Name = s;
                }
                else if (tokens[0] == "LOGIC")
                {
                    Assign(ref b, tokens);
                    I.Activation = b;
                }
                else if (tokens[0] == "TYPE")
                {
                    Assign(ref u, tokens);
                    I.Type = Application.Instance.GetInputType(u);
                }
                else if (tokens[0] == "LATCHED")
                {
                    Assign(ref b, tokens);
                    I.Lathced = b;
                }
                else if (tokens[0] == "AUTOMATICLED")
                {
                    Assign(ref b, tokens);
                    I.AutomaticLED = b;
                }
                else if (tokens[0] == "IX")
                {
                    Assign(ref i, tokens);
                    I.InterlockingIndex = i;
                }
                else if (tokens[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(tokens[1]);
                }
                else if (tokens[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(UInt32.Parse(tokens[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (tokens[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(UInt32.Parse(tokens[1]));

                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (tokens[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput theTAO = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (tokens[1] != "0")
                    {
                        theTAO.OutputEBLAddress = tokens[1];
                    }
                    theTAO.Parent = I;
                    I.Trigger = theTAO;
                }
                else if (tokens[0] == "FANCONTROL")
                {
                    EBLObject theFanControlHolder = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    theFanControlHolder.Parent = I;
                    theFanControlHolder.Id = UInt32.Parse(tokens[1]);
                    I.Trigger = theFanControlHolder;
                }
                else if (tokens[0] == "FANPHASEFAULT")
                {
                    // A FANPHASEFAULT line with no value passes an empty name instead of indexing
                    // past the end of tokens.
                    I.Trigger = _Doc.FindFanPhaseFault(tokens.Length > 1 ? tokens[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (tokens[0] == "START")
                {
                    if (tokens[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint
                        {
                            Parent = I
                        };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (tokens[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint
                        {
                            Parent = I
                        };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (tokens[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint
                        {
                            Parent = I
                        };
                        
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                tokens = NextLine(R);
            }
        }

        /// <summary>
        /// Reads the children of an INPUTS block into Inputs by position, so the k-th child block
        /// fills Inputs[k]. The array must already hold objects whose classes match the block
        /// kinds. Otherwise the SUPINPUT and KEYINPUT casts throw InvalidCastException, and a block
        /// beyond the array's length throws IndexOutOfRangeException.
        /// </summary>
        private void ReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
        {
            string[] tokens = NextLine(R);
            int i = 0;

            // Only the second token is tested, so a line such as START INPUT selects a reader and
            // lines with any other second token are skipped. A line with fewer than two tokens
            // ends the loop, as the end marker does.
            while (tokens.Length > 1 && !CheckEnd(tokens, "INPUTS"))
            {
                if (tokens[1] == "INPUT")
                {
                    // Example: for START INPUT … END INPUT, START SUPINPUT … END SUPINPUT, END
                    // INPUTS, ReadInput fills Inputs[0]. Inputs[1] is then cast to SupervisedInput
                    // and filled, and the loop ends with i at 2.
                    ReadInput(R, Inputs[i++], fAddAlarmPoints);
                }
                else if (tokens[1] == "SUPINPUT")
                {
                    ReadSupervisedInput(R, (SupervisedInput)Inputs[i++], fAddAlarmPoints);
                }
                else if (tokens[1] == "KEYINPUT")
                {
                    ReadKeyInput(R, (KeyInput)Inputs[i++], fAddAlarmPoints);
                }
                tokens = NextLine(R);
            }
        }

        /// <summary>
        /// Converts ce to short codes with Parser.ToShortCodes, then Base64-encodes the UTF-16
        /// little-endian bytes produced by Encoding.Unicode, so decoding needs the same encoding.
        /// For short-code text "A" the bytes are 41 00 and the result is "QQA=".
        /// </summary>
        private string ToBase64(string ce)
        {
            string ceShortCodes = Parser.ToShortCodes(ce);
            return Convert.ToBase64String(Encoding.Unicode.GetBytes(ceShortCodes));
        }

        #endregion Methods 
    }
}
