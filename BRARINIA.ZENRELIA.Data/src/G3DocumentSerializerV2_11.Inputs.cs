/*
 * Converts a document's inputs to and from an indented, line-based text format. WriteInputs walks
 * an Input array and sends each element, by its runtime class, to one of three writers. Each
 * writer builds a START/END block of keyword lines followed by at most one trigger entry, which is
 * either a keyword line or a nested alarm-point block. The readers mirror this: the StreamReader
 * overloads consume lines until the matching END keyword, map each keyword onto an existing input,
 * and rebuild the trigger through document lookups, the factory or a new alarm point. The
 * parameterless overloads hand the SR field to those overloads, so all reads share its position.
 */
namespace BRARINIA.ZENRELIA.Data
{
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.Data;
    using BRARINIA.ZENRELIA.Data.Units;
    using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
    using BRARINIA.ZENRELIA.Tasks;
    using BRARINIA.ZENRELIA.Types;
    using System;
    using System.IO;
    using System.Windows.Forms;

    public partial class G3DocumentSerializerV2_11 : IDocumentSerializer
    {
        /// <summary>
        /// Builds the text of one plain input as a START INPUT / END INPUT block whose field lines
        /// sit one tab deeper than Indent. For example, Indent "\t\t" gives "\t\tSTART INPUT",
        /// "\t\t\tNAME ..." and so on. The reader accepts fields in any order, but this is the
        /// order a saved file holds.
        /// </summary>
        private void WriteInput(Input I, string Indent)
        {
            WL(Indent + "START INPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tLOGIC " + I.Activation.ToString());
            WL(Indent + "\tTYPE " + I.Type.Id.ToString());
            WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
            // Only one trigger entry is written, chosen by the first test that matches. Because
            // `is` also matches derived classes, a more specific type must stay ahead of any base
            // it derives from, or it would be written under the base's keyword. A null trigger
            // fails every class test, and the type 33/34 branches require a non-null trigger, so
            // the block then carries no trigger line and the reader leaves Trigger untouched.
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                // The point goes through the array writer as a one-element array at the deeper
                // indent, so its block nests inside this input. ReadInput picks it up again by the
                // START ZONELINEALARMPOINTS line.
                this.WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                // Pre-alarm points are tested ahead of AlarmPoint and written through the
                // pre-alarm writer, so on load the reader's PREALARMPOINTS branch recreates a
                // PreAlarmPoint rather than a plain AlarmPoint.
                this.WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                this.WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                // External faults and technical warnings are stored only by their numeric Id. On
                // load the reader looks them up in the document by that Id, so the referenced
                // object has to exist there by then.
                WL(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                // Time channels are stored by Name, and the reader looks the channel up using the
                // text after the keyword.
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput AO = (TriggerActivateOutput)I.Trigger;

                // An output trigger with no selected output is stored as 0. The reader treats a
                // literal "0" as "leave OutputEBLAddress unset", so an empty selection survives a
                // save and load.
                if (AO.SelectedOutput == null)
                {
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + AO.SelectedOutput.EBLAddress);
                }
            }
            else if (I.Type.Id == 33 && I.Trigger != null)
            {
                // For input type id 33, the fan control is carried in the trigger's Tag rather
                // than in the trigger itself. If Tag is not a FanControl, no line is written at
                // all. The reader does not rebuild a FanControl; it creates a holder whose Id is
                // the SystemGlobalFanControlId written here.
                FanControl fan = I.Trigger.Tag as FanControl;

                if (fan != null)
                {
                    WL(Indent + "\tFANCONTROL " + fan.SystemGlobalFanControlId.ToString());
                }
            }
            else if (I.Type.Id == 34 && I.Trigger != null)
            {
                // Type id 34 is reached only when the trigger matched none of the class tests
                // above. The phase fault is stored by Name.
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
            }
            WL(Indent + "END INPUT");
        }

