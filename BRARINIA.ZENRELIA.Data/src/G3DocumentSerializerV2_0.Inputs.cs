/*
 * Writes and reads the input blocks of the G3 text document. WriteInputs emits a START INPUTS list
 * and sends each SupervisedInput to WriteSupervisedInput and every other input to WriteInput. A
 * supervised block records name, id, logic, type id, supervision flag and interlocking index, then
 * one trigger, either as a nested alarm-point list or as a single reference line. ReadInputs does
 * the reverse over an array whose slots already hold objects, choosing ReadInput or
 * ReadSupervisedInput from the second token of each START line. Triggers are rebuilt as new
 * alarm-point objects, as lookups in _Doc, or as an activate-output trigger created through
 * EBLObjectFactory. The overloads without a stream argument forward to the same methods with _SW
 * or SR.
 */
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Tasks;
using System;
using System.IO;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// This class is used to Serializes and Deseralizes a G3 standard document. It implements interface IDocumentSerializer.
    /// </summary>
    public partial class G3DocumentSerializerV2_0 : IDocumentSerializer
    {
        /// <summary>
        /// The trigger is written by testing its runtime type. A null trigger, or one matching none
        /// of the tests, gets no trigger line, and reading such a block leaves Trigger untouched.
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

            // The first matching test wins. Where one trigger type derives from another, the more
            // specific test has to stay above the general AlarmPoint test, or the trigger would be
            // written under the ALARMPOINTS keyword and read back as a plain AlarmPoint.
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
                // External faults and technical warnings are stored by Id only. The readers
                // resolve them again through _Doc.FindExternalFault and _Doc.FindTechnicalWarning.
                W.WriteLine(Indent + "\tEXTERNALFAULT " + (I.Trigger as ExternalFault).Id.ToString());
            }
            else if (I.Trigger is TechnicalWarning)
            {
                W.WriteLine(Indent + "\tTECHNICALWARNING " + (I.Trigger as TechnicalWarning).Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                // Time channels are stored by Name, and the readers look them up with
                // _Doc.FindTimeChannel(Line[1]).
                W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput t = (TriggerActivateOutput)I.Trigger;
                // A missing selected output is written as the value 0. The readers treat "0" as
                // "no address" and leave OutputEBLAddress unset.
                if (t.SelectedOutput == null)
                {
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    // Only the EBL address string is stored. Reading it back sets OutputEBLAddress
                    // on a newly created trigger rather than restoring an output object.
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + t.SelectedOutput.EBLAddress);
                }
            }

            W.WriteLine(Indent + "END SUPINPUT");
        }

        private void WriteInputs(Input[] Inputs, string Indent)
        {
            WriteInputs(_SW, Inputs, Indent);
        }

        /// <summary>
        /// SupervisedInput is tested first, so supervised inputs get the SUPINPUT block with its
        /// SUP line and trigger. All other inputs are handed to WriteInput.
        /// </summary>
        private void WriteInputs(StreamWriter W, Input[] Inputs, string Indent)
        {
            W.WriteLine(Indent + "START INPUTS");
            foreach (Input I in Inputs)
            {
                if (I is SupervisedInput)
                {
                    WriteSupervisedInput(W, (SupervisedInput)I, Indent + "\t");
                }
                else
                {
                    WriteInput(W, I, Indent + "\t");
                }
            }
            W.WriteLine(Indent + "END INPUTS");
        }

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
        /// Reads one INPUT block into an existing object, matching each line by its first token
        /// until the END INPUT line. Keywords it does not know are skipped, and fields without a
        /// line keep their values, except InterlockingIndex.
        /// </summary>
        private void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
        {
            bool fAct = false;
            uint Id = 0;
            int InterlockIndex = 0;
            string Name = string.Empty;

            string[] Line = NextLine(R);

            // Set before the loop so that a block without an IX line ends with 1023, while an IX
            // line overrides it.
            I.InterlockingIndex = 1023;

            while (Line.Length > 0 && !CheckEnd(Line, "INPUT"))
            {
                if (Line[0] == "ID")
                {
                    Assign(ref Id, Line);
                    I.Id = Id;
                }
                else if (Line[0] == "NAME")
                {
                    Assign(ref Name, Line);
                    I.Name = Name;
                }
                else if (Line[0] == "LOGIC")
                {
                    Assign(ref fAct, Line);
                    I.Activation = fAct;
                }
                else if (Line[0] == "TYPE")
                {
                    // Id is reused here. The stored value is the input type's Id, as
                    // WriteSupervisedInput writes it, and Application.Instance.GetInputType turns
                    // it back into a type object.
                    Assign(ref Id, Line);
                    I.Type = Application.Instance.GetInputType(Id);
                }
                else if (Line[0] == "IX")
                {
                    Assign(ref InterlockIndex, Line);
                    I.InterlockingIndex = InterlockIndex;
                }
                else if (Line[0] == "EXTERNALTIMECHANNEL")
                {
                    // Parent is set only when the lookup finds something. An unknown name leaves
                    // Trigger as whatever the lookup returned.
                    I.Trigger = _Doc.FindTimeChannel(Line[1]);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (Line[0] == "EXTERNALFAULT")
                {
                    // uint.Parse throws on a token that is not a plain unsigned number, e.g. "-1"
                    // or "4294967296", which aborts reading the rest of the block.
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(Line[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (Line[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(Line[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (Line[0] == "ACTIVATEDOUTPUT")
                {
                    // The trigger is always created, even for the value "0". In that case it
                    // simply has no OutputEBLAddress.
                    TriggerActivateOutput O = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (Line[1] != "0")
                    {
                        O.OutputEBLAddress = Line[1];
                    }
                    O.Parent = I;
                    I.Trigger = O;
                }
                else if (Line[0] == "START")
                {
                    // A nested alarm-point list creates a fresh trigger whose Parent is this
                    // input, then fills it through a one-element array. That list reader stops
                    // after the first block and has already read the list's END line, so the next
                    // NextLine here continues with this input's remaining lines.
                    if (Line[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (Line[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (Line[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                Line = NextLine(R);
            }
        }

        /// <summary>
        /// Mirrors ReadInput but ends at END SUPINPUT and also reads the SUP flag.
        /// InterlockingIndex again defaults to 1023 when there is no IX line.
        /// </summary>
        private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
        {
            bool fAct = false;
            uint Id = 0;
            int InterlockIndex = 0;
            string Name = string.Empty;

            string[] Line = NextLine(R);

            I.InterlockingIndex = 1023;

            while (Line.Length != 0 && !CheckEnd(Line, "SUPINPUT"))
            {
                if (Line[0] == "ID")
                {
                    Assign(ref Id, Line);
                    I.Id = Id;
                }
                else if (Line[0] == "NAME")
                {
                    Assign(ref Name, Line);
                    I.Name = Name;
                }
                else if (Line[0] == "LOGIC")
                {
                    Assign(ref fAct, Line);
                    I.Activation = fAct;
                }
                else if (Line[0] == "TYPE")
                {
                    Assign(ref Id, Line);
                    I.Type = Application.Instance.GetInputType(Id);
                }
                else if (Line[0] == "SUP")
                {
                    // fAct is shared by LOGIC and SUP. Each branch assigns it just before copying
                    // it to its own property.
                    Assign(ref fAct, Line);
                    I.Supervised = fAct;
                }
                else if (Line[0] == "IX")
                {
                    Assign(ref InterlockIndex, Line);
                    I.InterlockingIndex = InterlockIndex;
                }
                else if (Line[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(Line[1]);
                }
                else if (Line[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(Line[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (Line[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(Line[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (Line[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput O = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (Line[1] != "0")
                    {
                        O.OutputEBLAddress = Line[1];
                    }
                    O.Parent = I;
                    I.Trigger = O;
                }
                else if (Line[0] == "START")
                {
                    if (Line[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (Line[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (Line[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                Line = NextLine(R);
            }
        }

        /// <summary>
        /// The array must already hold objects, in the same order and of matching kinds as the
        /// blocks in the file. Each START INPUT or START SUPINPUT line takes the next slot, so more
        /// blocks than slots throws IndexOutOfRangeException. Line.Length &gt; 1 guards the Line[1]
        /// tests, so a one-token line also ends the loop.
        /// </summary>
        private void ReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
        {
            string[] Line = NextLine(R);

            int ix = 0;

            while (Line.Length > 1 && !CheckEnd(Line, "INPUTS"))
            {
                if (Line[1] == "INPUT")
                {
                    ReadInput(R, Inputs[ix++], fAddAlarmPoints);
                }
                else if (Line[1] == "SUPINPUT")
                {
                    // The cast throws InvalidCastException if this slot does not hold a
                    // SupervisedInput.
                    ReadSupervisedInput(R, (SupervisedInput)Inputs[ix++], fAddAlarmPoints);
                }
                Line = NextLine(R);
            }
        }
    }
}
