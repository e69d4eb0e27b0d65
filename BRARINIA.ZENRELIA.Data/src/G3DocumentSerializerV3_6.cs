/*
 * Writes and reads a document's input blocks in a line-based text format. Each input becomes a
 * START/END block with one keyword-value line per property, indented one tab deeper than its
 * parent, plus an optional trigger line or nested alarm-point block. WriteInputs walks an input
 * array and sends each element to one of three writers by its runtime type. ReadInputs walks the
 * same block structure and fills a pre-built array position by position, choosing the reader from
 * the block tag. Readers resolve time channels, external faults, technical warnings and fan phase
 * faults through _Doc, and the overloads without a reader argument forward to the field SR.
 */
using System;
using System.IO;
using System.Text;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_6 : IDocumentSerializer
    {
        /// <summary>
        /// Emits one plain input block: header properties first, then at most one trigger line or
        /// nested block, then END INPUT. The ID/NAME/LOGIC/TYPE/IX keywords written here are the
        /// same ones ReadInput matches, so the two must change together.
        /// </summary>
        private void WriteInput(BRARINIA.ZENRELIA.Data.Units.Input I, string Indent)
        {
            WL(Indent + "START INPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id);
            WL(Indent + "\tLOGIC " + I.Activation);
            WL(Indent + "\tTYPE " + I.Type.Id);
            WL(Indent + "\tIX " + I.InterlockingIndex);
            // Only the first matching branch runs, so the type tests are ordered from most
            // specific to least. A trigger that is both a PreAlarmPoint and an AlarmPoint gets the
            // pre-alarm block, not the plain one.
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                // The alarm-point writers take arrays, so the single trigger is wrapped in a
                // one-element array and nested one tab deeper than the input's own lines.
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
                // Faults and technical warnings are stored by numeric Id, which ReadInput resolves
                // back through _Doc.FindExternalFault and _Doc.FindTechnicalWarning.
                WL(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id);
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id);
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                // Time channels are referenced by Name rather than Id, and the reader looks them
                // up with _Doc.FindTimeChannel using the next token.
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput TAO = (TriggerActivateOutput)I.Trigger;
                // An unset output is written as the literal 0, which ReadInput recognises and
                // leaves OutputEBLAddress unassigned.
                if (TAO.SelectedOutput == null)
                {
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + TAO.SelectedOutput.EBLAddress);
                }
            }
            else if (I.Type.Id == 33 && I.Trigger != null)
            {
                // The fan control is taken from the trigger's Tag. If Tag is not a FanControl,
                // nothing is written for this trigger, and on reading the input ends up with no
                // trigger.
                FanControl Fan = I.Trigger.Tag as FanControl;
                if (Fan != null)
                {
                    WL(Indent + "\tFANCONTROL " + Fan.SystemGlobalFanControlId);
                }
            }
            else if (I.Type.Id == 34 && I.Trigger != null)
            {
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
            }
            WL(Indent + "END INPUT");
        }

        /// <summary>
        /// Same layout as WriteInput with two extra properties, SUP and SUPERVISIONMODE, written
        /// between TYPE and IX, and a SUPINPUT tag so ReadInputs can pick the supervised reader.
        /// </summary>
        private void WriteSupervisedInput(SupervisedInput I, string Indent)
        {
            WL(Indent + "START SUPINPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id);
            WL(Indent + "\tLOGIC " + I.Activation);
            WL(Indent + "\tTYPE " + I.Type.Id);
            // String concatenation writes the boolean as True or False, and ReadSupervisedInput
            // reads it back with the same Assign overload used for LOGIC.
            WL(Indent + "\tSUP " + I.Supervised);
            // The enum is written by its name, and ReadSupervisedInput restores it with
            // Enum.Parse, which throws an ArgumentException if the text names no member of
            // eSupervisionMode.
            WL(Indent + "\tSUPERVISIONMODE " + I.SupervisionMode);
            WL(Indent + "\tIX " + I.InterlockingIndex);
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
                WL(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id);
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id);
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput TAO = (TriggerActivateOutput)I.Trigger;
                if (TAO.SelectedOutput == null)
                {
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + TAO.SelectedOutput.EBLAddress);
                }
            }
            else if (I.Type.Id == 33 && I.Trigger != null)
            {
                FanControl Fan = I.Trigger.Tag as FanControl;
                if (Fan != null)
                {
                    WL(Indent + "\tFANCONTROL " + Fan.SystemGlobalFanControlId);
                }
            }
            else if (I.Type.Id == 34 && I.Trigger != null)
            {
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
            }
            WL(Indent + "END SUPINPUT");
        }

        /// <summary>
        /// Key inputs add LATCHED and AUTOMATICLED flags to the common header and close with END
        /// KEYINPUT. The trigger section matches the other two writers line for line.
        /// </summary>
        private void WriteKeyInput(BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput I, string Indent)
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
                WL(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id);
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id);
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput TAO = (TriggerActivateOutput)I.Trigger;
                if (TAO.SelectedOutput == null)
                {
                    WL(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    WL(Indent + "\tACTIVATEDOUTPUT " + TAO.SelectedOutput.EBLAddress);
                }
            }
            else if (I.Type.Id == 33 && I.Trigger != null)
            {
                FanControl Fan = I.Trigger.Tag as FanControl;
                if (Fan != null)
                {
                    WL(Indent + "\tFANCONTROL " + Fan.SystemGlobalFanControlId);
                }
            }
            else if (I.Type.Id == 34 && I.Trigger != null)
            {
                WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
            }
            WL(Indent + "END KEYINPUT");
        }

        /// <summary>
        /// Writes one block per array element in array order. ReadInputs depends on that order
        /// because it matches blocks to array slots by position alone.
        /// </summary>
        private void WriteInputs(BRARINIA.ZENRELIA.Data.Units.Input[] Inputs, string Indent)
        {
            WL(Indent + "START INPUTS");
            foreach (BRARINIA.ZENRELIA.Data.Units.Input I in Inputs)
            {
                // SupervisedInput is tested before KeyInput, and anything else falls through to
                // the plain writer, so each element produces exactly one block.
                if (I is SupervisedInput)
                {
                    WriteSupervisedInput((SupervisedInput)I, Indent + "\t");
                }
                else if (I is BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput)
                {
                    WriteKeyInput((BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput)I, Indent + "\t");
                }
                else
                {
                    WriteInput(I, Indent + "\t");
                }
            }
            WL(Indent + "END INPUTS");
        }

        /// <summary>
        /// These four overloads read from the serializer's SR field, so SR must already be open and
        /// positioned at the block's content before they are called.
        /// </summary>
        private void ReadInput(BRARINIA.ZENRELIA.Data.Units.Input I, bool fAddAlarmPoints)
        {
            ReadInput(SR, I, fAddAlarmPoints);
        }

        private void ReadSupervisedInput(SupervisedInput I, bool fAddAlarmPoints)
        {
            ReadSupervisedInput(SR, I, fAddAlarmPoints);
        }

        private void ReadKeyInput(BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput I, bool fAddAlarmPoints)
        {
            ReadKeyInput(SR, I, fAddAlarmPoints);
        }

        private void ReadInputs(BRARINIA.ZENRELIA.Data.Units.Input[] Inputs, bool fAddAlarmPoints)
        {
            ReadInputs(SR, Inputs, fAddAlarmPoints);
        }

        /// <summary>
        /// Fills an existing Input from the lines following its START INPUT line, one keyword per
        /// line. It stops at END INPUT or when NextLine returns no tokens, and keywords it does not
        /// recognise are skipped silently.
        /// </summary>
        private void ReadInput(StreamReader R, BRARINIA.ZENRELIA.Data.Units.Input I, bool fAddAlarmPoints)
        {
            bool Logic = false;
            uint TypeId = 0;
            int IX = 0;
            string s = string.Empty;
            string[] l = NextLine(R);
            // Set before parsing so an input block without an IX line still ends up with
            // interlocking index 1023. An IX line read later overwrites it.
            I.InterlockingIndex = 1023;
            // The loop relies on NextLine returning an empty array at end of input; otherwise a
            // block missing its END line would read on indefinitely.
            while (l.Length > 0 && !CheckEnd(l, "INPUT"))
            {
                if (l[0] == "ID")
                {
                    // TypeId is reused as scratch storage for the numeric ID here and for the type
                    // number below, so its value carries no meaning between branches.
                    Assign(ref TypeId, l);
                    I.Id = TypeId;
                }
                else if (l[0] == "NAME")
                {
                    Assign(ref s, l);
                    I.Name = s;
                }
                else if (l[0] == "LOGIC")
                {
                    Assign(ref Logic, l);
                    I.Activation = Logic;
                }
                else if (l[0] == "TYPE")
                {
                    Assign(ref TypeId, l);
                    // The TYPE number is mapped to a shared input-type object through
                    // Application.Instance.GetInputType instead of being stored as a number.
                    I.Type = BRARINIA.ZENRELIA.Data.Application.Instance.GetInputType(TypeId);
                }
                else if (l[0] == "IX")
                {
                    Assign(ref IX, l);
                    I.InterlockingIndex = IX;
                }
                else if (l[0] == "EXTERNALTIMECHANNEL")
                {
                    // The lookup may return null when no time channel of that name exists, leaving
                    // the input without a trigger. Parent is set only on a match.
                    I.Trigger = _Doc.FindTimeChannel(l[1]);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (l[0] == "EXTERNALFAULT")
                {
                    // uint.Parse throws on a missing or non-numeric token, which aborts the whole
                    // read rather than skipping the line.
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(l[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (l[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(l[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (l[0] == "ACTIVATEDOUTPUT")
                {
                    // A new trigger object is created here, and only the output's address text is
                    // recorded on it. The address is stored as written and is not looked up in
                    // this method.
                    TriggerActivateOutput TAO = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    // The writer emits 0 for a trigger with no selected output, so 0 here means
                    // leave OutputEBLAddress unset.
                    if (l[1] != "0")
                    {
                        TAO.OutputEBLAddress = l[1];
                    }
                    TAO.Parent = I;
                    I.Trigger = TAO;
                }
                else if (l[0] == "FANCONTROL")
                {
                    // A placeholder object from CreateFanControlHolder is used, and its Id
                    // receives the SystemGlobalFanControlId that WriteInput wrote on the
                    // FANCONTROL line.
                    EBLObject EO = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    EO.Parent = I;
                    EO.Id = uint.Parse(l[1]);
                    I.Trigger = EO;
                }
                else if (l[0] == "FANPHASEFAULT")
                {
                    // Unlike the other reference lines, a bare FANPHASEFAULT keyword without a
                    // name is accepted and looked up with an empty name instead of failing on
                    // l[1].
                    I.Trigger = _Doc.FindFanPhaseFault(l.Length > 1 ? l[1] : string.Empty);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (l[0] == "START")
                {
                    // A nested alarm-point block replaces any trigger set earlier in the same
                    // input. The new point is parented to the input before its contents are read,
                    // then handed to the array-based reader wrapped in a one-element array. Block
                    // tags other than APS, PREAPS and ZAPS are skipped.
                    if (l[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (l[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (l[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                // Each branch consumes only its own line, so the next token array is fetched here
                // at the bottom of every pass.
                l = NextLine(R);
            }
        }

        /// <summary>
        /// Same parsing as ReadInput, with SUP and SUPERVISIONMODE handled as well. The loop stops
        /// only at END SUPINPUT, so a plain END INPUT line inside this block does not end it.
        /// </summary>
        private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
        {
            bool Logic = false;
            uint TypeId = 0;
            int IX = 0;
            string s = string.Empty;
            string[] l = NextLine(R);
            I.InterlockingIndex = 1023;
            // The default of 1023 applies here too when the block has no IX line.
            while (l.Length > 0 && !CheckEnd(l, "SUPINPUT"))
            {
                if (l[0] == "ID")
                {
                    Assign(ref TypeId, l);
                    I.Id = TypeId;
                }
                else if (l[0] == "NAME")
                {
                    Assign(ref s, l);
                    I.Name = s;
                }
                else if (l[0] == "LOGIC")
                {
                    Assign(ref Logic, l);
                    I.Activation = Logic;
                }
                else if (l[0] == "TYPE")
                {
                    Assign(ref TypeId, l);
                    I.Type = BRARINIA.ZENRELIA.Data.Application.Instance.GetInputType(TypeId);
                }
                else if (l[0] == "SUP")
                {
                    Assign(ref Logic, l);
                    I.Supervised = Logic;
                }
                else if (l[0] == "SUPERVISIONMODE")
                {
                    // l[1] is parsed as a name or number of eSupervisionMode, so a missing token
                    // or an unknown name throws and aborts the read.
                    I.SupervisionMode = (BRARINIA.ZENRELIA.Types.eSupervisionMode)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eSupervisionMode), l[1]);
                }
                else if (l[0] == "IX")
                {
                    Assign(ref IX, l);
                    I.InterlockingIndex = IX;
                }
                else if (l[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(l[1]);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (l[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(l[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (l[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(l[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (l[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput TAO = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (l[1] != "0")
                    {
                        TAO.OutputEBLAddress = l[1];
                    }
                    TAO.Parent = I;
                    I.Trigger = TAO;
                }
                else if (l[0] == "FANCONTROL")
                {
                    EBLObject EO = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    EO.Parent = I;
                    EO.Id = uint.Parse(l[1]);
                    I.Trigger = EO;
                }
                else if (l[0] == "FANPHASEFAULT")
                {
                    I.Trigger = _Doc.FindFanPhaseFault(l.Length > 1 ? l[1] : string.Empty);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (l[0] == "START")
                {
                    if (l[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (l[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (l[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                l = NextLine(R);
            }
        }

        /// <summary>
        /// Key-input version of ReadInput: LATCHED and AUTOMATICLED are read as booleans through
        /// the shared Logic scratch variable, and the block ends at END KEYINPUT.
        /// </summary>
        private void ReadKeyInput(StreamReader R, BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput I, bool fAddAlarmPoints)
        {
            bool Logic = false;
            uint TypeId = 0;
            int IX = 0;
            string s = string.Empty;
            string[] l = NextLine(R);
            I.InterlockingIndex = 1023;
            while (l.Length > 0 && !CheckEnd(l, "KEYINPUT"))
            {
                if (l[0] == "ID")
                {
                    Assign(ref TypeId, l);
                    I.Id = TypeId;
                }
                else if (l[0] == "NAME")
                {
                    Assign(ref s, l);
                    I.Name = s;
                }
                else if (l[0] == "LOGIC")
                {
                    Assign(ref Logic, l);
                    I.Activation = Logic;
                }
                else if (l[0] == "TYPE")
                {
                    Assign(ref TypeId, l);
                    I.Type = BRARINIA.ZENRELIA.Data.Application.Instance.GetInputType(TypeId);
                }
                else if (l[0] == "LATCHED")
                {
                    Assign(ref Logic, l);
                    I.Lathced = Logic;
                }
                else if (l[0] == "AUTOMATICLED")
                {
                    Assign(ref Logic, l);
                    I.AutomaticLED = Logic;
                }
                else if (l[0] == "IX")
                {
                    Assign(ref IX, l);
                    I.InterlockingIndex = IX;
                }
                else if (l[0] == "EXTERNALTIMECHANNEL")
                {
                    // The found time channel becomes the trigger as-is, without a Parent
                    // assignment in this branch.
                    I.Trigger = _Doc.FindTimeChannel(l[1]);
                }
                else if (l[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(l[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (l[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(l[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (l[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput TAO = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (l[1] != "0")
                    {
                        TAO.OutputEBLAddress = l[1];
                    }
                    TAO.Parent = I;
                    I.Trigger = TAO;
                }
                else if (l[0] == "FANCONTROL")
                {
                    EBLObject EO = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    EO.Parent = I;
                    EO.Id = uint.Parse(l[1]);
                    I.Trigger = EO;
                }
                else if (l[0] == "FANPHASEFAULT")
                {
                    I.Trigger = _Doc.FindFanPhaseFault(l.Length > 1 ? l[1] : string.Empty);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (l[0] == "START")
                {
                    if (l[1] == "APS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (l[1] == "PREAPS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (l[1] == "ZAPS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                l = NextLine(R);
            }
        }

        /// <summary>
        /// Fills the pre-built Inputs array in order, taking the next slot for each START INPUT,
        /// START SUPINPUT or START KEYINPUT line. The array must already hold elements of matching
        /// runtime types in the written order. A supervised block landing on a plain Input throws
        /// InvalidCastException, and more blocks than slots throws IndexOutOfRangeException.
        /// </summary>
        private void ReadInputs(StreamReader R, BRARINIA.ZENRELIA.Data.Units.Input[] Inputs, bool fAddAlarmPoints)
        {
            string[] l = NextLine(R);
            int X = 0;
            // A line with fewer than two tokens ends the loop, because the dispatch below reads
            // l[1]. Lines whose second token is not an input tag are skipped without taking a
            // slot.
            while (l.Length > 1 && !CheckEnd(l, "INPUTS"))
            {
                if (l[1] == "INPUT")
                {
                    // Each sub-reader consumes lines through its own END line, so the NextLine
                    // call below returns the line after that block.
                    ReadInput(R, Inputs[X++], fAddAlarmPoints);
                }
                else if (l[1] == "SUPINPUT")
                {
                    // The cast enforces that the slot holds a SupervisedInput. It does not create
                    // one, so the caller must have built the right subtype.
                    ReadSupervisedInput(R, (SupervisedInput)Inputs[X++], fAddAlarmPoints);
                }
                else if (l[1] == "KEYINPUT")
                {
                    ReadKeyInput(R, (BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput)Inputs[X++], fAddAlarmPoints);
                }
                l = NextLine(R);
            }
        }

        /// <summary>
        /// Runs the text through Compiling.Parser.ToShortCodes and then Base64-encodes its UTF-16
        /// little-endian bytes.
        /// </summary>
        private string ToBase64(String ce)
        {
            String S = Compiling.Parser.ToShortCodes(ce);
            // Encoding.Unicode uses two bytes per character. For example, a converted string "A"
            // becomes bytes 41 00 and the Base64 text "QQA=".
            return Convert.ToBase64String(Encoding.Unicode.GetBytes(S));
        }
    }
}
