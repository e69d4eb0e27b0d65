/*
 * Converts a document's units to and from a line-based text format. In this format each record is
 * a START line, then one KEY value line per field, then an END line, nested with tab indents.
 * Writers push lines to the shared StreamWriter _SW. Readers pull tokenized lines, dispatch on the
 * first token and fill objects the caller has already created, matching records to array entries
 * by position. References to other document objects (time channels, external faults, output signal
 * periods) are written by name or number and resolved through _Doc on read, so those objects must
 * already be in the document. Input and output readers use the reader they are given, while the
 * alarm-point and algorithm readers draw from the parameterless NextLine.
 */
using System;
using System.IO;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1_0_1 : IDocumentSerializer
    {
        /// <summary>
        /// Fills one already-created input from the lines after its START line, up to the ENDINPUT
        /// marker or an empty line. Each line is dispatched on its first token, and unknown keys
        /// are ignored. Every trigger key replaces I.Trigger, so when a record holds several
        /// trigger lines only the last one takes effect.
        /// </summary>
        private void ReadInput(StreamReader R, Units.Input I, bool fAddAlarmPoints)
        {
            bool bValue = false;
            uint value = 0;
            int ivalue = 0;
            string strValue = string.Empty;

            string[] strLine = NextLine(R);

            // Default used when the record carries no IX line; an IX line later in the loop
            // overwrites it.
            I.InterlockingIndex = 1023;

            while (strLine.Length != 0 && !CheckEnd(strLine, "ENDINPUT"))
            {
                if (strLine[0] == "ID")
                {
                    // The value local is shared with the TYPE branch, so each branch copies the
                    // parsed number into the input right away, before another key can reuse it.
                    Assign(ref value, strLine);
                    I.Id = value;
                }
                else if (strLine[0] == "NAME")
                {
                    Assign(ref strValue, strLine);
                    I.Name = strValue;
                }
                else if (strLine[0] == "LOGIC")
                {
                    Assign(ref bValue, strLine);
                    I.Activation = bValue;
                }
                else if (strLine[0] == "TYPE")
                {
                    Assign(ref value, strLine);
                    // The numeric type code is turned into an input type object through the
                    // application instance rather than stored as a number.
                    I.Type = Application.Instance.GetInputType(value);
                }
                else if (strLine[0] == "IX")
                {
                    Assign(ref ivalue, strLine);
                    I.InterlockingIndex = ivalue;
                }
                else if (strLine[0] == "EXTERNALTIMECHANNEL")
                {
                    // The time channel is looked up by its name token. If nothing matches, Trigger
                    // becomes null and no parent is set, which also drops any trigger read earlier
                    // in the record.
                    I.Trigger = _Doc.FindTimeChannel(strLine[1]);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (strLine[0] == "EXTERNALFAULT")
                {
                    // UInt32.Parse throws FormatException or OverflowException for a token that is
                    // not a number in range, for example "-1" or "4294967296", and that aborts the
                    // whole read.
                    I.Trigger = _Doc.FindExternalFault(System.UInt32.Parse(strLine[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (strLine[0] == "ACTIVATEDOUTPUT")
                {
                    // The trigger is created with no output. A second token of "0" leaves its
                    // output address unset, and any other token is stored as the address text. For
                    // example, "ACTIVATEDOUTPUT 0" gives a trigger with no target.
                    TriggerActivateOutput T = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (strLine[1] != "0")
                    {
                        T.OutputEBLAddress = strLine[1];
                    }
                    T.Parent = I;
                    I.Trigger = T;
                }
                else if (strLine[0] == "START")
                {
                    // For nested trigger blocks, a fresh point is created with this input as
                    // parent and passed in a one-element array. The nested reader therefore takes
                    // exactly one point record plus the following END line before returning. A
                    // START line with any other second token is ignored.
                    if (strLine[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        // The nested reader takes lines from the parameterless NextLine rather
                        // than from R, so both must yield the same stream for record boundaries to
                        // line up.
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (strLine[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        // Pre-alarm points are parsed by the same per-point reader as alarm
                        // points; only the enclosing block markers differ.
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (strLine[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                strLine = NextLine(R);
            }
        }

        /// <summary>
        /// Same key handling as ReadInput, plus the SUP flag, ending at ENDSUPINPUT. The two
        /// readers duplicate their branches, so a key added to one has to be added to the other for
        /// both input kinds to read it.
        /// </summary>
        private void ReadSupervisedInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
        {
            bool bValue = false;
            uint value = 0;
            int ivalue = 0;
            string strValue = string.Empty;

            string[] strLine = NextLine(R);

            I.InterlockingIndex = 1023;

            while (strLine.Length != 0 && !CheckEnd(strLine, "ENDSUPINPUT"))
            {
                if (strLine[0] == "ID")
                {
                    Assign(ref value, strLine);
                    I.Id = value;
                }
                else if (strLine[0] == "NAME")
                {
                    Assign(ref strValue, strLine);
                    I.Name = strValue;
                }
                else if (strLine[0] == "LOGIC")
                {
                    Assign(ref bValue, strLine);
                    I.Activation = bValue;
                }
                else if (strLine[0] == "TYPE")
                {
                    Assign(ref value, strLine);
                    I.Type = Application.Instance.GetInputType(value);
                }
                else if (strLine[0] == "SUP")
                {
                    // SUP is the one key that exists only on supervised inputs.
                    Assign(ref bValue, strLine);
                    I.Supervised = bValue;
                }
                else if (strLine[0] == "IX")
                {
                    Assign(ref ivalue, strLine);
                    I.InterlockingIndex = ivalue;
                }
                else if (strLine[0] == "EXTERNALTIMECHANNEL")
                {
                    I.Trigger = _Doc.FindTimeChannel(strLine[1]);
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (strLine[0] == "EXTERNALFAULT")
                {
                    I.Trigger = _Doc.FindExternalFault(System.UInt32.Parse(strLine[1]));
                    if (I.Trigger != null)
                    {
                        I.Trigger.Parent = I;
                    }
                }
                else if (strLine[0] == "ACTIVATEDOUTPUT")
                {
                    TriggerActivateOutput T = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
                    if (strLine[1] != "0")
                    {
                        T.OutputEBLAddress = strLine[1];
                    }
                    T.Parent = I;
                    I.Trigger = T;
                }
                else if (strLine[0] == "START")
                {
                    if (strLine[1] == "ALARMPOINTS")
                    {
                        I.Trigger = new AlarmPoint() { Parent = I };
                        ReadAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (strLine[1] == "PREALARMPOINTS")
                    {
                        I.Trigger = new PreAlarmPoint() { Parent = I };
                        ReadPreAlarmPoints(new AlarmPoint[] { I.Trigger as AlarmPoint });
                    }
                    else if (strLine[1] == "ZONELINEALARMPOINTS")
                    {
                        I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
                        ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint });
                    }
                }
                strLine = NextLine(R);
            }
        }

        /// <summary>
        /// Walks the input block, sending each record to the reader that matches its START line and
        /// filling Inputs in file order. The array must already hold one object per record. More
        /// records than entries throws IndexOutOfRangeException, and a SUPINPUT record at a
        /// position whose entry is not a SupervisedInput throws InvalidCastException.
        /// </summary>
        private void ReadInputs(StreamReader R, Units.Input[] Inputs, bool fAddAlarmPoints)
        {
            string[] strLine = NextLine(R);
            int i = 0;
            // A line of fewer than two tokens, including an empty one, ends the loop, as does
            // ENDINPUTS. Only the second token is compared, so any line whose second token is
            // INPUT or SUPINPUT starts a record, and other lines are skipped without advancing i.
            while (strLine.Length > 1 && !CheckEnd(strLine, "ENDINPUTS"))
            {
                if (strLine[1] == "INPUT")
                {
                    ReadInput(R, Inputs[i++], fAddAlarmPoints);
                }
                else if (strLine[1] == "SUPINPUT")
                {
                    ReadSupervisedInput(R, (SupervisedInput)Inputs[i++], fAddAlarmPoints);
                }
                strLine = NextLine(R);
            }
        }
        
        /// <summary>
        /// Converts a control expression to its short-code form for writing; FromShortCodes
        /// reverses it after reading.
        /// </summary>
        private string ToShortCodes(string ce)
        {
            return Parser.ToShortCodes(ce);
        }

        private string FromShortCodes(string ce)
        {
            return Parser.FromShortCodes(ce);
        }


        #region Outputs

        // Write

        private void WriteOutput(RelayOutput R, string Indent)
        {
            // Overloads without a writer argument write to the shared _SW.
            WriteOutput(_SW, R, Indent);
        }
        private void WriteOutput(SupervisedVoltageOutput S, string Indent)
        {
            WriteOutput(_SW, S, Indent);
        }
        /// <summary>
        /// Writes one relay output as a START/END block with its fields one tab deeper. The reader
        /// matches fields by key, so the order here does not matter, but every key must be one
        /// ReadOutput recognises.
        /// </summary>
        private void WriteOutput(StreamWriter W, RelayOutput R, string Indent)
        {
            W.WriteLine(Indent + "START RELAYOUTPUT");
            W.WriteLine(Indent + "\tNAME " + R.Name);
            W.WriteLine(Indent + "\tID " + R.Id.ToString());
            W.WriteLine(Indent + "\tLOGIC " + R.Activation.ToString());
            // The signal period is stored by name and resolved again through _Doc on read.
            W.WriteLine(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
            W.WriteLine(Indent + "\tTYPE " + R.Type.ToString());
            W.WriteLine(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(R.ControlExpression));
            W.WriteLine(Indent + "\tIX " + R.InterlockingIndex.ToString());
            W.WriteLine(Indent + "END RELAYOUTPUT");
        }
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
            // SUPERVISED is written only for supervised voltage outputs; the relay reader has no
            // branch for it.
            W.WriteLine(Indent + "\tSUPERVISED " + S.Supervised.ToString());
            W.WriteLine(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
        }

        private void WriteOutputs(Output[] Outputs, string Indent)
        {
            WriteOutputs(_SW, Outputs, Indent);
        }

        /// <summary>
        /// Writes each output as a block nested one tab deeper. An output that is neither a
        /// RelayOutput nor a SupervisedVoltageOutput produces no block, so the file then holds
        /// fewer records than the array.
        /// </summary>
        private void WriteOutputs(StreamWriter W, Output[] Outputs, string Indent)
        {
            W.WriteLine(Indent + "START OUTPUTS");
            foreach (Output O in Outputs)
            {
                RelayOutput R = O as RelayOutput;
                SupervisedVoltageOutput S = O as SupervisedVoltageOutput;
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

        // Read

        private void ReadOutput(RelayOutput R)
        {
            // Overloads without a reader argument read from SR.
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
        /// Fills an existing relay output up to ENDRELAYOUTPUT. RO must not be null, yet
        /// ReadOutputs passes null when the array entry at that position is not a RelayOutput,
        /// which fails at the first assignment.
        /// </summary>
        private void ReadOutput(StreamReader R, RelayOutput RO)
        {
            uint value = 0;
            int ivalue = 0;
            string strValue = string.Empty;

            string[] strLine = NextLine(R);

            // Default used when the record has no IX line.
            RO.InterlockingIndex = 1023;

            while (strLine.Length != 0 && !CheckEnd(strLine, "ENDRELAYOUTPUT"))
            {
                if (strLine[0] == "ID")
                {
                    Assign(ref value, strLine);
                    RO.Id = value;
                }
                else if (strLine[0] == "NAME")
                {
                    Assign(ref strValue, strLine);
                    RO.Name = strValue;
                }
                else if (strLine[0] == "LOGIC")
                {
                    // Assign writes straight into the field through ref, with no local copy.
                    Assign(ref (RO.Activation), strLine);
                }
                else if (strLine[0] == "OUTPUTSIGNALPERIOD")
                {
                    // Resolved by name, so the output signal periods must already be in _Doc when
                    // outputs are read.
                    RO.SignalPeriod = _Doc.FindOutputSignalPeriod(strLine[1]);
                }
                else if (strLine[0] == "TYPE")
                {
                    Assign(ref RO.Type, strLine);
                }
                else if (strLine[0] == "CONTROLEXPRESSION")
                {
                    Assign(ref (RO.ControlExpression), strLine);
                    // The text on file is in short-code form; it is expanded in place right after
                    // being read, reversing the ToShortCodes call in the writer.
                    RO.ControlExpression = FromShortCodes(RO.ControlExpression);
                }
                else if (strLine[0] == "IX")
                {
                    Assign(ref ivalue, strLine);
                    RO.InterlockingIndex = ivalue;
                }
                strLine = NextLine(R);
            }
        }

        /// <summary>
        /// Same handling as the relay reader plus the SUPERVISED key, ending at
        /// ENDSUPERVISEDVOLTAGEOUTPUT.
        /// </summary>
        private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
        {
            uint value = 0;
            int ivalue = 0;
            string strValue = string.Empty;

            string[] strLine = NextLine(R);

            SO.InterlockingIndex = 1023;

            while (strLine.Length != 0 && !CheckEnd(strLine, "ENDSUPERVISEDVOLTAGEOUTPUT"))
            {
                if (strLine[0] == "ID")
                {
                    Assign(ref value, strLine);
                    SO.Id = value;
                }
                else if (strLine[0] == "NAME")
                {
                    Assign(ref strValue, strLine);
                    SO.Name = strValue;
                }
                else if (strLine[0] == "LOGIC")
                {
                    Assign(ref (SO.Activation), strLine);
                }
                else if (strLine[0] == "SUPERVISED")
                {
                    Assign(ref (SO.Supervised), strLine);
                }
                else if (strLine[0] == "OUTPUTSIGNALPERIOD")
                {
                    SO.SignalPeriod = _Doc.FindOutputSignalPeriod(strLine[1]);
                }
                else if (strLine[0] == "TYPE")
                {
                    Assign(ref SO.Type, strLine);
                }
                else if (strLine[0] == "CONTROLEXPRESSION")
                {
                    Assign(ref SO.ControlExpression, strLine);
                    SO.ControlExpression = FromShortCodes(SO.ControlExpression);
                }
                else if (strLine[0] == "IX")
                {
                    Assign(ref ivalue, strLine);
                    SO.InterlockingIndex = ivalue;
                }
                strLine = NextLine(R);
            }
        }
        
        /// <summary>
        /// Pairs START lines with array entries by position. For example, a RELAYOUTPUT record
        /// followed by a SUPERVISEDVOLTAGEOUTPUT record fills Outputs[0] and Outputs[1]. The as
        /// cast yields null when an entry has the other type.
        /// </summary>
        private void ReadOutputs(StreamReader R, Output[] Outputs)
        {
            string[] strLine = NextLine(R);
            int i = 0;
            while (strLine.Length > 1 && !CheckEnd(strLine, "ENDOUTPUTS"))
            {
                if (strLine[1] == "RELAYOUTPUT")
                {
                    ReadOutput(R, Outputs[i++] as RelayOutput);
                }
                else if (strLine[1] == "SUPERVISEDVOLTAGEOUTPUT")
                {
                    ReadOutput(R, Outputs[i++] as SupervisedVoltageOutput);
                }
                strLine = NextLine(R);
            }
        }

        #endregion Outputs

        #region AlarmPoints

        /// <summary>
        /// Writes one alarm point. The three time channels go through WriteEBLObject with the key
        /// and its trailing space as the prefix, and ReadAlarmPoint reads them back with
        /// AssignTimeChannel.
        /// </summary>
        private void WriteAlarmPoint(AlarmPoint AP, string Indent)
        {
            _SW.WriteLine(Indent + "START ALARMPOINT");
            _SW.WriteLine(Indent + "\tZONE " + AP.Zone.ToString());
            _SW.WriteLine(Indent + "\tADDRESS " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL " , AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL " , AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL " , AP.TwoUnitDependentTimeChannel);
            _SW.WriteLine(Indent + "\tDEPENDENT " + AP.Dependent.ToString());
            _SW.WriteLine(Indent + "\tDELAYED " + AP.Delayed.ToString());
            _SW.WriteLine(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            _SW.WriteLine(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
            _SW.WriteLine(Indent + "END ALARMPOINT");
        }

        private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            // The same per-point writer serves alarm and pre-alarm points. Only these block
            // markers differ, and they are what the input reader uses to choose the point class on
            // read.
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
        
        /// <summary>
        /// Fills an existing alarm point up to ENDALARMPOINT. Unlike the input readers, it also
        /// stops on a null line, so running out of data ends the loop instead of throwing.
        /// </summary>
        private void ReadAlarmPoint(AlarmPoint AP)
        {
            uint value = 0;
            string strValue = string.Empty;
            bool bValue = false;
            // TO is shared by the three time-channel keys, and each branch copies it into its
            // property immediately after AssignTimeChannel.
            EBLObject TO = null;

            string[] strLine = NextLine();
            while(strLine != null && strLine.Length != 0 && !CheckEnd(strLine,"ENDALARMPOINT"))
            {
                if (strLine[0] == "ZONE")
                {
                    Assign(ref value, strLine);
                    AP.Zone = value;
                }
                else if (strLine[0] == "ADDRESS")
                {
                    Assign(ref value, strLine);
                    AP.Address = value;
                }
                else if (strLine[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref TO, strLine);
                    AP.AlertAnnunciationTimeChannel = TO;
                }
                else if (strLine[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref TO, strLine);
                    AP.DisableTimeChannel = TO;
                }
                else if (strLine[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref TO, strLine);
                    AP.TwoUnitDependentTimeChannel = TO;
                }
                else if (strLine[0] == "DEPENDENT")
                {
                    Assign(ref bValue, strLine);
                    AP.Dependent = bValue;
                }
                else if (strLine[0] == "DELAYED")
                {
                    Assign(ref bValue, strLine);
                    AP.Delayed = bValue;
                }
                else if (strLine[0] == "QUIET")
                {
                    Assign(ref bValue, strLine);
                    AP.QuietAlarm = bValue;
                }
                else if (strLine[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref value, strLine);
                    AP.NumberOfAlarmPoints = value;
                }
                else if (strLine[0] == "TEXT")
                {
                    Assign(ref strValue, strLine);
                    AP.FreeText = strValue;
                }
                strLine = NextLine();
            }
        }

        /// <summary>
        /// Reads at most APList.Length points. Once the array is full, the loop stops after pulling
        /// one more line, which in a well-formed block is END ALARMPOINTS. For example, with one
        /// entry it consumes everything from START ALARMPOINT through END ALARMPOINTS. Lines other
        /// than START ALARMPOINT are skipped without advancing i.
        /// </summary>
        private void ReadAlarmPoints(AlarmPoint[] APList)
        {
            int i = 0;
            string[] strLine = NextLine();
            while(i < APList.Length && strLine != null && strLine.Length != 0 && !CheckEnd(strLine,"ENDALARMPOINTS"))
            {
                // strLine[1] is read whenever the first token is START, so a line that is only
                // START throws IndexOutOfRangeException.
                if (strLine[0] == "START" && strLine[1] == "ALARMPOINT")
                {
                    ReadAlarmPoint(APList[i++]);
                }
                strLine = NextLine();
            }
        }

        /// <summary>
        /// Same as ReadAlarmPoints but ends at ENDPREALARMPOINTS; the records inside are still
        /// START ALARMPOINT blocks, matching WritePreAlarmPoints.
        /// </summary>
        private void ReadPreAlarmPoints(AlarmPoint[] APList)
        {
            int i = 0;
            string[] strLine = NextLine();
            while (i < APList.Length && strLine != null && strLine.Length != 0 && !CheckEnd(strLine, "ENDPREALARMPOINTS"))
            {
                if (strLine[0] == "START" && strLine[1] == "ALARMPOINT")
                {
                    ReadAlarmPoint(APList[i++]);
                }
                strLine = NextLine();
            }
        }

        /// <summary>
        /// Zone-line points carry the alarm-point fields plus DEPENDENTZONE and MCP, and use their
        /// own ZONELINEALARMPOINT markers.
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
            // MCP stores only whether the source is ACTIVATED_FROM_MCP. On read, true maps back to
            // ACTIVATED_FROM_MCP and false to EXTERNAL, so any other source value comes back as
            // EXTERNAL after a round trip.
            _SW.WriteLine(Indent + "\tMCP " + (AP.AlarmSource == eAlarmSource.ACTIVATED_FROM_MCP).ToString());
            _SW.WriteLine(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + AP.FreeText);
            _SW.WriteLine(Indent + "END ZONELINEALARMPOINT");
        }

        private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
        {
            _SW.WriteLine(Indent + "START ZONELINEALARMPOINTS");
            foreach (ZoneLineAlarmPoint A in AP)
            {
                WriteZoneLineAlarmPoint(A, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END ZONELINEALARMPOINTS");
        }
        
        private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {
            uint value = 0;
            string strValue = string.Empty;
            bool bValue = false;
            EBLObject TO = null;

            string[] strLine = NextLine();
            while(strLine != null && strLine.Length != 0 && !CheckEnd(strLine,"ENDZONELINEALARMPOINT"))
            {
                if (strLine[0] == "ZONE")
                {
                    Assign(ref value, strLine);
                    AP.Zone = value;
                }
                else if (strLine[0] == "ADDRESS")
                {
                    Assign(ref value, strLine);
                    AP.Address = value;
                }
                else if (strLine[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref TO, strLine);
                    AP.AlertAnnunciationTimeChannel = TO;
                }
                else if (strLine[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref TO, strLine);
                    AP.DisableTimeChannel = TO;
                }
                else if (strLine[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref TO, strLine);
                    AP.TwoUnitDependentTimeChannel = TO;
                }
                else if (strLine[0] == "DEPENDENT")
                {
                    Assign(ref bValue, strLine);
                    AP.Dependent = bValue;
                }
                else if (strLine[0] == "DEPENDENTZONE")
                {
                    Assign(ref value, strLine);
                    AP.DependentZone = value;
                }
                else if (strLine[0] == "DELAYED")
                {
                    Assign(ref bValue, strLine);
                    AP.Delayed = bValue;
                }
                else if (strLine[0] == "QUIET")
                {
                    Assign(ref bValue, strLine);
                    AP.QuietAlarm = bValue;
                }
                else if (strLine[0] == "MCP")
                {
                    Assign(ref bValue, strLine);
                    if (bValue == true) AP.AlarmSource = eAlarmSource.ACTIVATED_FROM_MCP;
                    else AP.AlarmSource = eAlarmSource.EXTERNAL;
                }
                else if (strLine[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref value, strLine);
                    AP.NumberOfAlarmPoints = value;
                }
                else if (strLine[0] == "TEXT")
                {
                    Assign(ref strValue, strLine);
                    AP.FreeText = strValue;
                }
                strLine = NextLine();
            }
        }

        /// <summary>
        /// Same bounded, position-ordered loop as ReadAlarmPoints, matching START
        /// ZONELINEALARMPOINT records and ending at ENDZONELINEALARMPOINTS.
        /// </summary>
        private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            int i = 0;
            string[] strLine = NextLine();
            while(i < APList.Length && strLine != null && strLine.Length != 0 && !CheckEnd(strLine,"ENDZONELINEALARMPOINTS"))
            {
                if (strLine[0] == "START" && strLine[1] == "ZONELINEALARMPOINT")
                {
                    ReadZoneLineAlarmPoint(APList[i++]);
                }
                strLine = NextLine();
            }
        }

        #endregion AlarmPoints

        #region Algorithm

        /// <summary>
        /// Writes both algorithms and the alternative-algorithm time channel by name;
        /// ReadAlgorithmData resolves the names back.
        /// </summary>
        private void WriteAlgorithmData(AlgorithmData AD, string Indent)
        {
            _SW.WriteLine(Indent + "START ALGDAT");
            _SW.WriteLine(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
            _SW.WriteLine(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
            _SW.WriteLine(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
            _SW.WriteLine(Indent + "END ALGDAT");
        }

        /// <summary>
        /// AlgorithmType and LoopUnitType are handed to AssignAlgorithm to resolve both algorithm
        /// names. The same pair applies to REGALG and ALTALG, so the regular and alternative
        /// algorithms come from the same type.
        /// </summary>
        private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] strLine = NextLine();
            while (strLine != null && strLine.Length != 0 && !CheckEnd(strLine, "ENDALGDAT"))
            {
                if (strLine[0] == "REGALG")
                {
                    AssignAlgorithm(ref AD.RegularAlgorithm, strLine, AlgorithmType, LoopUnitType);
                }
                else if (strLine[0] == "ALTALG")
                {
                    AssignAlgorithm(ref AD.AlternativeAlgorithm, strLine, AlgorithmType, LoopUnitType);
                }
                else if (strLine[0] == "ALTALGTC")
                {
                    AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, strLine);
                }
                strLine = NextLine();
            }
        }

        private void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
        {
            _SW.WriteLine(Indent + "START ALGORITHMDATALIST");
            foreach (AlgorithmData AD in ADList)
            {
                // The tab is prefixed rather than appended; either way it adds one level of
                // leading whitespace.
                WriteAlgorithmData(AD, "\t" + Indent);
            }
            _SW.WriteLine(Indent + "END ALGORITHMDATALIST");
        }

        /// <summary>
        /// Fills AD in file order, one entry per ALGDAT record, with every entry resolved against
        /// the same algorithm and loop-unit types. More records than entries throws
        /// IndexOutOfRangeException, and a line of fewer than two tokens ends the loop.
        /// </summary>
        private void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] strLine = NextLine();
            int i = 0;
            while (strLine != null && strLine.Length > 1 && !CheckEnd(strLine, "ENDALGORITHMDATALIST"))
            {
                if (strLine[0] == "START" && strLine[1] == "ALGDAT")
                {
                    ReadAlgorithmData(AD[i++], AlgorithmType, LoopUnitType);
                }
                strLine = NextLine();
            }
        }

        /// <summary>
        /// The algorithm type depends on the record's position and on Functionality, while the loop
        /// unit type is always MULTI. For NTEBBased, both records resolve as NTE-based. Otherwise
        /// the first resolves as inbuilt and the second as two-threshold, so AD must hold at least
        /// two entries.
        /// </summary>
        private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
        {
            string[] strLine = NextLine();
            int i = 0;
            while (strLine != null && strLine.Length > 1 && !CheckEnd(strLine, "ENDALGORITHMDATALIST"))
            {
                if (strLine[0] == "START" && strLine[1] == "ALGDAT")
                {
                    if (i == 0)
                    {
                        if (Functionality == (uint)eMultiSensorsFunctionality.NTEBBased)
                        {
                            ReadAlgorithmData(AD[0], (uint)eAlgorithmType.NTE_BASED_ALGORITHM, (uint)eLoopUnitType.MULTI);
                        }
                        else
                        {
                            ReadAlgorithmData(AD[0], (uint)eAlgorithmType.INBUILT_ALGORITHM, (uint)eLoopUnitType.MULTI);
                        }
                        // i is set to 1 and never moves beyond it, so a third or later ALGDAT
                        // record is read into AD[1] again, overwriting the second.
                        i = 1;
                    }
                    else if (i == 1)
                    {
                        if (Functionality == (uint)eMultiSensorsFunctionality.NTEBBased)
                        {
                            ReadAlgorithmData(AD[1], (uint)eAlgorithmType.NTE_BASED_ALGORITHM, (uint)eLoopUnitType.MULTI);
                        }
                        else
                        {
                            ReadAlgorithmData(AD[1], (uint)eAlgorithmType.TWO_THRESHOLD_ALGORITHM, (uint)eLoopUnitType.MULTI);
                        }
                    }
                }
                strLine = NextLine();
            }
        }
        #endregion Algorithm

    }
}
