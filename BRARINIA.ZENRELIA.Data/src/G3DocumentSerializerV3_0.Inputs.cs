/*
 * Converts a document's inputs to and from an indented, line-based text form. On the write side,
 * WriteInputs picks a block name from each input's subclass, and each block lists keyword lines
 * followed by at most one trigger section chosen by the trigger's runtime type. On the read side,
 * ReadInputs walks the same blocks and fills caller-supplied Input objects in array order. Each
 * per-block reader loops over keyword lines until its end marker. It either resolves trigger
 * references through the document's lookups or creates new trigger objects whose Parent is the
 * input. The readers without a stream argument pass SR to the stream versions.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_0 : IDocumentSerializer
    {
        /// <summary>
        /// Writes one plain Input as a START INPUT … END INPUT block holding name, id, activation
        /// logic, type id and interlocking index, then the trigger section. Keyword lines get
        /// Indent + "\t" and nested trigger blocks get "\t" + Indent, both one tab deeper than the
        /// markers. With Indent "\t", START INPUT sits at one tab and NAME at two. ReadInput
        /// accepts the keywords in any order.
        /// </summary>
        private void WriteInput(Input I,string Indent)
        {
            WL(Indent + "START INPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tLOGIC " + I.Activation.ToString());
            WL(Indent + "\tTYPE " + I.Type.Id.ToString());
            WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
            // The chain stops at the first matching test, so a trigger that would pass several
            // tests is written only by the earliest branch. New branches must therefore go ahead
            // of any broader type they overlap. A null trigger fails every is test and the two
            // type-id branches, so the block then has no trigger section.
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                // The single trigger is wrapped in a one-element array because the alarm-point
                // writers take arrays; the readers below mirror this by reading into a one-element
                // array.
                ZoneLineAlarmPoint[] AZLs = new ZoneLineAlarmPoint[1] { I.Trigger as ZoneLineAlarmPoint };
                WriteZoneLineAlarmPoints(AZLs, "\t" + Indent);
            }
            else
                if (I.Trigger is PreAlarmPoint)
                {
                    // The trigger goes into an AlarmPoint-typed array for WritePreAlarmPoints;
                    // ReadInput builds the same kind of array for ReadPreAlarmPoints.
                    AlarmPoint[] PAs = new AlarmPoint[] { I.Trigger as AlarmPoint };
                    WritePreAlarmPoints(PAs, "\t" + Indent);
                }
                else if (I.Trigger is AlarmPoint)
                {
                    AlarmPoint[] As = new AlarmPoint[] { I.Trigger as AlarmPoint };
                    WriteAlarmPoints(As, "\t" + Indent);
                }
                else
                    if (I.Trigger is ExternalFault)
                    {
                        // External faults are written by numeric Id and read back with uint.Parse,
                        // so the token must be unsigned integer text.
                        WL(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id.ToString());
                    }
                    else
                        if (I.Trigger is TechnicalWarning)
                        {
                            WL(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id.ToString());
                        }
                        else
                            if (I.Trigger is ExternalTimeChannel)
                            {
                            // Time channels are referenced by name; the reader resolves them with
                            // _Doc.FindTimeChannel on the second token of the line.
                            WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
                            }
                            else
                                if (I.Trigger is TriggerActivateOutput)
                                {
                                    TriggerActivateOutput ET = (TriggerActivateOutput)I.Trigger;
                                    // "0" stands for no selected output, and the reader leaves
                                    // OutputEBLAddress unset when it sees "0", so an input without
                                    // an output reads back without an address.
                                    if (ET.SelectedOutput == null)
                                        WL(Indent + "\tACTIVATEDOUTPUT 0");
                                    else
                                        WL(Indent + "\tACTIVATEDOUTPUT " + ET.SelectedOutput.EBLAddress);
                                }
                                else if (I.Type.Id == 33u && I.Trigger != null)
                                {

                                    // Reached only when the input's type id is 33 and the trigger
                                    // matched none of the earlier types. A FANCONTROL line appears
                                    // only when the trigger's Tag is a FanControl; otherwise
                                    // nothing is written for the trigger. The reader stores this
                                    // id in the Id of a new fan-control holder.
                                    if (I.Trigger.Tag is FanControl)
                                    {
                                        FanControl fc = I.Trigger.Tag as FanControl;
                                        WL(Indent + "\tFANCONTROL " + fc.SystemGlobalFanControlId.ToString());
                                    }
                                }
                                else if (I.Type.Id == 34u && I.Trigger != null)
                                {
                                    // For type id 34 the trigger is written by name, and the
                                    // reader resolves it with _Doc.FindFanPhaseFault.
                                    WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
                                }

            WL(Indent + "END INPUT");
        }
        /// <summary>
        /// Same layout and trigger chain as WriteInput, under the block name SUPINPUT. It adds SUP
        /// and SUPERVISIONMODE lines between TYPE and IX.
        /// </summary>
        private void WriteSupervisedInput(SupervisedInput I,string Indent)
        {
            WL(Indent + "START SUPINPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tLOGIC " + I.Activation.ToString());
            WL(Indent + "\tTYPE " + I.Type.Id.ToString());
            WL(Indent + "\tSUP " + I.Supervised.ToString());
            // An enum's ToString gives the member name, or the number for an undefined value, and
            // Enum.Parse in ReadSupervisedInput accepts either form back.
            WL(Indent + "\tSUPERVISIONMODE " + I.SupervisionMode.ToString());
            WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                ZoneLineAlarmPoint[] AZLs = new ZoneLineAlarmPoint[1] { I.Trigger as ZoneLineAlarmPoint };
                WriteZoneLineAlarmPoints(AZLs, "\t" + Indent);
            }
            else
                if (I.Trigger is PreAlarmPoint)
                {
                    AlarmPoint[] PAs = new AlarmPoint[] { I.Trigger as AlarmPoint };
                    WritePreAlarmPoints(PAs, "\t" + Indent);
                }
                else if (I.Trigger is AlarmPoint)
                {
                    AlarmPoint[] As = new AlarmPoint[] { I.Trigger as AlarmPoint };
                    WriteAlarmPoints(As, "\t" + Indent);
                }
                else
                    if (I.Trigger is ExternalFault)
                    {
                        WL(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id.ToString());
                    }
                    else
                        if (I.Trigger is TechnicalWarning)
                        {
                            WL(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id.ToString());
                        }
                        else
                            if (I.Trigger is ExternalTimeChannel)
                            {
                            WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
                            }
                            else
                                if (I.Trigger is TriggerActivateOutput)
                                {
                                    TriggerActivateOutput ET = (TriggerActivateOutput)I.Trigger;
                                    if (ET.SelectedOutput == null)
                                        WL(Indent + "\tACTIVATEDOUTPUT 0");
                                    else
                                        WL(Indent + "\tACTIVATEDOUTPUT " + ET.SelectedOutput.EBLAddress);
                                }
                                else if (I.Type.Id == 33u && I.Trigger != null)
                                {

                                    if (I.Trigger.Tag is FanControl)
                                    {
                                        FanControl fc = I.Trigger.Tag as FanControl;
                                        WL(Indent + "\tFANCONTROL " + fc.SystemGlobalFanControlId.ToString());
                                    }
                                }
                                else if (I.Type.Id == 34u && I.Trigger != null)
                                {
                                    WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
                                }

            WL(Indent + "END SUPINPUT");
        }
        /// <summary>
        /// Same layout and trigger chain as WriteInput, under the block name KEYINPUT. It adds
        /// LATCHED and AUTOMATICLED lines between TYPE and IX.
        /// </summary>
        private void WriteKeyInput(KeyInput I,string Indent)
        {
            WL(Indent + "START KEYINPUT");
            WL(Indent + "\tNAME " + I.Name);
            WL(Indent + "\tID " + I.Id.ToString());
            WL(Indent + "\tLOGIC " + I.Activation.ToString());
            WL(Indent + "\tTYPE " + I.Type.Id.ToString());
            // The property is spelled Lathced in code, while the keyword written and read back is
            // LATCHED.
            WL(Indent + "\tLATCHED " + I.Lathced.ToString());
            WL(Indent + "\tAUTOMATICLED " + I.AutomaticLED.ToString());
            WL(Indent + "\tIX " + I.InterlockingIndex.ToString());
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                ZoneLineAlarmPoint[] AZLs = new ZoneLineAlarmPoint[1] { I.Trigger as ZoneLineAlarmPoint };
                WriteZoneLineAlarmPoints(AZLs, "\t" + Indent);
            }
            else
                if (I.Trigger is PreAlarmPoint)
                {
                    AlarmPoint[] PAs = new AlarmPoint[] { I.Trigger as AlarmPoint };
                    WritePreAlarmPoints(PAs, "\t" + Indent);
                }
                else if (I.Trigger is AlarmPoint)
                {
                    AlarmPoint[] As = new AlarmPoint[] { I.Trigger as AlarmPoint };
                    WriteAlarmPoints(As, "\t" + Indent);
                }
                else
                    if (I.Trigger is ExternalFault)
                    {
                        WL(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id.ToString());
                    }
                    else
                        if (I.Trigger is TechnicalWarning)
                        {
                            WL(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id.ToString());
                        }
                        else
                            if (I.Trigger is ExternalTimeChannel)
                            {
                                WL(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
                            }
                            else
                                if (I.Trigger is TriggerActivateOutput)
                                {
                                    TriggerActivateOutput ET = (TriggerActivateOutput)I.Trigger;
                                    if (ET.SelectedOutput == null)
                                        WL(Indent + "\tACTIVATEDOUTPUT 0");
                                    else
                                        WL(Indent + "\tACTIVATEDOUTPUT " + ET.SelectedOutput.EBLAddress);
                                }
                                else if (I.Type.Id == 33u && I.Trigger != null)
                                {

                                    if (I.Trigger.Tag is FanControl)
                                    {
                                        FanControl fc = I.Trigger.Tag as FanControl;
                                        WL(Indent + "\tFANCONTROL " + fc.SystemGlobalFanControlId.ToString());
                                    }
                                }
                                else if (I.Type.Id == 34u && I.Trigger != null)
                                {
                                    WL(Indent + "\tFANPHASEFAULT " + I.Trigger.Name);
                                }

            WL(Indent + "END KEYINPUT");
        }
        /// <summary>
        /// Wraps all blocks in START INPUTS/END INPUTS, with each block one tab deeper.
        /// SupervisedInput is tested before KeyInput, and both before the plain writer, so the
        /// block name records the subclass that ReadInputs later dispatches on. A null element
        /// fails both is tests and goes to WriteInput, where reading I.Name throws
        /// NullReferenceException.
        /// </summary>
        private void WriteInputs(Input[] Inputs,string Indent)
        {
            WL(Indent + "START INPUTS");
            foreach (Input I in Inputs)
            {
                if (I is SupervisedInput)
                    WriteSupervisedInput(I as SupervisedInput, Indent + "\t");
                else if (I is KeyInput)
                    WriteKeyInput(I as KeyInput, Indent + "\t");
                else WriteInput(I, Indent + "\t");
            }
            WL(Indent + "END INPUTS");
        }
        /// <summary>
        /// This overload and the three below it pass SR to the stream-based readers, so they
        /// continue from wherever SR currently stands.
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

        private void ReadInput(System.IO.StreamReader R, Input I,bool fAddAlarmPoints)
        {
            bool b = false;
            uint i = 0;
            int n = 0;
            string sName = String.Empty;
            String[] S = NextLine(R);
            // Preset before the loop so that 1023 is kept when the block has no IX line.
            I.InterlockingIndex = 1023;
            while (S.Length > 0 && !CheckEnd(S, "INPUT"))
            {

                if (S[0] == "ID") { Assign(ref i, S); I.Id = i; }
                else if (S[0] == "NAME") { Assign(ref sName, S); I.Name = sName; }
                else if (S[0] == "LOGIC") { Assign(ref b, S); I.Activation = b; }
                else if (S[0] == "TYPE") { Assign(ref i, S); I.Type = Application.Instance.GetInputType(i); }
                else if (S[0] == "IX") { Assign(ref n, S); I.InterlockingIndex = n; }
                else if (S[0] == "EXTERNALTIMECHANNEL") { I.Trigger = _Doc.FindTimeChannel(S[1]); if(I.Trigger != null) I.Trigger.Parent = I; }
                else if (S[0] == "EXTERNALFAULT") { I.Trigger = _Doc.FindExternalFault(uint.Parse(S[1])); if (I.Trigger != null) I.Trigger.Parent = I; }
                else if (S[0] == "TECHNICALWARNING") { I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(S[1])); if (I.Trigger != null) I.Trigger.Parent = I; }
                else if (S[0] == "ACTIVATEDOUTPUT")
                {
                    // A new TriggerActivateOutput is created for each ACTIVATEDOUTPUT line and
                    // only the address text is stored, not a resolved output object. With value
                    // "0" the address is left as the factory set it, matching the writer's "0" for
                    // no selected output.
                    TriggerActivateOutput AUX = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (S[1] != "0")
                        AUX.OutputEBLAddress = S[1];
                    AUX.Parent = I;
                    I.Trigger = AUX;
                }
                else if (S[0] == "FANCONTROL")
                {
                    // The fan control is not looked up here: a holder created by the factory
                    // carries the id that the writer took from SystemGlobalFanControlId.
                    EBLObject ef = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    ef.Parent = I;
                    ef.Id = uint.Parse(S[1]);
                    I.Trigger = ef;
                }
                else if (S[0] == "FANPHASEFAULT")
                {
                    // When no fan phase fault has this name, Trigger is left null and no parent
                    // is set.
                    I.Trigger = _Doc.FindFanPhaseFault(S.Length > 1 ? S[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (S[0] == "START")
                {
                    if (S[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (S[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        // The PreAlarmPoint is passed through an AlarmPoint-typed array, the same
                        // shape the writer hands to WritePreAlarmPoints.
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (S[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                // Reading the next line at the end of each pass means the end marker itself is
                // consumed when the loop exits, so the caller's next NextLine sees the line after
                // it.
                S = NextLine(R);
            }
        }

        /// <summary>
        /// Same loop as ReadInput, ending at the SUPINPUT end marker, with SUP and SUPERVISIONMODE
        /// handled as well.
        /// </summary>
        private void ReadSupervisedInput(System.IO.StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
        {
            bool b = false;
            uint i = 0;
            int n = 0;
            string sName = String.Empty;
            String[] S = NextLine(R);
            I.InterlockingIndex = 1023;
            while (S.Length > 0 && !CheckEnd(S, "SUPINPUT"))
            {
                // For SUPERVISIONMODE, Enum.Parse is case-sensitive here and throws
                // ArgumentException on a name that eSupervisionMode lacks; numeric text is
                // accepted as the writer may produce it.
                if (S[0] == "ID") { Assign(ref i, S); I.Id = i; }
                else if (S[0] == "NAME") { Assign(ref sName, S); I.Name = sName; }
                else if (S[0] == "LOGIC") { Assign(ref b, S); I.Activation = b; }
                else if (S[0] == "TYPE") { Assign(ref i, S); I.Type = Application.Instance.GetInputType(i); }
                else if (S[0] == "SUP") { Assign(ref b, S); I.Supervised = b; }
                else if (S[0] == "SUPERVISIONMODE") { I.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), S[1]); }
                else if (S[0] == "IX") { Assign(ref n, S); I.InterlockingIndex = n; }
                else if (S[0] == "EXTERNALTIMECHANNEL") { I.Trigger =  _Doc.FindTimeChannel(S[1]); if(I.Trigger != null) I.Trigger.Parent = I; }
                else if (S[0] == "EXTERNALFAULT") { I.Trigger = _Doc.FindExternalFault(uint.Parse(S[1])); if (I.Trigger != null) I.Trigger.Parent = I; }
                else if (S[0] == "TECHNICALWARNING") { I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(S[1])); if (I.Trigger != null) I.Trigger.Parent = I; }
                else if (S[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput AUX = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (S[1] != "0")
                        AUX.OutputEBLAddress = S[1];
                    AUX.Parent = I;
                    I.Trigger = AUX;
                }
                else if (S[0] == "FANCONTROL")
                {
                    EBLObject ef = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    ef.Parent = I;
                    ef.Id = uint.Parse(S[1]);
                    I.Trigger = ef;
                }
                else if (S[0] == "FANPHASEFAULT")
                {
                    I.Trigger = _Doc.FindFanPhaseFault(S.Length > 1 ? S[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (S[0] == "START")
                {
                    if (S[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (S[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (S[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                S = NextLine(R);
            }
        }

        /// <summary>
        /// Same loop as ReadInput, ending at the KEYINPUT end marker, with LATCHED and AUTOMATICLED
        /// handled as well.
        /// </summary>
        private void ReadKeyInput(System.IO.StreamReader R, KeyInput I, bool fAddAlarmPoints)
        {
            bool b = false;
            uint i = 0;
            int n = 0;
            string sName = String.Empty;
            String[] S = NextLine(R);
            I.InterlockingIndex = 1023;
            while (S.Length > 0 && !CheckEnd(S, "KEYINPUT"))
            {

                if (S[0] == "ID") { Assign(ref i, S); I.Id = i; }
                else if (S[0] == "NAME") { Assign(ref sName, S); I.Name = sName; }
                else if (S[0] == "LOGIC") { Assign(ref b, S); I.Activation = b; }
                else if (S[0] == "TYPE") { Assign(ref i, S); I.Type = Application.Instance.GetInputType(i); }
                else if (S[0] == "LATCHED") { Assign(ref b, S); I.Lathced = b; }
                else if (S[0] == "AUTOMATICLED") { Assign(ref b, S); I.AutomaticLED = b; }
                else if (S[0] == "IX") { Assign(ref n, S); I.InterlockingIndex = n; }
                else if (S[0] == "EXTERNALTIMECHANNEL") { I.Trigger = _Doc.FindTimeChannel(S[1]); }
                else if (S[0] == "EXTERNALFAULT") { I.Trigger = _Doc.FindExternalFault(uint.Parse(S[1])); if (I.Trigger != null) I.Trigger.Parent = I; }
                else if (S[0] == "TECHNICALWARNING") { I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(S[1])); if (I.Trigger != null) I.Trigger.Parent = I; }
                else if (S[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput AUX = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (S[1] != "0")
                        AUX.OutputEBLAddress = S[1];
                    AUX.Parent = I;
                    I.Trigger = AUX;
                }
                else if (S[0] == "FANCONTROL")
                {
                    EBLObject ef = EBLObjectFactory.Instance.CreateFanControlHolder(null);
                    ef.Parent = I;
                    ef.Id = uint.Parse(S[1]);
                    I.Trigger = ef;
                }
                else if (S[0] == "FANPHASEFAULT")
                {
                    I.Trigger = _Doc.FindFanPhaseFault(S.Length > 1 ? S[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (S[0] == "START")
                {
                    if (S[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (S[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (S[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                S = NextLine(R);
            }
        }
        /// <summary>
        /// Fills a caller-supplied array in block order, so element n must already be an object of
        /// the subclass named by the n-th block. If it is another type, as yields null and the
        /// reader throws NullReferenceException at its first assignment; more blocks than elements
        /// throws IndexOutOfRangeException. Dispatch looks only at the second token: for "START
        /// SUPINPUT", S[1] is "SUPINPUT". The loop stops at the INPUTS end marker or at any line
        /// with fewer than two tokens. Lines with other second tokens are skipped without using up
        /// an element.
        /// </summary>
        private void ReadInputs(System.IO.StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
        {
            string[] S = NextLine(R);
            int n = 0;
            while (S.Length > 1 && !CheckEnd(S, "INPUTS"))
            {
                if (S[1] == "INPUT")
                    ReadInput(R, Inputs[n++], fAddAlarmPoints);
                else if (S[1] == "SUPINPUT")
                    ReadSupervisedInput(R, Inputs[n++] as SupervisedInput, fAddAlarmPoints);
                else if (S[1] == "KEYINPUT")
                    ReadKeyInput(R, Inputs[n++] as KeyInput, fAddAlarmPoints);
                S = NextLine(R);
            }
        }

        /// <summary>
        /// Delegates to Compiling.Parser.ToShortCodes and returns its result unchanged.
        /// </summary>
        string ToShortCodes(string ce)
        {
            return Compiling.Parser.ToShortCodes(ce);
        }
    }
}
