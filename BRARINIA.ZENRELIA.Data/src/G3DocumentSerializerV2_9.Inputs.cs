/*
 * Writes a document's inputs as nested START/END text blocks, indented with tabs, and reads those
 * blocks back into input objects that already exist. WriteInputs picks a block kind from each
 * input's runtime type. Each writer emits keyword/value lines, then at most one line or nested
 * block that describes the input's trigger. The readers walk the same blocks token by token and
 * set properties as keywords arrive. They resolve triggers against the document being loaded
 * through _Doc, and a lookup that finds nothing leaves the trigger null. The overloads without a
 * reader argument read from the shared SR stream.
 */
using System;
using System.IO;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using BRARINIA.ZENRELIA.Types;
using static System.String;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_9 : IDocumentSerializer
    {
        /// <summary>
        /// Emits one plain input block: header lines, then at most one trigger description, then
        /// END INPUT. Header values are joined by string concatenation, so a bool Activation prints
        /// as True or False. Example with Indent "\t": the block opens with "\tSTART INPUT", the
        /// fields start with "\t\t", and a nested alarm point writer is given "\t\t" as its indent.
        /// </summary>
        private void WriteInput(Input I, string Indent)
        {
            WL(Indent + "START INPUT");
            WL(Indent + "\t" + "NAME " + I.Name);
            WL(Indent + "\t" + "ID " + I.Id);
            WL(Indent + "\t" + "LOGIC " + I.Activation);
            WL(Indent + "\t" + "TYPE " + I.Type.Id);
            WL(Indent + "\t" + "IX " + I.InterlockingIndex);

            // The branches are tested in order and only the first match is written, so the
            // specific alarm point kinds come before the AlarmPoint test. Moving them below it
            // would change which tag a trigger that passes several tests is saved under. A null
            // Trigger matches no test, so the block holds only header lines.
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                WriteZoneLineAlarmPoints(new[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                // The pre-alarm point is handed over as AlarmPoint. The reader recognises it by a
                // START PREALARMPOINTS line and recreates it as a PreAlarmPoint.
                WritePreAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                // External faults and technical warnings are saved by Id and found again by id on
                // read. Time channels are saved by Name and found again by name, so a time channel
                // is relinked only if its name is unchanged.
                WL(Indent + "\t" + "EXTERNALFAULT " + ((ExternalFault)I.Trigger).Id);
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent + "\t" + "TECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id);
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                WL(Indent + "\t" + "EXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                var o = ((TriggerActivateOutput)I.Trigger);

                // A trigger with no selected output is written as 0. ReadInput treats a value of 0
                // as leaving OutputEBLAddress unset, so an address that was literally "0" would be
                // read back as no output.
                if (o.SelectedOutput == null)
                    WL(Indent + "\t" + "ACTIVATEDOUTPUT 0");
                else
                    WL(Indent + "\t" + "ACTIVATEDOUTPUT " + o.SelectedOutput.EBLAddress);
            }
            else if (I.Type.Id == 33 && I.Trigger != null)
            //TypeID 33 = Fan Control fault». 
            {
                // This branch is reached only when the trigger matched none of the earlier types.
                // If the trigger's Tag is not a FanControl, no trigger line is written and the
                // reader leaves Trigger unset for this input.
                if (I.Trigger.Tag is FanControl fc)
                {
                    WL(Indent + "\t" + "FANCONTROL " + fc.SystemGlobalFanControlId);
                }
            }
            else if (I.Type.Id == 34 && I.Trigger != null)
            //TypeID 34 = Fan Control Fan «Phase fault». 
            {
                // The phase fault is saved by the trigger's Name. On read, the value token is
                // checked for before it is used, so a line with only the keyword is accepted.
                WL(Indent + "\t" + "FANPHASEFAULT " + I.Trigger.Name);
            }

            WL(Indent + "END INPUT");
        }

        /// <summary>
        /// Uses the same layout as WriteInput, adds SUP and SUPERVISIONMODE before IX, and tags the
        /// block SUPINPUT so that ReadInputs sends it to ReadSupervisedInput. SupervisionMode is
        /// written by string concatenation, which gives the enum member name that Enum.Parse in the
        /// reader expects.
        /// </summary>
        private void WriteSupervisedInput(SupervisedInput I, string Indent)
        {
            WL(Indent + "START SUPINPUT");
            WL(Indent + "\t" + "NAME " + I.Name);
            WL(Indent + "\t" + "ID " + I.Id);
            WL(Indent + "\t" + "LOGIC " + I.Activation);
            WL(Indent + "\t" + "TYPE " + I.Type.Id);
            WL(Indent + "\t" + "SUP " + I.Supervised);
            WL(Indent + "\t" + "SUPERVISIONMODE " + I.SupervisionMode);
            WL(Indent + "\t" + "IX " + I.InterlockingIndex);

            // This trigger dispatch is a copy of WriteInput's. A change to one of the three
            // writers must be repeated in the others and in the readers, otherwise a tag that is
            // written but not read is silently dropped on load.
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                WriteZoneLineAlarmPoints(new[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                WritePreAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                WL(Indent + "\t" + "EXTERNALFAULT " + ((ExternalFault)I.Trigger).Id);
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent + "\t" + "TECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id);
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                WL(Indent + "\t" + "EXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                var o = ((TriggerActivateOutput)I.Trigger);

                if (o.SelectedOutput == null)
                    WL(Indent + "\t" + "ACTIVATEDOUTPUT 0");
                else
                    WL(Indent + "\t" + "ACTIVATEDOUTPUT " + o.SelectedOutput.EBLAddress);
            }
            else if (I.Type.Id == 33 && I.Trigger != null)
            //TypeID 33 = Fan Control fault». 
            {
                if (I.Trigger.Tag is FanControl fc)
                {
                    WL(Indent + "\t" + "FANCONTROL " + fc.SystemGlobalFanControlId);
                }
            }
            else if (I.Type.Id == 34 && I.Trigger != null)
            //TypeID 34 = Fan Control Fan «Phase fault». 
            {
                WL(Indent + "\t" + "FANPHASEFAULT " + I.Trigger.Name);
            }

            WL(Indent + "END SUPINPUT");
        }

        /// <summary>
        /// The key input variant adds LATCHED, taken from Lathced, and AUTOMATICLED, and uses the
        /// KEYINPUT tag that ReadInputs dispatches on.
        /// </summary>
        private void WriteKeyInput(KeyInput I, string Indent)
        {
            WL(Indent + "START KEYINPUT");
            WL(Indent + "\t" + "NAME " + I.Name);
            WL(Indent + "\t" + "ID " + I.Id);
            WL(Indent + "\t" + "LOGIC " + I.Activation);
            WL(Indent + "\t" + "TYPE " + I.Type.Id);
            WL(Indent + "\t" + "LATCHED " + I.Lathced);
            WL(Indent + "\t" + "AUTOMATICLED " + I.AutomaticLED);
            WL(Indent + "\t" + "IX " + I.InterlockingIndex);

            if (I.Trigger is ZoneLineAlarmPoint)
            {
                WriteZoneLineAlarmPoints(new[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is PreAlarmPoint)
            {
                WritePreAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is AlarmPoint)
            {
                WriteAlarmPoints(new[] { I.Trigger as AlarmPoint }, "\t" + Indent);
            }
            else if (I.Trigger is ExternalFault)
            {
                WL(Indent + "\t" + "EXTERNALFAULT " + ((ExternalFault)I.Trigger).Id);
            }
            else if (I.Trigger is TechnicalWarning)
            {
                WL(Indent + "\t" + "TECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id);
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                WL(Indent + "\t" + "EXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                var o = ((TriggerActivateOutput)I.Trigger);

                if (o.SelectedOutput == null)
                    WL(Indent + "\t" + "ACTIVATEDOUTPUT 0");
                else
                    WL(Indent + "\t" + "ACTIVATEDOUTPUT " + o.SelectedOutput.EBLAddress);
            }
            else if (I.Type.Id == 33 && I.Trigger != null)
            //TypeID 33 = Fan Control fault». 
            {
                if (I.Trigger.Tag is FanControl fc)
                {
                    WL(Indent + "\t" + "FANCONTROL " + fc.SystemGlobalFanControlId);
                }
            }
            else if (I.Type.Id == 34 && I.Trigger != null)
            //TypeID 34 = Fan Control Fan «Phase fault». 
            {
                WL(Indent + "\t" + "FANPHASEFAULT " + I.Trigger.Name);
            }

            WL(Indent + "END KEYINPUT");
        }

        /// <summary>
        /// Wraps all inputs in one INPUTS block and indents each child one tab deeper. An input
        /// that is neither SupervisedInput nor KeyInput gets the plain INPUT block. The tag chosen
        /// here decides which reader and which cast ReadInputs uses later. Inputs are written in
        /// array order, which ReadInputs relies on because it fills its array by position.
        /// </summary>
        private void WriteInputs(Input[] Inputs, string Indent)
        {
            WL(Indent + "START INPUTS");

            foreach (var I in Inputs)
            {
                if (I is SupervisedInput)
                {
                    WriteSupervisedInput((SupervisedInput)I, Indent + "\t");
                }
                else if (I is KeyInput)
                {
                    WriteKeyInput((KeyInput)I, Indent + "\t");
                }
                else
                {
                    WriteInput(I, Indent + "\t");
                }
            }

            WL(Indent + "END INPUTS");
        }

        /// <summary>
        /// These overloads read from the shared SR reader. They must be called while SR is
        /// positioned just after the matching START line, because each one consumes lines up to the
        /// block's END.
        /// </summary>
        private void ReadInput(Input I, bool fAddAlarmPoints) { ReadInput(SR, I, fAddAlarmPoints); }

        private void ReadSupervisedInput(SupervisedInput I, bool fAddAlarmPoints)
        {
            ReadSupervisedInput(SR, I, fAddAlarmPoints);
        }

        private void ReadKeyInput(KeyInput I, bool fAddAlarmPoints) { ReadKeyInput(SR, I, fAddAlarmPoints); }
        private void ReadInputs(Input[] Inputs, bool fAddAlarmPoints) { ReadInputs(SR, Inputs, fAddAlarmPoints); }

        /// <summary>
        /// Fills an existing Input from token arrays until the END INPUT line, or until a line
        /// yields no tokens. line[0] is the keyword and line[1] is its value. Keywords that are not
        /// recognised are skipped without error.
        /// </summary>
        private void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
        {
            var A = false;
            // ID is shared by the ID and TYPE keywords. Each branch copies the value out straight
            // after Assign, so the reuse is harmless only while that copy stays immediately after
            // it.
            uint ID = 0;
            var IX = 0;
            var Name = Empty;
            var line = NextLine(R);
            // This default applies when the block has no IX line; a later IX line overwrites it.
            I.InterlockingIndex = 1023;
            while (line.Length != 0 && !CheckEnd(line, "INPUT"))
            {
                if (line[0] == "ID")
                {
                    Assign(ref ID, line);
                    I.Id = ID;
                }
                else if (line[0] == "NAME")
                {
                    Assign(ref Name, line);
                    I.Name = Name;
                }
                else if (line[0] == "LOGIC")
                {
                    Assign(ref A, line);
                    I.Activation = A;
                }
                else if (line[0] == "TYPE")
                {
                    Assign(ref ID, line);
                    // The type is looked up by its numeric id, which matches the TYPE value that
                    // the writers take from Type.Id.
                    I.Type = Application.Instance.GetInputType(ID);
                }
                else if (line[0] == "IX")
                {
                    Assign(ref IX, line);
                    I.InterlockingIndex = IX;
                }
                else if (line[0] == "EXTERNALTIMECHANNEL")
                {
                    // The channel is looked up by name. If no time channel matches, Trigger
                    // becomes null and any trigger set earlier in this block is replaced.
                    I.Trigger = _Doc.FindTimeChannel(line[1]);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (line[0] == "EXTERNALFAULT")
                {
                    // uint.Parse throws on a non-numeric value and a missing line[1] throws
                    // IndexOutOfRangeException; either one aborts the whole read.
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(line[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (line[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(line[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (line[0] == "ACTIVATEDOUTPUT")
                {
                    // A new trigger is built rather than looked up. Only the address text is
                    // stored here, not a reference to an output object.
                    var trigger = EBLObjectFactory.Instance.CreateTriggerActivateOutput();
                    if (line[1] != "0")
                        trigger.OutputEBLAddress = line[1];
                    trigger.Parent = I;
                    I.Trigger = trigger;
                }
                else if (line[0] == "FANCONTROL")
                //Type 33 «Fan Control fault»
                {
                    // The holder records only the id that was written from
                    // SystemGlobalFanControlId; no FanControl object is looked up here.
                    var fancontrol = EBLObjectFactory.Instance.CreateFanControlHolder();
                    fancontrol.Parent = I;
                    fancontrol.Id = uint.Parse(line[1]);

                    I.Trigger = fancontrol;
                }
                else if (line[0] == "FANPHASEFAULT")
                //Type 34 «Fan Control phase fault»
                {
                    // When no phase fault has this name, Trigger is left null and no parent is
                    // set.
                    I.Trigger = _Doc.FindFanPhaseFault(line.Length > 1 ? line[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (line[0] == "START")
                {
                    // For a nested alarm point block, the point is created with its Parent already
                    // set and assigned as Trigger. The matching reader then fills it from the
                    // following lines. A START line with any other second token is ignored, and
                    // line[1] must exist or this throws.
                    if (line[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint { Parent = I };
                        ReadAlarmPoints(new[] { I.Trigger as AlarmPoint });
                    }
                    else if (line[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint { Parent = I };
                        ReadPreAlarmPoints(new[] { I.Trigger as AlarmPoint });
                    }
                    else if (line[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint { Parent = I };
                        ReadZoneLineAlarmPoints(new[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }

                line = NextLine(R);
            }
        }

        /// <summary>
        /// Parses a SUPINPUT block the same way as ReadInput, plus SUP and SUPERVISIONMODE. The
        /// local A is reused for LOGIC and SUP, and each value is copied out at once.
        /// </summary>
        private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
        {
            var A = false;
            uint ID = 0;
            var IX = 0;
            var Name = Empty;
            var line = NextLine(R);
            I.InterlockingIndex = 1023;
            while (line.Length != 0 && !CheckEnd(line, "SUPINPUT"))
            {
                if (line[0] == "ID")
                {
                    Assign(ref ID, line);
                    I.Id = ID;
                }
                else if (line[0] == "NAME")
                {
                    Assign(ref Name, line);
                    I.Name = Name;
                }
                else if (line[0] == "LOGIC")
                {
                    Assign(ref A, line);
                    I.Activation = A;
                }
                else if (line[0] == "TYPE")
                {
                    Assign(ref ID, line);
                    I.Type = Application.Instance.GetInputType(ID);
                }
                else if (line[0] == "SUP")
                {
                    Assign(ref A, line);
                    I.Supervised = A;
                }
                else if (line[0] == "SUPERVISIONMODE")
                {
                    // Enum.Parse expects a member name as written by WriteSupervisedInput and
                    // throws ArgumentException for a name it does not know, which fails the load.
                    I.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), line[1]);
                }
                else if (line[0] == "IX")
                {
                    Assign(ref IX, line);
                    I.InterlockingIndex = IX;
                }
                else if (line[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(line[1]);
                }
                else if (line[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(line[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (line[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(line[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (line[0] == "ACTIVATEDOUTPUT")
                {
                    var trigger = EBLObjectFactory.Instance.CreateTriggerActivateOutput();
                    if (line[1] != "0")
                        trigger.OutputEBLAddress = line[1];
                    trigger.Parent = I;
                    I.Trigger = trigger;
                }
                else if (line[0] == "FANCONTROL")
                //Type 33 «Fan Control fault»
                {
                    var fancontrol = EBLObjectFactory.Instance.CreateFanControlHolder();
                    fancontrol.Parent = I;
                    fancontrol.Id = uint.Parse(line[1]);

                    I.Trigger = fancontrol;
                }
                else if (line[0] == "FANPHASEFAULT")
                //Type 34 «Fan Control phase fault»
                {
                    I.Trigger = _Doc.FindFanPhaseFault(line.Length > 1 ? line[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint { Parent = I };
                        ReadAlarmPoints(new[] { I.Trigger as AlarmPoint });
                    }
                    else if (line[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint { Parent = I };
                        ReadPreAlarmPoints(new[] { I.Trigger as AlarmPoint });
                    }
                    else if (line[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint { Parent = I };
                        ReadZoneLineAlarmPoints(new[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }

                line = NextLine(R);
            }
        }

        /// <summary>
        /// Parses a KEYINPUT block the same way, plus LATCHED and AUTOMATICLED. A is reused for
        /// LOGIC, LATCHED and AUTOMATICLED, and B holds the IX value.
        /// </summary>
        private void ReadKeyInput(StreamReader R, KeyInput I, bool fAddAlarmPoints)
        {
            var A = false;
            uint ID = 0;
            var B = 0;
            var Name = Empty;
            var line = NextLine(R);
            I.InterlockingIndex = 1023;
            while (line.Length != 0 && !CheckEnd(line, "KEYINPUT"))
            {
                if (line[0] == "ID")
                {
                    Assign(ref ID, line);
                    I.Id = ID;
                }
                else if (line[0] == "NAME")
                {
                    Assign(ref Name, line);
                    I.Name = Name;
                }
                else if (line[0] == "LOGIC")
                {
                    Assign(ref A, line);
                    I.Activation = A;
                }
                else if (line[0] == "TYPE")
                {
                    Assign(ref ID, line);
                    I.Type = Application.Instance.GetInputType(ID);
                }
                else if (line[0] == "LATCHED")
                {
                    Assign(ref A, line);
                    I.Lathced = A;
                }
                else if (line[0] == "AUTOMATICLED")
                {
                    Assign(ref A, line);
                    I.AutomaticLED = A;
                }
                else if (line[0] == "IX")
                {
                    Assign(ref B, line);
                    I.InterlockingIndex = B;
                }
                else if (line[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(line[1]);
                }
                else if (line[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(line[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (line[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(line[1]));
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (line[0] == "ACTIVATEDOUTPUT")
                {
                    var trigger = EBLObjectFactory.Instance.CreateTriggerActivateOutput();
                    if (line[1] != "0")
                        trigger.OutputEBLAddress = line[1];
                    trigger.Parent = I;
                    I.Trigger = trigger;
                }
                else if (line[0] == "FANCONTROL")
                //Type 33 «Fan Control fault»
                {
                    var fancontrol = EBLObjectFactory.Instance.CreateFanControlHolder();
                    fancontrol.Parent = I;
                    fancontrol.Id = uint.Parse(line[1]);

                    I.Trigger = fancontrol;
                }
                else if (line[0] == "FANPHASEFAULT")
                //Type 34 «Fan Control phase fault»
                {
                    I.Trigger = _Doc.FindFanPhaseFault(line.Length > 1 ? line[1] : string.Empty);
                    if (I.Trigger != null)
                        I.Trigger.Parent = I;
                }
                else if (line[0] == "START")
                {
                    if (line[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint { Parent = I };
                        ReadAlarmPoints(new[] { I.Trigger as AlarmPoint });
                    }
                    else if (line[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint { Parent = I };
                        ReadPreAlarmPoints(new[] { I.Trigger as AlarmPoint });
                    }
                    else if (line[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint { Parent = I };
                        ReadZoneLineAlarmPoints(new[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }

                line = NextLine(R);
            }
        }

        /// <summary>
        /// Reads an INPUTS block into an array that already exists, giving each child block to the
        /// next element in order. The array must already hold objects of the right runtime type in
        /// file order. A SUPINPUT or KEYINPUT block that reaches an element of another type throws
        /// InvalidCastException, and more blocks than elements throws IndexOutOfRangeException.
        /// </summary>
        private void ReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
        {
            var line = NextLine(R);
            var i = 0;
            // At least two tokens are required so that line[1] can be read; a line such as START
            // INPUT dispatches on its second token. A line with only one token ends the loop
            // early.
            while (line.Length > 1 && !CheckEnd(line, "INPUTS"))
            {
                if (line[1] == "INPUT")
                {
                    // i advances only when a child block is actually read, so it always equals the
                    // number of child blocks consumed. Lines with any other second token leave i
                    // unchanged.
                    ReadInput(R, Inputs[i++], fAddAlarmPoints);
                }
                else if (line[1] == "SUPINPUT")
                {
                    ReadSupervisedInput(R, (SupervisedInput)Inputs[i++], fAddAlarmPoints);
                }
                else if (line[1] == "KEYINPUT")
                {
                    ReadKeyInput(R, (KeyInput)Inputs[i++], fAddAlarmPoints);
                }

                line = NextLine(R);
            }
        }

        /// <summary>
        /// Passes the text straight to Parser.ToShortCodes and returns its result unchanged.
        /// </summary>
        private string ToShortCodes(string ce)
        {
            return Parser.ToShortCodes(ce);
        }
    }
}