        /// <summary>
        /// Uses the same layout as WriteInput under START SUPINPUT / END SUPINPUT, with the
        /// supervision flag and mode added before IX. The trigger section is identical to
        /// WriteInput's.
        /// </summary>
        private void WriteSupervisedInput(SupervisedInput I, string Indent)
        {
            WL(Indent + "START SUPINPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tLOGIC " + I.Activation.ToString());
            WL(Indent + "\tTYPE " + I.Type.Id.ToString());
            WL(Indent + "\tSUP " + I.Supervised.ToString());
            // Written with ToString, which for an enum member gives its name. ReadSupervisedInput
            // turns that name back into a value with Enum.Parse.
            WL(Indent + "\tSUPERVISIONMODE " + I.SupervisionMode.ToString());
            WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                this.WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                this.WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                this.WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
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
                TriggerActivateOutput AO = (TriggerActivateOutput)I.Trigger;

                if (AO.SelectedOutput == null)
                {
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + AO.SelectedOutput.EBLAddress);
                }
            }
            else if (I.Type.Id == 33 && I.Trigger != null)
            {
                FanControl fan = I.Trigger.Tag as FanControl;

                if (fan != null)
                {
                    WL(Indent + "\tFANCONTROL " + fan.SystemGlobalFanControlId.ToString());
                }
            }
            else if (I.Type.Id == 34 && I.Trigger != null)
            {
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
            }
            WL(Indent + "END SUPINPUT");
        }

        /// <summary>
        /// Uses the same layout again under START KEYINPUT / END KEYINPUT, adding the latched and
        /// automatic-LED flags before IX. The trigger section matches WriteInput's.
        /// </summary>
        private void WriteKeyInput(KeyInput I, string Indent)
        {
            WL(Indent + "START KEYINPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tLOGIC " + I.Activation.ToString());
            WL(Indent + "\tTYPE " + I.Type.Id.ToString());
            // The keyword is LATCHED while the property keeps the spelling Lathced. ReadKeyInput
            // maps the keyword back onto that same property.
            WL(Indent + "\tLATCHED " + I.Lathced.ToString());
            WL(Indent + "\tAUTOMATICLED " + I.AutomaticLED.ToString());
            WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                this.WriteZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                this.WritePreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                this.WriteAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent);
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
                TriggerActivateOutput AO = (TriggerActivateOutput)I.Trigger;

                if (AO.SelectedOutput == null)
                {
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + AO.SelectedOutput.EBLAddress);
                }
            }
            else if (I.Type.Id == 33 && I.Trigger != null)
            {
                FanControl fan = I.Trigger.Tag as FanControl;

                if (fan != null)
                {
                    WL(Indent + "\tFANCONTROL " + fan.SystemGlobalFanControlId.ToString());
                }
            }
            else if (I.Type.Id == 34 && I.Trigger != null)
            {
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
            }
            WL(Indent + "END KEYINPUT");
        }

        /// <summary>
        /// Wraps all inputs in START INPUTS / END INPUTS and indents each input block one tab
        /// further, so Indent "\t" puts each START line at "\t\t". An empty array yields just the
        /// two wrapper lines. The block keyword chosen per element (SUPINPUT, KEYINPUT or INPUT) is
        /// the END keyword the matching reader waits for on load.
        /// </summary>
        private void WriteInputs(Input[] Inputs, string Indent)
        {
            WL(Indent + "START INPUTS");
            foreach (Input I in Inputs)
            {
                // Tests run in order and the first match wins. SupervisedInput is checked first,
                // then KeyInput, and any other Input falls through to WriteInput as a plain block.
                if (I is SupervisedInput)
                {
                    this.WriteSupervisedInput((SupervisedInput)I, (Indent + "\t"));
                }
                else if (I is KeyInput)
                {
                    this.WriteKeyInput((KeyInput)I, (Indent + "\t"));
                }
                else
                {
                    this.WriteInput(I, Indent + "\t");
                }
            }
            WL(Indent + "END INPUTS");
        }

        /// <summary>
        /// The four parameterless readers forward to the StreamReader overloads with the SR field.
        /// Every read therefore continues from that field's current position, and a nested read
        /// advances it for the caller.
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
        /// Fills an existing Input from the lines that follow the reader's current position, until
        /// CheckEnd matches INPUT or NextLine yields an empty array. Keywords may arrive in any
        /// order. A repeated keyword overwrites the earlier value, and a line whose keyword matches
        /// no branch is skipped without effect.
        /// </summary>
        private void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
        {
            bool tempBool = false;
            UInt32 tempInt = 0;
            int tempIx = 0;
            string tempString = string.Empty;

            string[] S = NextLine(R);

            // Preset before the loop so that a block without an IX line leaves the index at 1023,
            // instead of whatever the object held before.
            I.InterlockingIndex = 1023;

            // Each S is one line split into parts, with the keyword in S[0] and its value in S[1].
            // The empty-array test ends the loop even when no END line is met.
            while (S.Length != 0 && !CheckEnd(S, "INPUT"))
            {
                if (S[0] == "ID")
                {
                    Assign(ref tempInt, S);
                    I.Id = tempInt;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref tempString, S);
                    I.Name = tempString;
                }
                else if (S[0] == "LOGIC")
                {
                    Assign(ref tempBool, S);
                    I.Activation = tempBool;
                }
                else if (S[0] == "TYPE")
                {
                    Assign(ref tempInt, S);
                    // The file holds only the type's Id. The type object itself comes from
                    // Application.Instance, so it reflects the application's type list at load
                    // time rather than anything saved.
                    I.Type = Application.Instance.GetInputType(tempInt);
                }
                else if (S[0] == "IX")
                {
                    Assign(ref tempIx, S);
                    I.InterlockingIndex = tempIx;
                }
                else if (S[0] == "EXTERNALTIMECHANNEL")
                {
                    // When the lookup yields null, the input keeps a null trigger and no parent is
                    // set. Otherwise the found object is attached to this input.
                    I.Trigger = this._Doc.FindTimeChannel(S[1]);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (S[0] == "EXTERNALFAULT")
                {
                    // UInt32.Parse throws FormatException or OverflowException on text that is not
                    // a whole number within the UInt32 range. That exception leaves this method.
                    I.Trigger = this._Doc.FindExternalFault(UInt32.Parse(S[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (S[0] == "TECHNICALWARNING")
                {
                    I.Trigger = this._Doc.FindTechnicalWarning(UInt32.Parse(S[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (S[0] == "ACTIVATEDOUTPUT")
                {
                    // A fresh output trigger comes from the factory, and only its address text is
                    // restored here, exactly as written. The writer's "0" placeholder is skipped,
                    // so the trigger then keeps whatever address the factory gave it.
                    TriggerActivateOutput AO = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);


                    if (S[1] != "0")
                    {
                        AO.OutputEBLAddress = S[1];
                    }

                    AO.Parent = I;

                    I.Trigger = AO;

                }
                else if (S[0] == "FANCONTROL")
                {
                    // The fan control is restored as a factory-made holder carrying just the saved
                    // number as its Id, with this input as its Parent. That number is the
                    // SystemGlobalFanControlId the writer took from the FanControl in the
                    // trigger's Tag.
                    EBLObject F = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    F.Parent = I;
                    F.Id = UInt32.Parse(S[1]);
                    I.Trigger = F;
                }
                else if (S[0] == "FANPHASEFAULT")
                {
                    // Unlike the other keyed branches, this one accepts a bare FANPHASEFAULT line
                    // by passing an empty string to the lookup.
                    I.Trigger = this._Doc.FindFanPhaseFault(S.Length > 1 ? S[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (S[0] == "START")
                {
                    // A nested block replaces any earlier trigger with a new point of the matching
                    // class, attaches it to this input, and hands it to the block reader as a
                    // one-element array. An unknown block name after START matches nothing, so the
                    // lines inside it are then read by this loop as ordinary keywords.
                    if (S[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint();
                        I.Trigger.Parent = I;
                        this.ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (S[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint();
                        I.Trigger.Parent = I;
                        this.ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (S[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint();
                        I.Trigger.Parent = I;
                        this.ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                // The next line is fetched only after the current one is fully handled, including
                // any nested block read in between.
                S = NextLine(R);
            }
        }
        /// <summary>
        /// Reads a supervised input the same way as ReadInput, but stops at END SUPINPUT and also
        /// restores the SUP flag and the supervision mode. IX again defaults to 1023 when absent.
        /// </summary>
        private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
        {
            bool tempBool = false;
            UInt32 tempInt = 0;
            int tempIx = 0;
            string tempString = string.Empty;

            string[] S = NextLine(R);

            I.InterlockingIndex = 1023;

            while (S.Length != 0 && !CheckEnd(S, "SUPINPUT"))
            {
                if (S[0] == "ID")
                {
                    Assign(ref tempInt, S);
                    I.Id = tempInt;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref tempString, S);
                    I.Name = tempString;
                }
                else if (S[0] == "LOGIC")
                {
                    Assign(ref tempBool, S);
                    I.Activation = tempBool;
                }
                else if (S[0] == "TYPE")
                {
                    Assign(ref tempInt, S);
                    I.Type = Application.Instance.GetInputType(tempInt);
                }
                else if (S[0] == "SUP")
                {
                    Assign(ref tempBool, S);
                    I.Supervised = tempBool;
                }
                else if(S[0] =="SUPERVISIONMODE")
                {
                    // The mode is parsed by member name, matching the writer's ToString.
                    // Enum.Parse is case-sensitive here and throws ArgumentException for a name
                    // that is not a member of eSupervisionMode.
                    I.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), S[1]);
                }
                else if (S[0] == "IX")
                {
                    Assign(ref tempIx, S);
                    I.InterlockingIndex = tempIx;
                }
                else if (S[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = this._Doc.FindTimeChannel(S[1]);
                }
                else if (S[0] == "EXTERNALFAULT")
                {
                    I.Trigger = this._Doc.FindExternalFault(UInt32.Parse(S[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (S[0] == "TECHNICALWARNING")
                {
                    I.Trigger = this._Doc.FindTechnicalWarning(UInt32.Parse(S[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (S[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput AO = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);


                    if (S[1] != "0")
                    {
                        AO.OutputEBLAddress = S[1];
                    }

                    AO.Parent = I;
                    I.Trigger = AO;

                }
                else if (S[0] == "FANCONTROL")
                {
                    EBLObject F = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    F.Parent = I;
                    F.Id = UInt32.Parse(S[1]);
                    I.Trigger = F;
                }
                else if (S[0] == "FANPHASEFAULT")
                {
                    I.Trigger = this._Doc.FindFanPhaseFault(S.Length > 1 ? S[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (S[0] == "START")
                {
                    if (S[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint();
                        I.Trigger.Parent = I;
                        this.ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (S[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint();
                        I.Trigger.Parent = I;
                        this.ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (S[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint();
                        I.Trigger.Parent = I;
                        this.ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                S = NextLine(R);
            }
        }
        /// <summary>
        /// Reads a key input like ReadInput up to END KEYINPUT, restoring LATCHED into Lathced and
        /// AUTOMATICLED into AutomaticLED. IX again defaults to 1023 when absent.
        /// </summary>
        private void ReadKeyInput(StreamReader R, KeyInput I, bool fAddAlarmPoints)
        {
            bool tempBool = false;
            UInt32 tempInt = 0;
            int tempIx = 0;
            string tempString = string.Empty;

            string[] S = NextLine(R);

            I.InterlockingIndex = 1023;

            while (S.Length != 0 && !CheckEnd(S, "KEYINPUT"))
            {
                if (S[0] == "ID")
                {
                    Assign(ref tempInt, S);
                    I.Id = tempInt;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref tempString, S);
                    I.Name = tempString;
                }
                else if (S[0] == "LOGIC")
                {
                    Assign(ref tempBool, S);
                    I.Activation = tempBool;
                }
                else if (S[0] == "TYPE")
                {
                    Assign(ref tempInt, S);
                    I.Type = Application.Instance.GetInputType(tempInt);
                }
                else if (S[0] == "LATCHED")
                {
                    Assign(ref tempBool, S);
                    I.Lathced = tempBool;
                }
                else if (S[0] == "AUTOMATICLED")
                {
                    Assign(ref tempBool, S);
                    I.AutomaticLED = tempBool;
                }
                else if (S[0] == "IX")
                {
                    Assign(ref tempIx, S);
                    I.InterlockingIndex = tempIx;
                }
                else if (S[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = this._Doc.FindTimeChannel(S[1]);
                }
                else if (S[0] == "EXTERNALFAULT")
                {
                    I.Trigger = this._Doc.FindExternalFault(UInt32.Parse(S[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (S[0] == "TECHNICALWARNING")
                {
                    I.Trigger = this._Doc.FindTechnicalWarning(UInt32.Parse(S[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (S[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput AO = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);


                    if (S[1] != "0")
                    {
                        AO.OutputEBLAddress = S[1];
                    }

                    AO.Parent = I;
                    I.Trigger = AO;

                }
                else if (S[0] == "FANCONTROL")
                {
                    EBLObject F = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    F.Parent = I;
                    F.Id = UInt32.Parse(S[1]);
                    I.Trigger = F;
                }
                else if (S[0] == "FANPHASEFAULT")
                {
                    I.Trigger = this._Doc.FindFanPhaseFault(S.Length > 1 ? S[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (S[0] == "START")
                {
                    // The same three nested block names as in the other readers are recognised,
                    // each creating a point of the matching class attached to this key input.
                    if (S[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint();
                        I.Trigger.Parent = I;
                        this.ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (S[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint();
                        I.Trigger.Parent = I;
                        this.ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (S[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint();
                        I.Trigger.Parent = I;
                        this.ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                // As in ReadInput, the loop advances only after the current line, and any nested
                // block under it, has been handled.
                S = NextLine(R);
            }
        }
    }
}
