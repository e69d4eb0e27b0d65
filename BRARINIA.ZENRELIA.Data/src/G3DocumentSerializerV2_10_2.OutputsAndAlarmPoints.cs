/*
 * Reads and writes the text form of a document's inputs, outputs, alarm points, algorithm data and
 * national holidays. Each record is a START block of one keyword-and-value line per field, closed
 * by a matching END line. The Write methods emit these through WL, adding one tab of indentation
 * per nesting level. The Read methods pull tokenised lines through NextLine, dispatch on the first
 * token and stop at the END line that CheckEnd recognises. Readers fill objects already held in
 * caller-supplied arrays, in order, so each array must hold as many items of matching types as the
 * file has blocks; control expressions are shortened to parser short codes on write and expanded
 * on read.
 */
namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_10_2 : IDocumentSerializer
    {
        /// <summary>
        /// Fills the preallocated Inputs array in file order. Each START line whose second token
        /// names an input kind hands the reader to the matching per-kind reader, which consumes
        /// lines up to that block's END before the next slot is used. Unrecognised block kinds take
        /// no slot, so the array order must match the order of recognised blocks in the file.
        /// fAddAlarmPoints is passed unchanged to every per-kind reader.
        /// </summary>
        private void ReadInputs(System.IO.StreamReader R, BRARINIA.ZENRELIA.Data.Units.Input[] Inputs, bool fAddAlarmPoints)
        {
            string[] Line;
            int i;
            
            Line = NextLine(R);
            i = 0;
            // Length > 1 keeps the Line[1] lookups below in range; a line of fewer than two tokens
            // ends the loop just as the closing INPUTS end line does.
            while ((Line.Length > 1) && !(CheckEnd(Line, "INPUTS")))
            {
                if (Line[1] == "INPUT")
                {
                    ReadInput(R, Inputs[i++], fAddAlarmPoints);
                }
                else
                {
                    if (Line[1] == "SUPINPUT")
                    {
                        // The slot is cast directly to the subtype the block names, so the element
                        // at this position must already be a SupervisedInput, or the cast throws
                        // an InvalidCastException.
                        ReadSupervisedInput(R, (BRARINIA.ZENRELIA.Data.Units.SupervisedInput)Inputs[i++], fAddAlarmPoints);
                    }
                    else if (Line[1] == "KEYINPUT")
                    {
                        ReadKeyInput(R, (BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput)Inputs[i++], fAddAlarmPoints);
                    }
                }

                Line = NextLine(R);
            }
        }


        /// <summary>
        /// Wrapper over the parser's conversion, used when writing CONTROLEXPRESSION so the file
        /// holds the short-code form; FromShortCodes reverses it when the block is read back.
        /// </summary>
        private string ToShortCodes(string ce)
        {
            return BRARINIA.ZENRELIA.Compiling.Parser.ToShortCodes(ce);
        }


        private string FromShortCodes(string ce)
        {
            return BRARINIA.ZENRELIA.Compiling.Parser.FromShortCodes(ce);
        }


        /// <summary>
        /// Emits one relay output as a START/END RELAYOUTPUT block, each field on its own line one
        /// tab deeper than Indent. The signal period is written by name, which ReadOutput resolves
        /// back through the document's FindOutputSignalPeriod, and IX carries the interlocking
        /// index.
        /// </summary>
        private void WriteOutput(BRARINIA.ZENRELIA.Data.Units.RelayOutput R, string Indent)
        {
            WL(Indent + "START RELAYOUTPUT");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());
            WL(Indent + "\tLOGIC " + R.Activation.ToString());
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + R.Type.ToString());
            WL(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(R.ControlExpression));
            WL(Indent + "\tIX " + R.InterlockingIndex.ToString());
            WL(Indent + "END RELAYOUTPUT");
        }


        /// <summary>
        /// Writes the relay fields plus supervision settings and electrical limits. When the parent
        /// unit keeps consumption figures, it also writes this output's quiescent and active
        /// consumption, looked up in the parent's VoltageOutputs table at the output's Id.
        /// </summary>
        private void WriteOutput(BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput S, string Indent)
        {
            WL(Indent + "START SUPERVISEDVOLTAGEOUTPUT");
            WL(Indent + "\tNAME " + S.Name);
            WL(Indent + "\tID " + S.Id.ToString());
            WL(Indent + "\tLOGIC " + S.Activation.ToString());
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + S.Type.ToString());
            WL(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(S.ControlExpression));
            WL(Indent + "\tIX " + S.InterlockingIndex.ToString());
            WL(Indent + "\tSUPERVISED " + S.Supervised.ToString());
            WL(Indent + "\tSUPERVISIONMODE " + S.SupervisionMode.ToString());
            {
                // Only a ControlUnit or GFBP4583 parent gets consumption lines; any other parent
                // writes none. Each figure is written only when greater than zero, so a zero is
                // left out and the reader then keeps the parent's stored value. For example,
                // QuiescentValue 0 and ActiveValue 12.5 produce the single line CONSUMPTIONALARM
                // 12.5.
                if (S.Parent is BRARINIA.ZENRELIA.Data.Units.ControlUnit)
                {
                    if (((BRARINIA.ZENRELIA.Data.Units.ControlUnit)S.Parent).Consumption
                         .VoltageOutputs[(int)S.Id].QuiescentValue > 0)
                    {
                        WL(Indent + "\tCONSUMPTIONNORMAL " + ((BRARINIA.ZENRELIA.Data.Units.ControlUnit)S.Parent).Consumption
                                                                .VoltageOutputs[(int)S.Id].QuiescentValue.ToString());
                    }

                    if (((BRARINIA.ZENRELIA.Data.Units.ControlUnit)S.Parent).Consumption
                         .VoltageOutputs[(int)S.Id].ActiveValue > 0)
                    {
                        WL(Indent + "\tCONSUMPTIONALARM " + ((BRARINIA.ZENRELIA.Data.Units.ControlUnit)S.Parent).Consumption
                                                               .VoltageOutputs[(int)S.Id].ActiveValue.ToString());
                    }
                }
                else
                {
                    if (S.Parent is BRARINIA.ZENRELIA.Data.Units.GFBP4583)
                    {
                        if (((BRARINIA.ZENRELIA.Data.Units.GFBP4583)S.Parent).Consumption
                             .VoltageOutputs[(int)S.Id].QuiescentValue > 0)
                        {
                            WL(Indent + "\tCONSUMPTIONNORMAL " +
                               ((BRARINIA.ZENRELIA.Data.Units.GFBP4583) S.Parent).Consumption.VoltageOutputs[(int)S.Id]
                                                                         .QuiescentValue.ToString());
                        }

                        if (((BRARINIA.ZENRELIA.Data.Units.GFBP4583)S.Parent).Consumption
                             .VoltageOutputs[(int)S.Id].ActiveValue > 0)
                        {
                            WL(Indent + "\tCONSUMPTIONALARM " +
                               ((BRARINIA.ZENRELIA.Data.Units.GFBP4583) S.Parent).Consumption.VoltageOutputs[(int)S.Id]
                                                                         .ActiveValue.ToString());
                        }
                    }
                }
            }
            WL(Indent + "\tMAXCURRENT " + S.MaxCurrent.ToString());
            WL(Indent + "\tMINVOLTAGE " + S.MinVoltage.ToString());
            WL(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
        }


        /// <summary>
        /// Wraps the outputs in a START/END OUTPUTS block. Each output is tested for RelayOutput
        /// first and SupervisedVoltageOutput second, and an output of neither type writes nothing,
        /// so such an item produces no block for ReadOutputs to read.
        /// </summary>
        private void WriteOutputs(BRARINIA.ZENRELIA.Data.Units.Output[] Outputs, string Indent)
        {
            WL(Indent + "START OUTPUTS");
            foreach (BRARINIA.ZENRELIA.Data.Units.Output O in Outputs)
            {
                var R = O as BRARINIA.ZENRELIA.Data.Units.RelayOutput;
                var S = O as BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput;
                if (R != null)
                {
                    WriteOutput(R, Indent + "\t");
                }
                else
                {
                    if (S != null)
                    {
                        WriteOutput(S, Indent + "\t");
                    }
                }
            }

            WL(Indent + "END OUTPUTS");
        }

        
        /// <summary>
        /// These overloads pass the SR field to the StreamReader overloads, so every call advances
        /// the shared reader's position for whatever is read next.
        /// </summary>
        private void ReadOutput(BRARINIA.ZENRELIA.Data.Units.RelayOutput R)
        {
            ReadOutput(SR, R);
        }


        private void ReadOutput(BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput SO)
        {
            ReadOutput(SR, SO);
        }


        private void ReadOutputs(BRARINIA.ZENRELIA.Data.Units.Output[] Outputs)
        {
            ReadOutputs(SR, Outputs);
        }

        
        /// <summary>
        /// Fills RO from the key lines of a RELAYOUTPUT block, consuming lines from R until the end
        /// marker or an empty token list. Keys may come in any order and unknown keys are skipped.
        /// A key missing from the block leaves the object's existing value in place, except the
        /// interlocking index.
        /// </summary>
        private void ReadOutput(System.IO.StreamReader R, BRARINIA.ZENRELIA.Data.Units.RelayOutput RO)
        {
            uint Value32;
            int Value;
            string Str;
            string[] Line;

            Value32 = 0;
            Value = 0;
            Str = System.String.Empty;
            Line = NextLine(R);
            // Default set before reading, so a block with no IX line ends with InterlockingIndex
            // 1023 rather than whatever value the object held before.
            RO.InterlockingIndex = 1023;
            while ((!(Line.Length == 0)) && !(CheckEnd(Line, "RELAYOUTPUT")))
            {
                if (Line[0] == "ID")
                {
                    Assign(ref Value32, Line);
                    RO.Id = Value32;
                }
                else if (Line[0] == "NAME")
                {
                    Assign(ref Str, Line);
                    RO.Name = Str;
                }
                else if (Line[0] == "LOGIC")
                {
                    Assign(ref RO.Activation, Line);
                }
                else if (Line[0] == "OUTPUTSIGNALPERIOD")
                {
                    // The period is stored by name, and the document lookup turns the name back
                    // into the period object, so the result depends on the document's periods
                    // being present when this line is read.
                    RO.SignalPeriod = this._Doc.FindOutputSignalPeriod(Line[1]);
                }
                else if (Line[0] == "TYPE")
                {
                    Assign(ref RO.Type, Line);
                }
                else if (Line[0] == "CONTROLEXPRESSION")
                {
                    Assign(ref RO.ControlExpression, Line);
                    // Assign stores the short-code text, which is then expanded back into the full
                    // expression that WriteOutput shortened.
                    RO.ControlExpression = FromShortCodes(RO.ControlExpression);
                }
                else if (Line[0] == "IX")
                {
                    Assign(ref Value, Line);
                    RO.InterlockingIndex = Value;
                }

                Line = NextLine(R);
            }
        }


        /// <summary>
        /// Same scheme as the relay reader, extended with supervision, consumption and electrical
        /// limit keys. Value32 is reused for ID, MAXCURRENT and MINVOLTAGE, and each key copies it
        /// out at once, so the reuse carries nothing from one key to the next.
        /// </summary>
        private void ReadOutput(System.IO.StreamReader R, BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput SO)
        {
            uint Value32;
            int Value;
            float fValue;
            string Str;
            string[] Line;

            Value32 = 0;
            Value = 0;
            fValue = 0.0F;
            Str = System.String.Empty;
            Line = NextLine(R);
            SO.InterlockingIndex = 1023;
            while ((!(Line.Length == 0)) && !(CheckEnd(Line, "SUPERVISEDVOLTAGEOUTPUT")))
            {
                if (Line[0] == "ID")
                {
                    Assign(ref Value32, Line);
                    SO.Id = Value32;
                }
                else if (Line[0] == "NAME")
                {
                    Assign(ref Str, Line);
                    SO.Name = Str;
                }
                else if (Line[0] == "LOGIC")
                {
                    Assign(ref SO.Activation, Line);
                }
                else if (Line[0] == "SUPERVISED")
                {
                    Assign(ref SO.Supervised, Line);
                }
                else if (Line[0] == "SUPERVISIONMODE")
                {
                    // The mode token is parsed by enum name, matching the ToString form the writer
                    // emits. An unknown name makes Enum.Parse throw an ArgumentException, which is
                    // not caught here.
                    SO.SupervisionMode = (BRARINIA.ZENRELIA.Types.eSupervisionMode)System.Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eSupervisionMode), Line[1]);
                }
                else if (Line[0] == "OUTPUTSIGNALPERIOD")
                {
                    SO.SignalPeriod = this._Doc.FindOutputSignalPeriod(Line[1]);
                }
                else if (Line[0] == "TYPE")
                {
                    Assign(ref SO.Type, Line);
                }
                else if (Line[0] == "CONTROLEXPRESSION")
                {
                    Assign(ref SO.ControlExpression, Line);
                    SO.ControlExpression = FromShortCodes(SO.ControlExpression);
                }
                else if (Line[0] == "IX")
                {
                    Assign(ref Value, Line);
                    SO.InterlockingIndex = Value;
                }
                else if (Line[0] == "CONSUMPTIONNORMAL")
                {
                    {
                        // Consumption is stored on the parent unit at this output's Id, so the ID
                        // line must already have been read when this line arrives. The writer
                        // emits ID near the top of the block, well before the consumption lines.
                        // With a parent of neither type the value is dropped.
                        if (SO.Parent is BRARINIA.ZENRELIA.Data.Units.ControlUnit)
                        {
                            Assign(ref fValue, Line);
                            ((BRARINIA.ZENRELIA.Data.Units.ControlUnit)SO.Parent).Consumption
                             .VoltageOutputs[(int)SO.Id].QuiescentValue = fValue;
                        }
                        else
                        {
                            if (SO.Parent is BRARINIA.ZENRELIA.Data.Units.GFBP4583)
                            {
                                Assign(ref fValue, Line);
                                ((BRARINIA.ZENRELIA.Data.Units.GFBP4583)SO.Parent).Consumption
                                 .VoltageOutputs[(int)SO.Id].QuiescentValue = fValue;
                            }
                        }
                    }
                }
                else if (Line[0] == "CONSUMPTIONALARM")
                {
                    {
                        if (SO.Parent is BRARINIA.ZENRELIA.Data.Units.ControlUnit)
                        {
                            Assign(ref fValue, Line);
                            ((BRARINIA.ZENRELIA.Data.Units.ControlUnit)SO.Parent).Consumption
                             .VoltageOutputs[(int)SO.Id].ActiveValue = fValue;
                        }
                        else
                        {
                            if (SO.Parent is BRARINIA.ZENRELIA.Data.Units.GFBP4583)
                            {
                                Assign(ref fValue, Line);
                                ((BRARINIA.ZENRELIA.Data.Units.GFBP4583)SO.Parent).Consumption
                                 .VoltageOutputs[(int)SO.Id].ActiveValue = fValue;
                            }
                        }
                    }
                }
                else if (Line[0] == "MAXCURRENT")
                {
                    Assign(ref Value32, Line);
                    SO.MaxCurrent = Value32;
                }
                else if (Line[0] == "MINVOLTAGE")
                {
                    Assign(ref Value32, Line);
                    SO.MinVoltage = Value32;
                }
                Line = NextLine(R);
            }
        }


        /// <summary>
        /// Dispatches each START line on its block kind to the matching ReadOutput overload,
        /// advancing through the preallocated Outputs array in file order. Blocks of other kinds
        /// take no slot. The loop ends at the OUTPUTS end marker or at a line with fewer than two
        /// tokens.
        /// </summary>
        private void ReadOutputs(System.IO.StreamReader R, BRARINIA.ZENRELIA.Data.Units.Output[] Outputs)
        {
            string[] Line;
            int i;
            
            Line = NextLine(R);
            i = 0;
            while ((Line.Length > 1) && !(CheckEnd(Line, "OUTPUTS")))
            {
                if (Line[1] == "RELAYOUTPUT")
                {
                    ReadOutput(R, Outputs[i++] as BRARINIA.ZENRELIA.Data.Units.RelayOutput);
                }
                else if (Line[1] == "SUPERVISEDVOLTAGEOUTPUT")
                {
                    ReadOutput(R, Outputs[i++] as BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput);
                }
                Line = NextLine(R);
            }
        }


        /// <summary>
        /// Writes one alarm point. The three time channels go through WriteEBLObject with their key
        /// as prefix, and AssignTimeChannel reads them back. The house-alarm key is the
        /// serializer's HausAlarm member rather than a fixed literal, so writer and reader match
        /// only while both see the same value.
        /// </summary>
        private void WriteAlarmPoint(BRARINIA.ZENRELIA.Data.Units.AlarmPoint AP, string Indent)
        {
            WL(Indent + "START ALARMPOINT");
            WL(Indent + "\tZONE " + AP.Zone.ToString());
            WL(Indent + "\tADDRESS " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
            WL(Indent + "\t" + this.HausAlarm + " " + AP.HausAlarm.ToString());
            WL(Indent + "\tDELAYED " + AP.Delayed.ToString());
            WL(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            WL(Indent + "\tSOURCE " + AP.AlarmSource.ToString());
            WL(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "\tFDC " + AP.UsedForFireDoorClosing.ToString());
            WL(Indent + "END ALARMPOINT");
        }


        /// <summary>
        /// WriteAlarmPoints and WritePreAlarmPoints differ only in the enclosing keyword. The inner
        /// blocks are identical ALARMPOINT records, which is why both readers below share
        /// ReadAlarmPoint.
        /// </summary>
        private void WriteAlarmPoints(BRARINIA.ZENRELIA.Data.Units.AlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START ALARMPOINTS");
            foreach (BRARINIA.ZENRELIA.Data.Units.AlarmPoint Point in AP)
            {
                WriteAlarmPoint(Point, Indent + "\t");
            }

            WL(Indent + "END ALARMPOINTS");
        }


        private void WritePreAlarmPoints(BRARINIA.ZENRELIA.Data.Units.AlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START PREALARMPOINTS");
            foreach (BRARINIA.ZENRELIA.Data.Units.AlarmPoint Point in AP)
            {
                WriteAlarmPoint(Point, Indent + "\t");
            }

            WL(Indent + "END PREALARMPOINTS");
        }


        /// <summary>
        /// Reads the fields of one ALARMPOINT block through the parameterless NextLine, stopping at
        /// its end marker, a null or an empty line. Value and bValue are copied into AP right after
        /// each Assign, so reusing them across keys has no effect. Keys absent from the block keep
        /// AP's existing values.
        /// </summary>
        private void ReadAlarmPoint(BRARINIA.ZENRELIA.Data.Units.AlarmPoint AP)
        {
            string[] Line;
            uint Value;
            string Str;
            bool bValue;
            BRARINIA.ZENRELIA.Data.Units.EBLObject EBLTimeChannel;

            Value = 0;
            Str = System.String.Empty;
            bValue = false;
            EBLTimeChannel = null;
            // Null is tested before Length, so a null from NextLine ends the block instead of
            // being dereferenced.
            for (Line = NextLine(); ((Line != null) && (Line.Length != 0) && !(CheckEnd(Line, "ALARMPOINT"))); Line = NextLine())
            {
                if (Line[0] == "ZONE")
                {
                    Assign(ref Value, Line);
                    AP.Zone = Value;
                }
                else if (Line[0] == "ADDRESS")
                {
                    Assign(ref Value, Line);
                    AP.Address = Value;
                }
                else if (Line[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLTimeChannel, Line);
                    AP.AlertAnnunciationTimeChannel = EBLTimeChannel;
                }
                else if (Line[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLTimeChannel, Line);
                    AP.DisableTimeChannel = EBLTimeChannel;
                }
                else if (Line[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLTimeChannel, Line);
                    AP.TwoUnitDependentTimeChannel = EBLTimeChannel;
                }
                else if (Line[0] == this.HausAlarm)
                {
                    Assign(ref bValue, Line);
                    AP.HausAlarm = bValue;
                }
                else if (Line[0] == "DELAYED")
                {
                    Assign(ref bValue, Line);
                    AP.Delayed = bValue;
                }
                else if (Line[0] == "QUIET")
                {
                    Assign(ref bValue, Line);
                    AP.QuietAlarm = bValue;
                }    else if (Line[0] == "FDC")
                {
                    Assign(ref bValue, Line);
                    AP.UsedForFireDoorClosing = bValue;
                }
                else if (Line[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref Value, Line);
                    AP.NumberOfAlarmPoints = Value;
                }
                else if (Line[0] == "TEXT")
                {
                    Assign(ref Str, Line);
                    AP.FreeText = Str;
                }
                else if (Line[0] == "SOURCE")
                {
                    // SOURCE is parsed by enum name, the same form the writer produces with
                    // ToString.
                    AP.AlarmSource = (BRARINIA.ZENRELIA.Types.eAlarmSource)System.Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eAlarmSource), Line[1]);
                }
            }
        }


        /// <summary>
        /// Fills APList in order from ALARMPOINT blocks. The loop also stops once the array is
        /// full, after fetching one more line. In a file written by WriteAlarmPoints with as many
        /// points as the array holds, that extra line is the ALARMPOINTS end marker, so reading
        /// ends just past the block. With an empty array only that first line is consumed.
        /// </summary>
        private void ReadAlarmPoints(BRARINIA.ZENRELIA.Data.Units.AlarmPoint[] APList)
        {
            string[] Line;
            int i;
            
            i = 0;
            for (Line = NextLine(); ((i < APList.Length) && (Line != null) && (Line.Length != 0) && !(CheckEnd(Line, "ALARMPOINTS"))); Line = NextLine())
            {
                if (Line[0] == "START")
                {
                    if (Line[1] == "ALARMPOINT")
                    {
                        ReadAlarmPoint(APList[i++]);
                    }
                }
            }
        }


        /// <summary>
        /// Same array-bounded loop as ReadAlarmPoints, keyed on the PREALARMPOINTS end marker so it
        /// matches blocks written by WritePreAlarmPoints.
        /// </summary>
        private void ReadPreAlarmPoints(BRARINIA.ZENRELIA.Data.Units.AlarmPoint[] APList)
        {
            string[] Line;
            int i;
            
            i = 0;
            for (Line = NextLine(); ((i < APList.Length) && (Line != null) && (Line.Length != 0) && !(CheckEnd(Line, "PREALARMPOINTS"))); Line = NextLine())
            {
                if (Line[0] == "START")
                {
                    if (Line[1] == "ALARMPOINT")
                    {
                        ReadAlarmPoint(APList[i++]);
                    }
                }
            }
        }


        /// <summary>
        /// Uses the alarm point layout with DEPENDENTZONE added after the time channels and no FDC
        /// line.
        /// </summary>
        private void WriteZoneLineAlarmPoint(BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint AP, string Indent)
        {
            WL(Indent + "START ZONELINEALARMPOINT");
            WL(Indent + "\tZONE " + AP.Zone.ToString());
            WL(Indent + "\tADDRESS " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
            WL(Indent + "\tDEPENDENTZONE " + AP.DependentZone.ToString());
            WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm.ToString());
            WL(Indent + "\tDELAYED " + AP.Delayed.ToString());
            WL(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            WL(Indent + "\tSOURCE " + AP.AlarmSource.ToString());
            WL(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "END ZONELINEALARMPOINT");
        }


        private void WriteZoneLineAlarmPoints(BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START ZONELINEALARMPOINTS");
            foreach (BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint Point in AP)
            {
                WriteZoneLineAlarmPoint(Point, Indent + "\t");
            }

            WL(Indent + "END ZONELINEALARMPOINTS");
        }


        /// <summary>
        /// Mirrors ReadAlarmPoint with DEPENDENTZONE added. Zone, Address, DependentZone and
        /// NumberOfAlarmPoints all pass through the one Value local, and each is copied out before
        /// the next key is read.
        /// </summary>
        private void ReadZoneLineAlarmPoint(BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint AP)
        {
            string[] Line;
            uint Value;
            string Str;
            bool bValue;
            BRARINIA.ZENRELIA.Data.Units.EBLObject EBLTimeChannel;

            Value = 0;
            Str = System.String.Empty;
            bValue = false;
            EBLTimeChannel = null;

            for (Line = NextLine(); ((Line != null) && (Line.Length != 0) && !(CheckEnd(Line, "ZONELINEALARMPOINT"))); Line = NextLine())
            {
                if (Line[0] == "ZONE")
                {
                    Assign(ref Value, Line);
                    AP.Zone = Value;
                }
                else if (Line[0] == "ADDRESS")
                {
                    Assign(ref Value, Line);
                    AP.Address = Value;
                }
                else if (Line[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLTimeChannel, Line);
                    AP.AlertAnnunciationTimeChannel = EBLTimeChannel;
                }
                else if (Line[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLTimeChannel, Line);
                    AP.DisableTimeChannel = EBLTimeChannel;
                }
                else if (Line[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLTimeChannel, Line);
                    AP.TwoUnitDependentTimeChannel = EBLTimeChannel;
                }
                else if (Line[0] == "DEPENDENTZONE")
                {
                    Assign(ref Value, Line);
                    AP.DependentZone = Value;
                }
                else if (Line[0] == this.HausAlarm)
                {
                    Assign(ref bValue, Line);
                    AP.HausAlarm = bValue;
                }
                else if (Line[0] == "DELAYED")
                {
                    Assign(ref bValue, Line);
                    AP.Delayed = bValue;
                }
                else if (Line[0] == "QUIET")
                {
                    Assign(ref bValue, Line);
                    AP.QuietAlarm = bValue;
                }
                else if (Line[0] == "SOURCE")
                {
                    AP.AlarmSource = (BRARINIA.ZENRELIA.Types.eAlarmSource)System.Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eAlarmSource), Line[1]);
                }
                else if (Line[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref Value, Line);
                    AP.NumberOfAlarmPoints = Value;
                }
                else if (Line[0] == "TEXT")
                {
                    Assign(ref Str, Line);
                    AP.FreeText = Str;
                }
            }
        }


        /// <summary>
        /// Same array-bounded loop as ReadAlarmPoints. It takes only START ZONELINEALARMPOINT
        /// blocks and ends at the ZONELINEALARMPOINTS end marker or when APList is full.
        /// </summary>
        private void ReadZoneLineAlarmPoints(BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint[] APList)
        {
            string[] Line;
            int i;
            
            i = 0;
            for (Line = NextLine(); ((i < APList.Length) && (Line != null) && (Line.Length != 0) && !(CheckEnd(Line, "ZONELINEALARMPOINTS"))); Line = NextLine())
            {
                if (Line[0] == "START")
                {
                    if (Line[1] == "ZONELINEALARMPOINT")
                    {
                        ReadZoneLineAlarmPoint(APList[i++]);
                    }
                }
            }
        }


        /// <summary>
        /// Writes the regular algorithm, the alternative algorithm and the alternative algorithm's
        /// time channel by name. The LEARNING line is added only for AdvancedAlgorithmData, so a
        /// plain AlgorithmData block has three field lines.
        /// </summary>
        private void WriteAlgorithmData(BRARINIA.ZENRELIA.Data.Units.AlgorithmData AD, string Indent)
        {
            WL(Indent + "START ALGDAT");
            WL(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
            WL(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
            WL(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);

            {
                if (AD is BRARINIA.ZENRELIA.Data.Units.AdvancedAlgorithmData)
                {
                    WL(Indent + "\tLEARNING " + ((BRARINIA.ZENRELIA.Data.Units.AdvancedAlgorithmData)AD).LearningMode.ToString());
                }
            }
            WL(Indent + "END ALGDAT");
        }


        /// <summary>
        /// Resolves algorithm names back to objects through AssignAlgorithm, which also receives
        /// AlgorithmType and LoopUnitType. A LEARNING line casts AD to AdvancedAlgorithmData,
        /// matching the writer, which only emits that key for that type.
        /// </summary>
        private void ReadAlgorithmData(BRARINIA.ZENRELIA.Data.Units.AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] Line;
            Line = NextLine();
            while ((Line != null) && (Line.Length != 0) && !(CheckEnd(Line, "ALGDAT")))
            {
                if (Line[0] == "REGALG")
                {
                    AssignAlgorithm(ref AD.RegularAlgorithm, Line, AlgorithmType, LoopUnitType);
                }
                else if (Line[0] == "ALTALG")
                {
                    AssignAlgorithm(ref AD.AlternativeAlgorithm, Line, AlgorithmType, LoopUnitType);
                }
                else if (Line[0] == "ALTALGTC")
                {
                    AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, Line);
                }
                else if (Line[0] == "LEARNING")
                {
                    Assign(ref ((BRARINIA.ZENRELIA.Data.Units.AdvancedAlgorithmData)AD).LearningMode, Line);
                }
                Line = NextLine();
            }
        }


        /// <summary>
        /// Inner blocks are indented by prepending a tab, which yields the same all-tab prefix as
        /// appending one.
        /// </summary>
        private void WriteAlgorithmDataList(BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] ADList, string Indent)
        {
            WL(Indent + "START ALGORITHMDATALIST");
            foreach (BRARINIA.ZENRELIA.Data.Units.AlgorithmData Data in ADList)
            {
                WriteAlgorithmData(Data, "\t" + Indent);
            }

            WL(Indent + "END ALGORITHMDATALIST");
        }


        /// <summary>
        /// Reads ALGDAT blocks into AD in order, passing the same algorithm and loop unit types to
        /// each. Lines other than START ALGDAT are skipped without taking a slot.
        /// </summary>
        private void ReadAlgorithmDataList(BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] Line;
            int i;
            
            Line = NextLine();
            i = 0;
            // Length > 1 keeps Line[1] in range for the START test below.
            while ((Line != null) && (Line.Length > 1) && !(CheckEnd(Line, "ALGORITHMDATALIST")))
            {
                if (Line[0] == "START")
                {
                    if (Line[1] == "ALGDAT")
                    {
                        ReadAlgorithmData(AD[i++], AlgorithmType, LoopUnitType);
                    }
                }
                Line = NextLine();
            }
        }


        /// <summary>
        /// Reads a list of algorithm data whose algorithm type depends on Functionality. The first
        /// ALGDAT block goes to AD[0], and every later one goes to AD[1], because i is set to 1 and
        /// not raised further. With Functionality 2 both entries use algorithm type 2; otherwise
        /// AD[0] gets type 0 and AD[1] type 1. The loop unit type is 4 in every case.
        /// </summary>
        private void ReadAlgorithmDataListForMultiSensor(BRARINIA.ZENRELIA.Data.Units.AlgorithmData[] AD, uint Functionality)
        {
            string[] Line;
            int i;
            
            Line = NextLine();
            i = 0;
            while ((Line != null) && (Line.Length > 1) && !(CheckEnd(Line, "ALGORITHMDATALIST")))
            {
                if (Line[0] == "START")
                {
                    if (Line[1] == "ALGDAT")
                    {
                        if (i == 0)
                        {
                            if (Functionality == 2)
                            {
                                ReadAlgorithmData(AD[0], 2, 4);
                            }
                            else
                            {
                                ReadAlgorithmData(AD[0], 0, 4);
                            }
                            i = 1;
                        }
                        else
                        {
                            if (i == 1)
                            {
                                if (Functionality == 2)
                                {
                                    ReadAlgorithmData(AD[1], 2, 4);
                                }
                                else
                                {
                                    ReadAlgorithmData(AD[1], 1, 4);
                                }
                            }
                        }
                    }
                }
                Line = NextLine();
            }
        }

        
        /// <summary>
        /// The date is written as yyyy-MM-dd in the invariant culture so that ParseExact in
        /// ReadNationalHoliday reads it back regardless of the machine's culture settings.
        /// </summary>
        private void WriteNationalHoliday(BRARINIA.ZENRELIA.Data.Units.NationalHoliday NH, string Indent)
        {
            WL(Indent + "START NATIONALHOLIDAY");
            WL(Indent + "\tID " + NH.Id.ToString());
            WL(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
            WL(Indent + "\tRECURRING " + NH.Recurring.ToString());
            WL(Indent + "\tCOMMENT " + NH.Comment);
            WL(Indent + "END NATIONALHOLIDAY");
        }


        /// <summary>
        /// Holidays come from the document itself rather than a parameter. The block is written at
        /// top level, with each holiday one tab in.
        /// </summary>
        private void WriteNationalHolidays()
        {
            WL("START NATIONALHOLIDAYS");
            foreach (BRARINIA.ZENRELIA.Data.Units.NationalHoliday NH in this._Doc.NationalHolidays)
            {
                WriteNationalHoliday(NH, "\t");
            }

            WL("END NATIONALHOLIDAYS");
        }

        
        /// <summary>
        /// Reads one NATIONALHOLIDAY block into NH, stopping at its end marker or an empty token
        /// list. Keys absent from the block leave NH's fields unchanged, and DATE must match
        /// yyyy-MM-dd in the invariant culture exactly.
        /// </summary>
        private void ReadNationalHoliday(ref BRARINIA.ZENRELIA.Data.Units.NationalHoliday NH)
        {
            string[] Line;
            uint Value;
            string Str;
            bool bValue;

            Value = 0;
            Str = System.String.Empty;
            bValue = false;
            Line = NextLine();
            while ((Line.Length > 0) && !(CheckEnd(Line, "NATIONALHOLIDAY")))
            {
                if (Line[0] == "ID")
                {
                    Assign(ref Value, Line);
                    NH.Id = Value;
                }
                else if (Line[0] == "NAME")
                {
                    Assign(ref Str, Line);
                    NH.Name = Str;
                }
                else if (Line[0] == "DATE")
                {
                    // The Length check keeps Line[1] in range, so a DATE line with no value is
                    // ignored.
                    if (Line.Length > 1)
                    {
                        try
                        {
                            NH.Date = System.DateTime.ParseExact(Line[1], "yyyy-MM-dd",
                                                                  System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch (System.FormatException exc)
                        {
                            // A malformed date does not stop loading: the holiday falls back to
                            // the current date and the parse message goes into Comment. The writer
                            // emits COMMENT after DATE, so a later COMMENT line in the same block
                            // replaces that message.
                            NH.Date = System.DateTime.Now;
                            NH.Comment = exc.Message + ". Date has been set to current date";
                        }
                    }
                }
                else if (Line[0] == "RECURRING")
                {
                    Assign(ref bValue, Line);
                    NH.Recurring = bValue;
                }
                else if (Line[0] == "COMMENT")
                {
                    Assign(ref Str, Line);
                    NH.Comment = Str;
                }
                Line = NextLine();
            }
        }
    }
}
