/*
 * Writes and reads a document's inputs, outputs and alarm points as line-based text, where each
 * object is a START name … END name block of keyword-value lines, with one more tab of indentation
 * at each nesting level. Writers put fields in a fixed order. Readers take token arrays from
 * NextLine, dispatch on the first token and stop at the block's END line as CheckEnd judges it, so
 * field order inside a block doesn't matter to them. List readers fill arrays of objects that the
 * caller has already created, in file order; triggers are created or looked up in _Doc while
 * reading. Overloads without a writer or reader argument forward to the _SW and SR fields, and the
 * alarm-point code writes to _SW and reads through the parameterless NextLine.
 */
using System;
using System.IO;

using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Compiling;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    #region The G3DocumentSerializerV2_2 class.
    public partial class G3DocumentSerializerV2_2 : IDocumentSerializer
    {

        #region Methods

        #region Inputs

        #region Writing

        /// <summary>
        /// Writes one supervised input as a START SUPINPUT … END SUPINPUT block whose field lines
        /// are one tab deeper than Indent, using the keywords ReadSupervisedInput parses. TYPE
        /// stores the input type's Id, which the reader maps back to a type object through
        /// Application.Instance.GetInputType.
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

            // The trigger becomes at most one nested block or keyword line. A null trigger, or one
            // of a type not tested here, writes nothing, and the reader then never assigns
            // Trigger. The order of the tests picks the block name: ZoneLineAlarmPoint and
            // PreAlarmPoint are tested before the general AlarmPoint test.
            if (I.Trigger is ZoneLineAlarmPoint)
            {
                // The single trigger is wrapped in a one-element array so the list writers can be
                // reused. Its block sits at the same depth as the SUPINPUT field lines.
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
                // External faults and technical warnings are stored by Id only, and the reader
                // looks them up again in _Doc with the parsed number.
                W.WriteLine(Indent + "\tEXTERNALFAULT " + ((ExternalFault)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is TechnicalWarning)
            {
                W.WriteLine(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning)I.Trigger).Id.ToString());
            }
            else if (I.Trigger is ExternalTimeChannel)
            {
                // Time channels are stored by name and resolved again on reading through
                // _Doc.FindTimeChannel.
                W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            }
            else if (I.Trigger is TriggerActivateOutput)
            {
                TriggerActivateOutput TAO = (TriggerActivateOutput)I.Trigger;
                // With no selected output the placeholder 0 is written. The readers treat 0 as
                // leaving OutputEBLAddress unset, so an empty selection survives a write and read.
                if (TAO.SelectedOutput == null)
                {
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT 0");
                }
                else
                {
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + TAO.SelectedOutput.EBLAddress);
                }
            }
            W.WriteLine(Indent + "END SUPINPUT");
        }

        /// <summary>
        /// Writes to the _SW field.
        /// </summary>
        private void WriteInputs(Input[] Inputs, string Indent)
        {
            WriteInputs(_SW, Inputs, Indent);
        }

        /// <summary>
        /// Supervised inputs get a SUPINPUT block and every other input goes to WriteInput.
        /// ReadInputs later fills its array by position, so the array it gets must list the inputs
        /// in this same order and of the same kinds.
        /// </summary>
        private void WriteInputs(StreamWriter W, Input[] Inputs, string Indent)
        {
            W.WriteLine(Indent + "START INPUTS");
            foreach (var I in Inputs)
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

        #endregion

        #region Reading

        /// <summary>
        /// The reader overloads without a StreamReader argument read from the SR field.
        /// </summary>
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
        /// Reads the fields of one plain input block, after the caller has consumed its START line.
        /// It stops at the block's END line, as CheckEnd judges it, or at an empty token array.
        /// </summary>
        private void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
        {
            // Scratch variables that the Assign overloads fill, with the overload picked by the
            // ref parameter's type, before the values are copied into the input's properties.
            bool b = false;
            uint d = 0;
            int ix = 0;
            string s = String.Empty;
            string[] V = NextLine(R);
            // Set before parsing, so a block without an IX line leaves InterlockingIndex at 1023.
            I.InterlockingIndex = 1023;
            // The first token is the keyword and the second its value. Unknown keywords are
            // skipped, and a later trigger line overwrites an earlier one, so the last trigger in
            // the block wins.
            while (V.Length > 0 && !CheckEnd(V, "INPUT"))
            {
                if (V[0] == "ID")
                {
                    Assign(ref d, V);
                    I.Id = d;
                }
                else if (V[0] == "NAME")
                {
                    Assign(ref s, V);
                    I.Name = s; 
                }
                else if (V[0] == "LOGIC")
                {
                    Assign(ref b, V);
                    I.Activation = b;
                }
                else if (V[0] == "TYPE")
                {
                    Assign(ref d, V);
                    // The stored number is mapped back to an input type object through the
                    // application-wide table.
                    I.Type = Application.Instance.GetInputType(d);
                }
                else if (V[0] == "IX")
                {
                    Assign(ref ix, V);
                    I.InterlockingIndex = ix;
                }
                else if (V[0] == "EXTERNALTIMECHANNEL")
                {
                    // Lookup by name. If it fails, Trigger becomes null and no Parent is set.
                    I.Trigger = _Doc.FindTimeChannel(V[1]);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (V[0] == "EXTERNALFAULT")
                {
                    // UInt32.Parse throws FormatException or OverflowException when the token
                    // isn't a valid unsigned 32-bit number, for example a negative value.
                    I.Trigger = _Doc.FindExternalFault(UInt32.Parse(V[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (V[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(UInt32.Parse(V[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (V[0] == "ACTIVATEDOUTPUT")
                {
                    // The trigger is created through the factory, not looked up, and only the
                    // output's address is kept. A value of 0 leaves OutputEBLAddress unset, which
                    // matches the 0 that WriteSupervisedInput writes when no output is selected.
                    TriggerActivateOutput T = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);

                    if (V[1] != "0")
                    {
                        T.OutputEBLAddress = V[1];
                    }
                    T.Parent = I;
                    I.Trigger = T;
                }
                else if (V[0] == "START")
                {
                    if (V[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        // The one-element array makes the block reader stop after the first
                        // ALARMPOINT block, and the block's closing line is left for this loop's
                        // next NextLine call.
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint});
                    }
                    else if (V[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (V[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                V = NextLine(R);
            }
        }

        /// <summary>
        /// Same parsing as ReadInput plus the SUP keyword for the supervised flag, ending at the
        /// SUPINPUT end line.
        /// </summary>
        private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
        {
            bool b = false;
            uint d = 0;
            int ix = 0;
            string s = String.Empty;
            string[] V = NextLine(R);
            I.InterlockingIndex = 1023;
            while (V.Length > 0 && !CheckEnd(V, "SUPINPUT"))
            {
                if (V[0] == "ID")
                {
                    Assign(ref d, V);
                    I.Id = d;
                }
                else if (V[0] == "NAME")
                {
                    Assign(ref s, V);
                    I.Name = s;
                }
                else if (V[0] == "LOGIC")
                {
                    Assign(ref b, V);
                    I.Activation = b;
                }
                else if (V[0] == "TYPE")
                {
                    Assign(ref d, V);
                    I.Type = Application.Instance.GetInputType(d);
                }
                else if (V[0] == "SUP")
                {
                    Assign(ref b, V);
                    I.Supervised = b;
                }
                else if (V[0] == "IX")
                {
                    Assign(ref ix, V);
                    I.InterlockingIndex = ix;
                }
                else if (V[0] == "EXTERNALTIMECHANNEL")
                {
                    // Lookup by name. A failed lookup sets Trigger to null.
                    I.Trigger = _Doc.FindTimeChannel(V[1]);
                }
                else if (V[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(UInt32.Parse(V[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (V[0] == "TECHNICALWARNING")
                {
                    I.Trigger = _Doc.FindTechnicalWarning(UInt32.Parse(V[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (V[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput T = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (V[1] != "0")
                    {
                        T.OutputEBLAddress = V[1];
                    }

                    T.Parent = I;
                    I.Trigger = T;
                }
                else if (V[0] == "START")
                {
                    if (V[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] {I.Trigger as AlarmPoint});
                    }
                    else if (V[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (V[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                V = NextLine(R);
            }
        }

        /// <summary>
        /// Fills the caller's Inputs array in file order, and i advances only on a START INPUT or
        /// START SUPINPUT line. The array therefore needs at least as many elements as there are
        /// blocks, or indexing throws IndexOutOfRangeException.
        /// </summary>
        private void ReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
        {
            string[] V = NextLine(R);
            int i = 0;
            // V.Length > 1 guards the V[1] accesses below. A line of one token ends the loop just
            // as the END INPUTS line does.
            while (V.Length > 1 && !CheckEnd(V, "INPUTS"))
            {
                if (V[1] == "INPUT")
                {
                    ReadInput(R, Inputs[i++], fAddAlarmPoints);
                }
                else if (V[1] == "SUPINPUT")
                {
                    // The element at this position must be a SupervisedInput, or the cast throws
                    // InvalidCastException.
                    ReadSupervisedInput(R, (SupervisedInput)Inputs[i++], fAddAlarmPoints);
                }
                V = NextLine(R);
            }
        }

        /// <summary>
        /// Control expressions are converted to short codes for writing and expanded back on
        /// reading, so these two conversions must stay paired.
        /// </summary>
        private string ToShortCodes(string ce) => Parser.ToShortCodes(ce);

        private string FromShortCodes(string ce) => Parser.FromShortCodes(ce);

        #endregion

        #endregion

        #region Outputs

        #region Writing

        #region Relay outputs

        /// <summary>
        /// Writes to the _SW field.
        /// </summary>
        private void WriteOutput(RelayOutput R, string Indent)
        {
            WriteOutput(_SW, R, Indent);
        }

        #endregion

        #region Supervised voltage outputs

        private void WriteOutput(SupervisedVoltageOutput S, string Indent)
        {
            WriteOutput(_SW, S, Indent);
        }

        #endregion

        #region Common

        /// <summary>
        /// Writes one relay output as a RELAYOUTPUT block. The signal period is stored by its name
        /// and the control expression in short-code form, and ReadOutput reverses both.
        /// </summary>
        private void WriteOutput(StreamWriter W, RelayOutput R, string Indent)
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
        /// Same layout as the relay block, with a SUPERVISED line added under the
        /// SUPERVISEDVOLTAGEOUTPUT block name.
        /// </summary>
        private void WriteOutput(StreamWriter W, SupervisedVoltageOutput S, string Indent)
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

        private void WriteOutputs(Output[] Outputs, string Indent)
        {
            WriteOutputs(_SW, Outputs, Indent);
        }

        /// <summary>
        /// An output that is neither a RelayOutput nor a SupervisedVoltageOutput is not written.
        /// The array later passed to ReadOutputs is still read by position, so it must line up with
        /// the blocks that were written.
        /// </summary>
        private void WriteOutputs(StreamWriter W, Output[] Outputs, string Indent)
        {
            W.WriteLine(Indent + "START OUTPUTS");
            foreach (Output O in Outputs)
            {
                RelayOutput RO = O as RelayOutput;
                SupervisedVoltageOutput SO = O as SupervisedVoltageOutput;
                if (RO != null)
                {
                    WriteOutput(W, RO, Indent + "\t");
                }
                else if (SO != null)
                {
                    WriteOutput(W, SO, Indent + "\t");
                }
            }
            W.WriteLine(Indent + "END OUTPUTS");
        }

        #endregion

        #endregion

        #region Reading

        #region Relay outputs
        
        /// <summary>
        /// Reads from the SR field.
        /// </summary>
        private void ReadOutput(RelayOutput R)
        {
            ReadOutput(SR, R);
        }
        
        #endregion

        #region Supervised outputs

        private void ReadOutput(SupervisedVoltageOutput SO)
        {
            ReadOutput(SR, SO);
        }

        #endregion

        #region Common
        
        private void ReadOutputs(Output[] Outputs)
        {
            ReadOutputs(SR, Outputs);
        }
        
        /// <summary>
        /// Reads one relay output block after its START line has been consumed. LOGIC, TYPE and
        /// CONTROLEXPRESSION are assigned straight into the object's members by ref, which C#
        /// allows only for fields, not properties.
        /// </summary>
        private void ReadOutput(StreamReader R, RelayOutput RO)
        {
            uint id = 0;
            int ix = 0;
            string s = String.Empty;
            string[] V = NextLine(R);
            // Set before parsing, so a block without an IX line leaves the index at 1023.
            RO.InterlockingIndex = 1023;
            while (V.Length > 0 && !CheckEnd(V, "RELAYOUTPUT"))
            {
                if (V[0] == "ID")
                {
                    Assign(ref id, V);
                    RO.Id = id;
                }
                else if (V[0] == "NAME")
                {
                    Assign(ref s, V);
                    RO.Name = s;
                }
                else if (V[0] == "LOGIC")
                {
                    Assign(ref RO.Activation, V);
                }
                else if (V[0] == "OUTPUTSIGNALPERIOD")
                {
                    // The signal period is looked up in _Doc by the name in V[1], and the result
                    // is stored as returned.
                    RO.SignalPeriod = _Doc.FindOutputSignalPeriod(V[1]);
                }
                else if (V[0] == "TYPE")
                {
                    Assign(ref RO.Type, V);
                }
                else if (V[0] == "CONTROLEXPRESSION")
                {
                    // Assign stores the short-code text in the field, and FromShortCodes then
                    // replaces it with the expanded expression.
                    Assign(ref RO.ControlExpression, V);
                    RO.ControlExpression = FromShortCodes(RO.ControlExpression);
                }
                else if (V[0] == "IX")
                {
                    Assign(ref ix, V);
                    RO.InterlockingIndex = ix;
                }
                V = NextLine(R);
            }
        }

        /// <summary>
        /// Reads one supervised voltage output block with the same keywords as the relay reader
        /// plus SUPERVISED, ending at the SUPERVISEDVOLTAGEOUTPUT end line.
        /// </summary>
        private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
        {
            uint id = 0;
            int ix = 0;
            string s = String.Empty;
            string[] V = NextLine(R);
            // Set before parsing, so a block without an IX line leaves the index at 1023.
            SO.InterlockingIndex = 1023;
            while (V.Length > 0 && !CheckEnd(V, "SUPERVISEDVOLTAGEOUTPUT"))
            {
                if (V[0] == "ID")
                {
                    Assign(ref id, V);
                    SO.Id = id;
                }
                else if (V[0] == "NAME")
                {
                    Assign(ref s, V);
                    SO.Name = s;
                }
                else if (V[0] == "LOGIC")
                {
                    Assign(ref SO.Activation, V);
                }
                else if (V[0] == "SUPERVISED")
                {
                    Assign(ref SO.Supervised, V);
                }
                else if (V[0] == "OUTPUTSIGNALPERIOD")
                {
                    SO.SignalPeriod = _Doc.FindOutputSignalPeriod(V[1]);
                }
                else if (V[0] == "TYPE")
                {
                    Assign(ref SO.Type, V);
                }
                else if (V[0] == "CONTROLEXPRESSION")
                {
                    Assign(ref SO.ControlExpression, V);
                    SO.ControlExpression = FromShortCodes(SO.ControlExpression);
                }
                else if (V[0] == "IX")
                {
                    Assign(ref ix, V);
                    SO.InterlockingIndex = ix;
                }
                V = NextLine(R);
            }
        }

        /// <summary>
        /// Pairs each recognised START line with the next array element. The as cast gives null
        /// when the element's type differs from the block name, and the matching ReadOutput
        /// overload then throws NullReferenceException on its first assignment, so each element
        /// must be of the type its block names.
        /// </summary>
        private void ReadOutputs(StreamReader R, Output[] Outputs)
        {
            string[] V = NextLine(R);
            int i = 0;
            // V.Length > 1 guards the V[1] tests below.
            while (V.Length > 1 && !CheckEnd(V, "OUTPUTS"))
            {
                if (V[1] == "RELAYOUTPUT")
                {
                    ReadOutput(R, Outputs[i++] as RelayOutput);
                }
                else if (V[1] == "SUPERVISEDVOLTAGEOUTPUT")
                {
                    ReadOutput(R, Outputs[i++] as SupervisedVoltageOutput);
                }
                V = NextLine(R);
            }
        }

        #endregion

        #endregion

        #region Alarmpoints

        #region Writing

        /// <summary>
        /// Writes one alarm point block to _SW. The three time channels go through WriteEBLObject
        /// with the keyword and a trailing space as prefix, and AssignTimeChannel reads them back.
        /// SOURCE holds the enum member's name, which ReadAlarmPoint parses.
        /// </summary>
        private void WriteAlarmPoint(AlarmPoint AP, string Indent)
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
            _SW.WriteLine(Indent + "\tSOURCE " + AP.AlarmSource.ToString());
            _SW.WriteLine(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
            _SW.WriteLine(Indent + "END ALARMPOINT");
        }

        /// <summary>
        /// WritePreAlarmPoints writes the same inner ALARMPOINT blocks under PREALARMPOINTS
        /// instead. Only the enclosing block name tells the input readers which trigger class to
        /// create.
        /// </summary>
        private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            _SW.WriteLine(Indent + "START ALARMPOINTS");
            foreach (AlarmPoint A in AP)
            {
                WriteAlarmPoint(A, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END ALARMPOINTS");
        }

        private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            _SW.WriteLine(Indent + "START PREALARMPOINTS");
            foreach (AlarmPoint A in AP)
            {
                WriteAlarmPoint(A, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END PREALARMPOINTS");
        }
        #endregion

        #region Reading

        /// <summary>
        /// Reads one alarm point's fields through the parameterless NextLine. It stops at its END
        /// line, an empty token array or a null return.
        /// </summary>
        private void ReadAlarmPoint(AlarmPoint AP)
        {
            uint d = 0;
            string s = String.Empty;
            bool b = false;
            // T is shared by all three time channel keywords, and AssignTimeChannel overwrites it
            // before each property is set.
            EBLObject T = null;
            string[] V = NextLine();
            while (V != null && V.Length > 0 && !CheckEnd(V, "ALARMPOINT"))
            {
                if (V[0] == "ZONE")
                {
                    Assign(ref d, V);
                    AP.Zone = d;
                }
                else if (V[0] == "ADDRESS")
                {
                    Assign(ref d, V);
                    AP.Address = d;
                }
                else if (V[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref T, V);
                    AP.AlertAnnunciationTimeChannel = T;
                }
                else if (V[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref T, V);
                    AP.DisableTimeChannel = T;
                }
                else if (V[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref T, V);
                    AP.TwoUnitDependentTimeChannel = T;
                }
                else if (V[0] == "DEPENDENT")
                {
                    Assign(ref b, V);
                    AP.Dependent = b;
                }
                else if (V[0] == "DELAYED")
                {
                    Assign(ref b, V);
                    AP.Delayed = b;
                }
                else if (V[0] == "QUIET")
                {
                    Assign(ref b, V);
                    AP.QuietAlarm = b;
                }
                else if (V[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref d, V);
                    AP.NumberOfAlarmPoints = d;
                }
                else if (V[0] == "TEXT")
                {
                    Assign(ref s, V);
                    AP.FreeText = s;
                }
                else if (V[0] == "SOURCE")
                {
                    // This Enum.Parse overload is case-sensitive and throws ArgumentException for
                    // a name that isn't an eAlarmSource member. The writer's ToString output
                    // matches it.
                    AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), V[1]);
                }
                V = NextLine();
            }
        }

        /// <summary>
        /// Fills APList in order, one element per START ALARMPOINT line. The loop ends as soon as
        /// the list is full, so with a one-element list the END ALARMPOINTS line is not consumed
        /// here.
        /// </summary>
        private void ReadAlarmPoints(AlarmPoint[] APList)
        {
            int i = 0;
            string[] V = NextLine();
            while (i < APList.Length && V != null && V.Length > 0 && !CheckEnd(V, "ALARMPOINTS"))
            {
                if (V[0] == "START" && V[1] == "ALARMPOINT")
                {
                    ReadAlarmPoint(APList[i++]);
                }
                V = NextLine();
            }
        }
        
        /// <summary>
        /// Same as ReadAlarmPoints under the PREALARMPOINTS block name. The inner blocks are still
        /// ALARMPOINT blocks, as WritePreAlarmPoints writes them.
        /// </summary>
        private void ReadPreAlarmPoints(AlarmPoint[] APList)
        {
            int i = 0;
            string[] V = NextLine();
            while (i < APList.Length && V != null && V.Length > 0 && !CheckEnd(V, "PREALARMPOINTS"))
            {
                if (V[0] == "START" && V[1] == "ALARMPOINT")
                {
                    ReadAlarmPoint(APList[i++]);
                }
                V = NextLine();
            }
        }
        
        #endregion

        #region Zonelinealarmpoints

        #region Writing

        /// <summary>
        /// Like WriteAlarmPoint, with an extra DEPENDENTZONE line under the ZONELINEALARMPOINT
        /// block name.
        /// </summary>
        private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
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
            _SW.WriteLine(Indent + "\tSOURCE " + AP.AlarmSource.ToString());
            _SW.WriteLine(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
            _SW.WriteLine(Indent + "END ZONELINEALARMPOINT");
        }

        /// <summary>
        /// ZONELINEALARMPOINTS is the block name that ReadInput and ReadSupervisedInput test to
        /// create a ZoneLineAlarmPoint trigger.
        /// </summary>
        private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
        {
            _SW.WriteLine(Indent + "START ZONELINEALARMPOINTS");
            foreach (ZoneLineAlarmPoint A in AP)
            {
                WriteZoneLineAlarmPoint(A, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END ZONELINEALARMPOINTS");
        }
        #endregion

        #endregion

        #endregion

        #endregion

        #endregion
    }


    #endregion
}
