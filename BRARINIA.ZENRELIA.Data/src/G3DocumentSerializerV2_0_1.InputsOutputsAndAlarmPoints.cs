/*
 * Serializes a document's inputs, outputs and alarm points to and from a line-based text format.
 * Each object is a block that opens with "START tag" and closes with "END tag", holds one "KEY
 * value" line per field, and is indented one tab per nesting level. Writers emit the fields in a
 * fixed order. Readers take lines from NextLine, act on the first token, skip keys they don't know
 * and stop at the matching END tag, so field order doesn't matter when reading. Readers fill
 * arrays of objects that already exist, in file order; faults, warnings, time channels and signal
 * periods are written as an id or name and looked up again through _Doc.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using System;
using System.Collections.Generic;
using System.IO;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Common;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IO;
using Debug = BRARINIA.ZENRELIA.Debug;
using static BRARINIA.ZENRELIA.Data.EBLObjectFactory;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_0_1 : IDocumentSerializer
    {
        #region Write Document

        #region Write Inputs

        #region Write Supervised Input
        /// <summary>
        /// Writes one SUPINPUT block: the scalar fields first, then at most one trigger line or
        /// nested trigger block, chosen by the trigger's runtime type. Booleans come out as "True"
        /// or "False" through ToString. TYPE holds the input type's Id, which the readers turn back
        /// into an object through Application.Instance.GetInputType.
        /// </summary>
        private void WriteSupervisedInput(StreamWriter W, SupervisedInput I, string Indent)
        {
            // Child lines get one more tab than the tags; with Indent "\t" this writes "\tSTART
            // SUPINPUT" followed by "\t\tNAME ...".
            W.WriteLine(Indent + "START SUPINPUT");
            W.WriteLine(Indent + "\tNAME " + I.Name);
            W.WriteLine(Indent + "\tID " + I.Id.ToString());
            W.WriteLine(Indent + "\tLOGIC " + I.Activation.ToString());
            W.WriteLine(Indent + "\tTYPE " + I.Type.Id.ToString());
            W.WriteLine(Indent + "\tSUP " + I.Supervised.ToString());
            W.WriteLine(Indent + "\tIX " + I.InterlockingIndex.ToString());

            // ZoneLineAlarmPoint is tested first, then PreAlarmPoint before AlarmPoint. The
            // PreAlarmPoint branch hands its trigger on as an AlarmPoint. If PreAlarmPoint derives
            // from AlarmPoint, as that cast implies, swapping the last two tests would tag it
            // ALARMPOINTS, and the readers would then rebuild it as a plain AlarmPoint.
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                // The nested block sits one tab deeper than the SUPINPUT tags, level with the
                // fields. The alarm-point writers write through the shared _SW writer rather than
                // W.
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
                // Faults and warnings are stored by Id, and time channels by Name. The readers
                // resolve them through _Doc.FindExternalFault, FindTechnicalWarning and
                // FindTimeChannel.
                W.WriteLine(Indent + "\tEXTERNALFAULT " + I.Trigger.Id.ToString());
            }
            else if (I.Trigger is TechnicalWarning)
            {
                W.WriteLine(Indent + "\tTECHNICALWARNING " + I.Trigger.Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput T = (TriggerActivateOutput)I.Trigger;
                // "0" marks an activate-output trigger with no output selected. On reading, "0"
                // leaves OutputEBLAddress unset, and any other token is stored as the address.
                if (T.SelectedOutput == null)
                {
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + T.SelectedOutput.EBLAddress);
                }
            }

            // A null trigger, or one whose type none of the tests match, writes no trigger line,
            // so the block holds only the scalar fields.
            W.WriteLine(Indent + "END SUPINPUT");
        }
        #endregion

        /// <summary>
        /// Forwards to the shared _SW writer.
        /// </summary>
        private void WriteInputs(Input[] Inputs, String Indent)
        {
            WriteInputs(_SW, Inputs, Indent);
        }

        /// <summary>
        /// Wraps the inputs in an INPUTS block and indents each child one tab deeper. With Indent
        /// "" the output is "START INPUTS", then "\tSTART SUPINPUT" or the WriteInput block, then
        /// "END INPUTS".
        /// </summary>
        private void WriteInputs(StreamWriter W, Input[] Inputs, String Indent)
        {
            W.WriteLine(Indent + "START INPUTS");
            foreach (Input Input in Inputs)
            {
                // Supervised inputs get a SUPINPUT block. Every other input goes to WriteInput,
                // whose block ReadInputs expects to be tagged INPUT.
                if (Input is SupervisedInput)
                {
                    WriteSupervisedInput(W, (Input as SupervisedInput), Indent + "\t");
                }
                else
                {
                    WriteInput(W, Input, Indent + "\t");
                }
            }
            W.WriteLine(Indent + "END INPUTS");
        }

        #endregion

        #region Read Inputs

        #region Read Input
        /// <summary>
        /// Like the two overloads below it, this forwards to the file-based reader using the shared
        /// SR reader.
        /// </summary>
        private void ReadInput(Input I, Boolean fAddAlarmPoints)
        {
            ReadInput(SR, I, fAddAlarmPoints);
        }
        #endregion

        #region Read Supervised Input
        private void ReadSupervisedInput(SupervisedInput I, Boolean fAddAlarmPoints)
        {
            ReadSupervisedInput(SR, I, fAddAlarmPoints);
        }
        #endregion

        #region Read Inputs (List)
        private void ReadInputs(Input[] Inputs, Boolean fAddAlarmPoints)
        {
            ReadInputs(SR, Inputs, fAddAlarmPoints);
        }
        #endregion

        #region Read Inputs (File)
        /// <summary>
        /// Fills an existing Input from the lines after its START INPUT line, up to END INPUT.
        /// ReadInputs has already consumed that START line. Each line is matched on its first
        /// token, and unknown keys fall through the chain unhandled.
        /// </summary>
        private void ReadInput(StreamReader R, Input I, Boolean fAddAlarmPoints)
        {
            // Scratch targets for Assign. U serves both ID and TYPE, and each key copies the value
            // out straight after assigning, so reusing them is harmless.
            Boolean V = false;
            UInt32 U = 0;
            Int32 i = 0;
            String S = String.Empty;
            String[] Tokens = NextLine(R);

            // Preset so that a block without an IX line keeps 1023; an IX line later in the block
            // overwrites it.
            I.InterlockingIndex = 1023;

            // Stops at END INPUT or when NextLine returns an empty array. The increment reads the
            // next line after every handled key, including after a nested block reader has
            // consumed its own lines.
            for (; Tokens.Length != 0 && !CheckEnd(Tokens, "INPUT"); Tokens = NextLine(R))
            {
                if (Tokens[0] == "ID")
                {
                    Assign(ref U, Tokens);
                    I.Id = U;
                }
                else if (Tokens[0] == "NAME")
                {
                    Assign(ref S, Tokens);
                    I.Name = S;
                }
                else if (Tokens[0] == "LOGIC")
                {
                    Assign(ref V, Tokens);
                    I.Activation = V;
                }
                else if (Tokens[0] == "TYPE")
                {
                    Assign(ref U, Tokens);
                    I.Type = Application.Instance.GetInputType(U);
                }
                else if (Tokens[0] == "IX")
                {
                    Assign(ref i, Tokens);
                    I.InterlockingIndex = i;
                }
                else if (Tokens[0] == "EXTERNALTIMECHANNEL")
                {
                    // The lookup can return null, and in that case Trigger is set to null. Parent
                    // is linked back to the input only when an object is found.
                    I.Trigger = _Doc.FindTimeChannel(Tokens[1]);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (Tokens[0] == "EXTERNALFAULT")
                {
                    // uint.Parse throws a FormatException if the id token isn't a plain unsigned
                    // number.
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(Tokens[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (Tokens[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(Tokens[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (Tokens[0] == "ACTIVATEDOUTPUT")
                {
                    // A new trigger is created for each ACTIVATEDOUTPUT line. Only the address
                    // string from the file is stored on it here.
                    TriggerActivateOutput T = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (Tokens[1] != "0" )
                    {
                        T.OutputEBLAddress = Tokens[1];
                    }
                    T.Parent = I;
                    I.Trigger = T;
                }
                else if (Tokens[0] == "START")
                {
                    // A nested block's START line first creates the trigger with Parent set, then
                    // passes it in a one-element array to the block reader, which fills it. For
                    // START ALARMPOINTS, ReadAlarmPoints reads START ALARMPOINT, the fields and
                    // END ALARMPOINT. Its increment then reads END ALARMPOINTS, and i = 1 ends its
                    // loop, so this loop resumes at the line after the whole block.
                    if (Tokens[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (Tokens[1] == "PREALARMPOINTS")
                    {
                        // A PreAlarmPoint is filled through the AlarmPoint reader. Only the
                        // wrapper tag, which ReadPreAlarmPoints expects as END PREALARMPOINTS,
                        // differs from the ALARMPOINTS case.
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (Tokens[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
            }
        }

        /// <summary>
        /// Works like ReadInput, but for SUPINPUT blocks ending at END SUPINPUT, and with the extra
        /// SUP key. The keys match those written by WriteSupervisedInput.
        /// </summary>
        private void ReadSupervisedInput(StreamReader R, SupervisedInput I, Boolean fAddAlarmPoints)
        {
            Boolean V = false;
            UInt32 U = 0;
            Int32 i = 0;
            String S = String.Empty;
            String[] Tokens = NextLine(R);

            // Same 1023 default as ReadInput, kept when the block has no IX line.
            I.InterlockingIndex = 1023;

            for (; Tokens.Length != 0 && !CheckEnd(Tokens, "SUPINPUT"); Tokens = NextLine(R))
            {
                if (Tokens[0] == "ID")
                {
                    Assign(ref U, Tokens);
                    I.Id = U;
                }
                else if (Tokens[0] == "NAME")
                {
                    Assign(ref S, Tokens);
                    I.Name = S;
                }
                else if (Tokens[0] == "LOGIC")
                {
                    Assign(ref V, Tokens);
                    I.Activation = V;
                }
                else if (Tokens[0] == "TYPE")
                {
                    Assign(ref U, Tokens);
                    I.Type = Application.Instance.GetInputType(U);
                }
                else if (Tokens[0] == "SUP")
                {
                    // Supervised inputs use the key SUP, while supervised voltage outputs use
                    // SUPERVISED; each reader matches only its own spelling.
                    Assign(ref V, Tokens);
                    I.Supervised = V;
                }
                else if (Tokens[0] == "IX")
                {
                    Assign(ref i, Tokens);
                    I.InterlockingIndex = i;
                }
                else if (Tokens[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(Tokens[1]);
                }
                else if (Tokens[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(uint.Parse(Tokens[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (Tokens[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(uint.Parse(Tokens[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (Tokens[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput T = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (Tokens[1] != "0")
                    {
                        T.OutputEBLAddress = Tokens[1];
                    }
                    T.Parent = I;
                    I.Trigger = T;
                }
                else if (Tokens[0] == "START")
                {
                    if (Tokens[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (Tokens[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (Tokens[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
            }
        }

        /// <summary>
        /// Fills Inputs in file order, with i counting the blocks read. The array needs at least
        /// one slot per block, and a slot whose block is SUPINPUT must hold a SupervisedInput, or
        /// the cast throws an InvalidCastException. Reading stops at END INPUTS or at any line with
        /// fewer than two tokens.
        /// </summary>
        private void ReadInputs(StreamReader R, Input[] Inputs, Boolean fAddAlarmPoints)
        {
            String[] Tokens = NextLine(R);
            Int32 i = 0;
            for (; Tokens.Length > 1 && !CheckEnd(Tokens, "INPUTS"); Tokens = NextLine(R))
            {
                // Tokens[1] is the tag of a START line. For example, "START SUPINPUT" goes to
                // ReadSupervisedInput, which consumes lines through END SUPINPUT. Lines with any
                // other second token are skipped.
                if (Tokens[1] == "INPUT")
                {
                    ReadInput(R, Inputs[i++], fAddAlarmPoints);
                }
                else if (Tokens[1] == "SUPINPUT")
                {
                    ReadSupervisedInput(R, (SupervisedInput)Inputs[i++], fAddAlarmPoints);
                }
            }
        }
        #endregion

        #endregion

        #region Write Outputs

        /// <summary>
        /// Control expressions are written in Parser's short-code form and expanded again with
        /// FromShortCodes on reading.
        /// </summary>
        private String ToShortCodes(String ce)
        {
            return Parser.ToShortCodes(ce);
        }

        private String FromShortCodes(String ce)
        {
            return Parser.FromShortCodes(ce);
        }

        /// <summary>
        /// This overload and the one below forward to the shared _SW writer.
        /// </summary>
        private void WriteOutput(RelayOutput R, String Indent)
        {
            WriteOutput(_SW, R, Indent);
        }

        private void WriteOutput(SupervisedVoltageOutput S, String Indent)
        {
            WriteOutput(_SW, S, Indent);
        }

        /// <summary>
        /// Writes one RELAYOUTPUT block. The signal period is stored by Name and looked up again
        /// with FindOutputSignalPeriod. TYPE is the value's own ToString, not an Id as it is for
        /// inputs.
        /// </summary>
        private void WriteOutput(StreamWriter W, RelayOutput R, String Indent)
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

        /// <summary>
        /// Same layout as the relay block, plus a SUPERVISED line, and closed by END
        /// SUPERVISEDVOLTAGEOUTPUT.
        /// </summary>
        private void WriteOutput(StreamWriter W, SupervisedVoltageOutput S, String Indent)
        {
            W.WriteLine(Indent + "START SUPERVISEDVOLTAGEOUTPUT");
            W.WriteLine(Indent + "\tNAME " + S.Name);
            W.WriteLine(Indent + "\tID " + S.Id.ToString());
            W.WriteLine(Indent + "\tLOGIC " + S.Activation.ToString());
            W.WriteLine(Indent + "\tOUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
            W.WriteLine(Indent + "\tTYPE " + S.Type.ToString());
            W.WriteLine(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(S.ControlExpression));
            W.WriteLine(Indent + "\tIX " + S.InterlockingIndex.ToString());
            W.WriteLine(Indent + "\tSUPERVISED " + S.Supervised.ToString());
            W.WriteLine(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
        }

        private void WriteOutputs(Output[] Outputs, String Indent)
        {
            WriteOutputs(_SW, Outputs, Indent);
        }

        /// <summary>
        /// Both types are tried with "as", relay first. A null entry, or one of neither type,
        /// writes nothing, so the block can hold fewer children than the array has.
        /// </summary>
        private void WriteOutputs(StreamWriter W, Output[] Outputs, String Indent)
        {
            W.WriteLine(Indent + "START OUTPUTS");
            foreach (Output Output in Outputs)
            {
                RelayOutput R = Output as RelayOutput;
                SupervisedVoltageOutput S = Output as SupervisedVoltageOutput;

                if (R != null)
                {
                    WriteOutput(W, R, Indent + "\t");
                }
                else if (S != null)
                {
                    WriteOutput(W, S, Indent + "\t");
                }
            }
            W.WriteLine(Indent + "END OUTPUTS");
        }

        #endregion

        #region Read Outputs

        /// <summary>
        /// These three overloads forward to the file-based readers using the shared SR reader.
        /// </summary>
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
        /// Fills an existing RelayOutput up to END RELAYOUTPUT. Activation, Type and
        /// ControlExpression are fields passed by ref, so Assign writes them in place; ID, NAME and
        /// IX go through scratch locals. IX defaults to 1023 when absent.
        /// </summary>
        private void ReadOutput(StreamReader R, RelayOutput RO)
        {
            UInt32 U = 0;
            Int32 i = 0;
            String S = String.Empty;

            String[] Tokens = NextLine(R);

            RO.InterlockingIndex = 1023;

            for (; Tokens.Length != 0 && !CheckEnd(Tokens, "RELAYOUTPUT"); Tokens = NextLine(R))
            {
                if (Tokens[0] == "ID")
                {
                    Assign(ref U, Tokens);
                    RO.Id = U;
                }
                else if (Tokens[0] == "NAME")
                {
                    Assign(ref S, Tokens);
                    RO.Name = S;
                }
                else if (Tokens[0] == "LOGIC")
                {
                    Assign(ref RO.Activation, Tokens);
                }
                else if (Tokens[0] == "OUTPUTSIGNALPERIOD")
                {
                    // Resolved by name, matching the SignalPeriod.Name written by WriteOutput.
                    RO.SignalPeriod = _Doc.FindOutputSignalPeriod(Tokens[1]);
                }
                else if (Tokens[0] == "TYPE")
                {
                    Assign(ref RO.Type, Tokens);
                }
                else if (Tokens[0] == "CONTROLEXPRESSION")
                {
                    // The file holds the short-code form, so the field is expanded straight after
                    // the assignment.
                    Assign(ref RO.ControlExpression, Tokens);
                    RO.ControlExpression = FromShortCodes(RO.ControlExpression);
                }
                else if (Tokens[0] == "IX")
                {
                    Assign(ref i, Tokens);
                    RO.InterlockingIndex = i;
                }
            }
        }

        /// <summary>
        /// Same pattern for SUPERVISEDVOLTAGEOUTPUT blocks, with the extra SUPERVISED key assigned
        /// in place.
        /// </summary>
        private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
        {
            UInt32 U = 0;
            Int32 i = 0;
            String S = String.Empty;

            String[] Tokens = NextLine(R);

            SO.InterlockingIndex = 1023;

            for (; Tokens.Length != 0 && !CheckEnd(Tokens, "SUPERVISEDVOLTAGEOUTPUT"); Tokens = NextLine(R))
            {
                if (Tokens[0] == "ID")
                {
                    Assign(ref U, Tokens);
                    SO.Id = U;
                }
                else if (Tokens[0] == "NAME")
                {
                    Assign(ref S, Tokens);
                    SO.Name = S;
                }
                else if (Tokens[0] == "LOGIC")
                {
                    Assign(ref SO.Activation, Tokens);
                }
                else if (Tokens[0] == "SUPERVISED")
                {
                    Assign(ref SO.Supervised, Tokens);
                }
                else if (Tokens[0] == "OUTPUTSIGNALPERIOD")
                {
                    SO.SignalPeriod = _Doc.FindOutputSignalPeriod(Tokens[1]);
                }
                else if (Tokens[0] == "TYPE")
                {
                    Assign(ref SO.Type, Tokens);
                }
                else if (Tokens[0] == "CONTROLEXPRESSION")
                {
                    Assign(ref SO.ControlExpression, Tokens);
                    SO.ControlExpression = FromShortCodes(SO.ControlExpression);
                }
                else if(Tokens[0] == "IX")
                {
                    Assign(ref i, Tokens);
                    SO.InterlockingIndex = i;
                }
            }
        }

        /// <summary>
        /// Fills Outputs in file order. "as" gives null when a slot's type doesn't match the block,
        /// and ReadOutput then throws a NullReferenceException on its first assignment. The array
        /// must therefore be prebuilt with the right type at each position, and reading stops at
        /// END OUTPUTS or at a line with fewer than two tokens.
        /// </summary>
        private void ReadOutputs(StreamReader R, Output[] Outputs)
        {
            String[] Tokens = NextLine(R);
            Int32 i = 0;
            for (; Tokens.Length > 1 && !CheckEnd(Tokens, "OUTPUTS"); Tokens = NextLine(R))
            {
                if (Tokens[1] == "RELAYOUTPUT")
                {
                    ReadOutput(R, Outputs[i++] as RelayOutput);
                }
                else if (Tokens[1] == "SUPERVISEDVOLTAGEOUTPUT")
                {
                    ReadOutput(R, Outputs[i++] as SupervisedVoltageOutput);
                }
            }
        }

        #endregion

        #region Write Alarm Point
        /// <summary>
        /// Writes one ALARMPOINT block through _SW. Each time channel goes through WriteEBLObject,
        /// which receives the whole key prefix including its trailing space, and ReadAlarmPoint
        /// reads it back with AssignTimeChannel.
        /// </summary>
        private void WriteAlarmPoint(AlarmPoint AP, String Indent)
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
        #endregion

        #region Write Alarm Points
        /// <summary>
        /// Alarm points and pre-alarm points share the same inner ALARMPOINT blocks. Only the
        /// wrapper tag differs, and at read time that tag decides whether a PreAlarmPoint or an
        /// AlarmPoint is created.
        /// </summary>
        private void WriteAlarmPoints(AlarmPoint[] AP, String Indent)
        {
            _SW.WriteLine(Indent + "START ALARMPOINTS");
            foreach (AlarmPoint A in AP)
            {
                WriteAlarmPoint(A, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END ALARMPOINTS");
        }

        private void WritePreAlarmPoints(AlarmPoint[] AP, String Indent)
        {
            _SW.WriteLine(Indent + "START PREALARMPOINTS");
            foreach (AlarmPoint A in AP)
            {
                WriteAlarmPoint(A, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END PREALARMPOINTS");
        }

        #endregion

        #region Read Alarm Points
        /// <summary>
        /// Fills one AlarmPoint from lines read with the parameterless NextLine, stopping at a null
        /// or empty result or at END ALARMPOINT. U serves ZONE, ADDRESS and NUMBEROFALARMPOINTS,
        /// and O serves the three time channels. Each value is copied out right after its Assign
        /// call.
        /// </summary>
        private void ReadAlarmPoint(AlarmPoint AP)
        {
            UInt32 U = 0;
            String S = String.Empty;
            Boolean V = false;
            EBLObject O = null;

            for (String[] Tokens = NextLine(); Tokens != null && Tokens.Length > 0 && !CheckEnd(Tokens, "ALARMPOINT"); Tokens = NextLine())
            {
                if (Tokens[0] == "ZONE")
                {
                    Assign(ref U, Tokens);
                    AP.Zone = U;
                }
                else if (Tokens[0] == "ADDRESS")
                {
                    Assign(ref U, Tokens);
                    AP.Address = U;
                }
                else if (Tokens[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref O, Tokens);
                    AP.AlertAnnunciationTimeChannel = O;
                }
                else if (Tokens[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref O, Tokens);
                    AP.DisableTimeChannel = O;
                }
                else if (Tokens[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref O, Tokens);
                    AP.TwoUnitDependentTimeChannel = O;
                }
                else if (Tokens[0] == "DEPENDENT")
                {
                    Assign(ref V, Tokens);
                    AP.Dependent = V;
                }
                else if (Tokens[0] == "DELAYED")
                {
                    Assign(ref V, Tokens);
                    AP.Delayed = V;
                }
                else if (Tokens[0] == "QUIET")
                {
                    Assign(ref V, Tokens);
                    AP.QuietAlarm = V;
                }
                else if (Tokens[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref U, Tokens);
                    AP.NumberOfAlarmPoints = U;
                }
                else if (Tokens[0] == "TEXT")
                {
                    Assign(ref S, Tokens);
                    AP.FreeText = S;
                }
            }
        }

        /// <summary>
        /// Reads at most APList.Length ALARMPOINT blocks, and lines other than START ALARMPOINT are
        /// skipped. With one slot, the loop stops as soon as i becomes 1, after the increment has
        /// already read the END ALARMPOINTS line.
        /// </summary>
        private void ReadAlarmPoints(AlarmPoint[] APList)
        {
            Int32 i = 0;

            for (String[] Tokens = NextLine(); Tokens != null && i < APList.Length && Tokens.Length > 0 && !CheckEnd(Tokens, "ALARMPOINTS"); Tokens = NextLine())
            {
                if (Tokens[0] == "START" && Tokens[1] == "ALARMPOINT")
                {
                    ReadAlarmPoint(APList[i++]);
                }
            }
        }

        /// <summary>
        /// Same as ReadAlarmPoints but ends at END PREALARMPOINTS. The inner blocks are still
        /// tagged ALARMPOINT, because WritePreAlarmPoints writes them through WriteAlarmPoint.
        /// </summary>
        private void ReadPreAlarmPoints(AlarmPoint[] APList)
        {
            Int32 i = 0;

            for (String[] Tokens = NextLine(); Tokens != null && i < APList.Length && Tokens.Length > 0 && !CheckEnd(Tokens, "PREALARMPOINTS"); Tokens = NextLine())
            {
                if (Tokens[0] == "START" && Tokens[1] == "ALARMPOINT")
                {
                    ReadAlarmPoint(APList[i++]);
                }
            }
        }
        #endregion

        #region Write Zone Line Alarm Point
        /// <summary>
        /// Same fields as WriteAlarmPoint, plus DEPENDENTZONE and MCP, closed by END
        /// ZONELINEALARMPOINT.
        /// </summary>
        private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, String Indent)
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
            // Written as a boolean: eAlarmSource.Panel gives "True" and any other source gives
            // "False". The file therefore keeps only whether the source is the panel.
            _SW.WriteLine(Indent + "\tMCP " + (AP.AlarmSource == eAlarmSource.Panel).ToString());
            _SW.WriteLine(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
            _SW.WriteLine(Indent + "END ZONELINEALARMPOINT");
        }
        #endregion

        #region Write Zone Line Alarm Points
        /// <summary>
        /// Wraps each zone-line alarm point in a ZONELINEALARMPOINTS block, one tab deeper than the
        /// wrapper tags.
        /// </summary>
        private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, String Indent)
        {
            _SW.WriteLine(Indent + "START ZONELINEALARMPOINTS");
            foreach (ZoneLineAlarmPoint ZL in AP)
            {
                WriteZoneLineAlarmPoint(ZL, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END ZONELINEALARMPOINTS");
        }
        #endregion

        #endregion
    }
}
