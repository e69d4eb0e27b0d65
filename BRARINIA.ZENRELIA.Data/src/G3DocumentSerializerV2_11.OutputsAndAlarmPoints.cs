/*
 * Saves and loads one section of a line-based text document: relay and supervised voltage outputs,
 * alarm points, pre-alarm points, zone-line alarm points, algorithm data and national holidays.
 * Each writer emits a START line, tab-indented keyword-value lines and an END line through WL.
 * Each reader takes tokenized lines from NextLine, dispatches on the first token and fills objects
 * that already exist in caller-supplied arrays, in block order. Output and input readers take a
 * StreamReader explicitly, and their one-argument wrappers pass the SR field; the other readers
 * call the parameterless NextLine. Lines with unrecognised keywords are skipped.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Globalization;
using System.IO;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_11 : IDocumentSerializer
    {
        /// <summary>
        /// Fills the pre-built Inputs array in block order. The line's second token names the block
        /// kind, so the array slot at each position must already hold an object of that kind. A
        /// direct cast to the wrong kind throws InvalidCastException.
        /// </summary>
        private void ReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
        {
            string[] sl = NextLine(R);
            int Index = 0;
            // A line needs at least two tokens to be tested, because the kind is read from sl[1].
            // A shorter line ends the loop just as CheckEnd does.
            while (sl.Length > 1 && !CheckEnd(sl, "INPUTS"))
            {
                // Index grows only for recognised block kinds, so an unknown START line takes no
                // array slot. Index is not bounded, so Inputs must have at least as many elements
                // as there are recognised blocks.
                if (sl[1] == "INPUT")
                {
                    ReadInput(R, Inputs[Index++], fAddAlarmPoints);
                }
                else
                {
                    if (sl[1] == "SUPINPUT")
                    {
                        ReadSupervisedInput(R, (SupervisedInput)Inputs[Index++], fAddAlarmPoints);
                    }
                    else
                    {
                        if (sl[1] == "KEYINPUT")
                        {
                            ReadKeyInput(R, (BRARINIA.ZENRELIA.Data.Units.Dalrinor.KeyInput)Inputs[Index++], fAddAlarmPoints);
                        }
                    }
                }

                // The nested reader consumes its own END line, so this reads the next block header
                // or the closing INPUTS marker.
                sl = NextLine(R);
            }
        }

        /// <summary>
        /// Control expressions are stored through this conversion, and ReadOutput reverses it with
        /// FromShortCodes, so both calls must stay paired for a saved expression to load back
        /// unchanged.
        /// </summary>
        private string ToShortCodes(string ce) => BRARINIA.ZENRELIA.Compiling.Parser.ToShortCodes(ce);

        private string FromShortCodes(string ce) => BRARINIA.ZENRELIA.Compiling.Parser.FromShortCodes(ce);

        /// <summary>
        /// Writes the relay block in the order that ReadOutput(StreamReader, RelayOutput) accepts.
        /// The reader dispatches by keyword, so field order here does not matter for relays. The
        /// signal period is stored by name and is looked up again on load.
        /// </summary>
        private void WriteOutput(RelayOutput R, string Indent)
        {
            WL(Indent + "START RELAYOUTPUT");

            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id);
            WL(Indent + "\tLOGIC " + R.Activation);
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + R.Type);
            // Stored converted by ToShortCodes and restored with FromShortCodes on read.
            WL(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(R.ControlExpression));
            WL(Indent + "\tIX " + R.InterlockingIndex);

            WL(Indent + "END RELAYOUTPUT");
        }

        /// <summary>
        /// Also writes supervision settings and the parent unit's per-output consumption. ID is
        /// written before the consumption lines, and the reader depends on that order because it
        /// uses Id as the index into the parent's VoltageOutputs table.
        /// </summary>
        private void WriteOutput(SupervisedVoltageOutput S, string Indent)
        {
            WL(Indent + "START SUPERVISEDVOLTAGEOUTPUT");

            WL(Indent + "\tNAME " + S.Name);
            WL(Indent + "\tID " + S.Id);
            WL(Indent + "\tLOGIC " + S.Activation);
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + S.Type);
            WL(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(S.ControlExpression));
            WL(Indent + "\tIX " + S.InterlockingIndex);
            WL(Indent + "\tSUPERVISED " + S.Supervised);
            WL(Indent + "\tSUPERVISIONMODE " + S.SupervisionMode);
            // Consumption lives on the parent unit and not on the output, in
            // Consumption.VoltageOutputs at position Id. Parents of any type other than these two
            // get no consumption lines.
            if (S.Parent is ControlUnit)
            {
                // A value is written only when it is above zero. On read, a missing line leaves
                // the table entry as it was, so zero and absent load the same way.
                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0) WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue);
                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0) WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue);
            }
            else if (S.Parent is GFBP4583)
            {
                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0) WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue);
                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0) WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue);
            }
            WL(Indent + "\tMAXCURRENT " + S.MaxCurrent);
            WL(Indent + "\tMINVOLTAGE " + S.MinVoltage);

            WL(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
        }

        /// <summary>
        /// Writes each output as a block one tab deeper than the OUTPUTS marker. Elements that are
        /// neither RelayOutput nor SupervisedVoltageOutput are skipped without any marker, so they
        /// cannot be read back.
        /// </summary>
        private void WriteOutputs(Output[] Outputs, string Indent)
        {
            WL(Indent + "START OUTPUTS");
            foreach (var Output in Outputs)
            {
                RelayOutput o = Output as RelayOutput;
                if (o != null) WriteOutput(o, Indent + "\t");
                else
                {
                    SupervisedVoltageOutput so = Output as SupervisedVoltageOutput;
                    if (so != null) WriteOutput(so, Indent + "\t");
                }
            }
            WL(Indent + "END OUTPUTS");
        }

        /// <summary>
        /// These three wrappers read from the SR field, for callers that have no StreamReader of
        /// their own.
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
        /// Reads keyword lines into RO until CheckEnd reports the RELAYOUTPUT end marker, or until
        /// NextLine returns an empty token array. Keywords may come in any order. A repeated
        /// keyword overwrites the earlier value.
        /// </summary>
        private void ReadOutput(StreamReader R, RelayOutput RO)
        {
            uint ui = 0;
            int i = 0;
            string s = string.Empty;
            string[] sl = NextLine(R);
            // Set before the loop so that a block without an IX line keeps this default and not a
            // value left over from earlier.
            RO.InterlockingIndex = 1023;
            while (sl.Length > 0 && !CheckEnd(sl, "RELAYOUTPUT"))
            {
                if (sl[0] == "ID")
                {
                    Assign(ref ui, sl);
                    RO.Id = ui;
                }
                else
                {
                    if (sl[0] == "NAME")
                    {
                        Assign(ref s, sl);
                        RO.Name = s;
                    }
                    else
                    {
                        if (sl[0] == "LOGIC")
                        {
                            Assign(ref RO.Activation, sl);
                        }
                        else
                        {
                            if (sl[0] == "OUTPUTSIGNALPERIOD")
                            {
                                // Resolved by name against the document being loaded, so output
                                // signal periods must already be present in _Doc when outputs are
                                // read.
                                RO.SignalPeriod = _Doc.FindOutputSignalPeriod(sl[1]);
                            }
                            else
                            {
                                if (sl[0] == "TYPE")
                                {
                                    Assign(ref RO.Type, sl);
                                }
                                else
                                {
                                    if (sl[0] == "CONTROLEXPRESSION")
                                    {
                                        // Assign fills the field with the stored short-code text,
                                        // and the next line converts it back in place.
                                        Assign(ref RO.ControlExpression, sl);
                                        RO.ControlExpression = FromShortCodes(RO.ControlExpression);
                                    }
                                    else
                                    {
                                        if (sl[0] == "IX")
                                        {
                                            Assign(ref i, sl);
                                            RO.InterlockingIndex = i;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                sl = NextLine(R);
            }
        }

        /// <summary>
        /// Same loop as the relay reader, plus supervision and consumption keywords. Unlike the
        /// relay reader, order matters here, because CONSUMPTIONNORMAL and CONSUMPTIONALARM index
        /// the parent's table with SO.Id. An ID line must come before them, as WriteOutput emits
        /// it.
        /// </summary>
        private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
        {
            // ui is shared by ID, MAXCURRENT and MINVOLTAGE. Each keyword assigns it and copies it
            // out before the next line is read.
            uint ui = 0;
            int i = 0;
            float f = 0;
            string s = string.Empty;
            string[] sl = NextLine(R);
            SO.InterlockingIndex = 1023;
            while (sl.Length > 0 && !CheckEnd(sl, "SUPERVISEDVOLTAGEOUTPUT"))
            {
                if (sl[0] == "ID")
                {
                    Assign(ref ui, sl);
                    SO.Id = ui;
                }
                else
                {
                    if (sl[0] == "NAME")
                    {
                        Assign(ref s, sl);
                        SO.Name = s;
                    }
                    else
                    {
                        if (sl[0] == "LOGIC")
                        {
                            Assign(ref SO.Activation, sl);
                        }
                        else
                        {
                            if (sl[0] == "SUPERVISED")
                            {
                                Assign(ref SO.Supervised, sl);
                            }
                            else
                            {
                                if (sl[0] == "SUPERVISIONMODE")
                                {
                                    // Enum.Parse matches the enum name that WriteOutput produced
                                    // by string concatenation. An unknown name throws
                                    // ArgumentException and ends the load.
                                    SO.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), sl[1]);
                                }
                                else
                                {
                                    if (sl[0] == "OUTPUTSIGNALPERIOD")
                                    {
                                        SO.SignalPeriod = _Doc.FindOutputSignalPeriod(sl[1]);
                                    }
                                    else
                                    {
                                        if (sl[0] == "TYPE")
                                        {
                                            Assign(ref SO.Type, sl);
                                        }
                                        else
                                        {
                                            if (sl[0] == "CONTROLEXPRESSION")
                                            {
                                                Assign(ref SO.ControlExpression, sl);
                                                SO.ControlExpression = FromShortCodes(SO.ControlExpression);
                                            }
                                            else
                                            {
                                                if (sl[0] == "IX")
                                                {
                                                    Assign(ref i, sl);
                                                    SO.InterlockingIndex = i;
                                                }
                                                else
                                                {
                                                    if (sl[0] == "CONSUMPTIONNORMAL")
                                                    {
                                                        // Under a parent of any other type the value is not
                                                        // parsed and is dropped, which mirrors the writer
                                                        // that emits no consumption for such parents.
                                                        if (SO.Parent is ControlUnit)
                                                        {
                                                            Assign(ref f, sl);
                                                            (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = f;
                                                        }
                                                        else if (SO.Parent is GFBP4583)
                                                        {
                                                            Assign(ref f, sl);
                                                            (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = f;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (sl[0] == "CONSUMPTIONALARM")
                                                        {
                                                            if (SO.Parent is ControlUnit)
                                                            {
                                                                Assign(ref f, sl);
                                                                (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = f;
                                                            }
                                                            else if (SO.Parent is GFBP4583)
                                                            {
                                                                Assign(ref f, sl);
                                                                (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = f;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (sl[0] == "MAXCURRENT")
                                                            {
                                                                Assign(ref ui, sl);
                                                                SO.MaxCurrent = ui;
                                                            }
                                                            else
                                                            {
                                                                if (sl[0] == "MINVOLTAGE")
                                                                {
                                                                    Assign(ref ui, sl);
                                                                    SO.MinVoltage = ui;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                sl = NextLine(R);
            }
        }

        /// <summary>
        /// Reads output blocks into Outputs by position. The kind is taken from the block header's
        /// second token. If the slot holds a different type, the as-cast yields null and the nested
        /// reader throws when it sets InterlockingIndex.
        /// </summary>
        private void ReadOutputs(StreamReader R, Output[] Outputs)
        {
            string[] sl = NextLine(R);
            int Index = 0;

            // Needs at least two tokens per header line, the same as ReadInputs. Index is not
            // bounded, so Outputs must be at least as long as the number of recognised blocks.
            while (sl.Length > 1 && !CheckEnd(sl, "OUTPUTS"))
            {
                if (sl[1] == "RELAYOUTPUT")
                {
                    ReadOutput(R, Outputs[Index++] as RelayOutput);
                }
                else
                {
                    if (sl[1] == "SUPERVISEDVOLTAGEOUTPUT")
                    {
                        ReadOutput(R, Outputs[Index++] as SupervisedVoltageOutput);
                    }
                }
                sl = NextLine(R);
            }
        }

        /// <summary>
        /// Writes one alarm point in the form ReadAlarmPoint parses. The three time channels go
        /// through WriteEBLObject with the keyword as a prefix. The house-alarm keyword comes from
        /// the HausAlarm member rather than from a literal, so the writer and ReadAlarmPoint always
        /// use the same text.
        /// </summary>
        private void WriteAlarmPoint(AlarmPoint AP, string Indent)
        {
            WL(Indent + "START ALARMPOINT");
            WL(Indent + "\tZONE " + AP.Zone);
            WL(Indent + "\tADDRESS " + AP.Address);
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
            WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm);
            WL(Indent + "\tDELAYED " + AP.Delayed);
            WL(Indent + "\tQUIET " + AP.QuietAlarm);
            WL(Indent + "\tSOURCE " + AP.AlarmSource);
            WL(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints);
            WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "\tFDC " + AP.UsedForFireDoorClosing);
            WL(Indent + "END ALARMPOINT");
        }

        private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START ALARMPOINTS");
            foreach (AlarmPoint AlarmPoint in AP)
            {
                WriteAlarmPoint(AlarmPoint, Indent + "\t");
            }
            WL(Indent + "END ALARMPOINTS");
        }

        /// <summary>
        /// Pre-alarm points reuse the ALARMPOINT block format, and only the enclosing marker
        /// differs. ReadPreAlarmPoints therefore searches for ALARMPOINT headers between
        /// PREALARMPOINTS markers.
        /// </summary>
        private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START PREALARMPOINTS");
            foreach (AlarmPoint AlarmPoint in AP)
            {
                WriteAlarmPoint(AlarmPoint, Indent + "\t");
            }
            WL(Indent + "END PREALARMPOINTS");
        }

        /// <summary>
        /// Unlike the output readers, this loop also stops on a null line, so running out of input
        /// ends the block without an exception. Keywords can come in any order, and a later line
        /// overwrites an earlier value.
        /// </summary>
        private void ReadAlarmPoint(AlarmPoint AP)
        {
            uint ui = 0;
            string s = string.Empty;
            bool f = false;
            // One local serves all three time channels. Each branch assigns it through
            // AssignTimeChannel and copies it into its own property immediately.
            EBLObject EBLObject = null;
            for (string[] sl = NextLine(); sl != null && sl.Length > 0 && !CheckEnd(sl, "ALARMPOINT"); sl = NextLine())
            {
                if (sl[0] == "ZONE")
                {
                    Assign(ref ui, sl);
                    AP.Zone = ui;
                }
                else
                {
                    if (sl[0] == "ADDRESS")
                    {
                        Assign(ref ui, sl);
                        AP.Address = ui;
                    }
                    else
                    {
                        if (sl[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                        {
                            AssignTimeChannel(ref EBLObject, sl);
                            AP.AlertAnnunciationTimeChannel = EBLObject;
                        }
                        else
                        {
                            if (sl[0] == "DISABLETIMECHANNEL")
                            {
                                AssignTimeChannel(ref EBLObject, sl);
                                AP.DisableTimeChannel = EBLObject;
                            }
                            else
                            {
                                if (sl[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                                {
                                    AssignTimeChannel(ref EBLObject, sl);
                                    AP.TwoUnitDependentTimeChannel = EBLObject;
                                }
                                else
                                {
                                    // Compared against the same HausAlarm member the writer uses,
                                    // not against a fixed word.
                                    if (sl[0] == HausAlarm)
                                    {
                                        Assign(ref f, sl);
                                        AP.HausAlarm = f;
                                    }
                                    else
                                    {
                                        if (sl[0] == "DELAYED")
                                        {
                                            Assign(ref f, sl);
                                            AP.Delayed = f;
                                        }
                                        else
                                        {
                                            if (sl[0] == "QUIET")
                                            {
                                                Assign(ref f, sl);
                                                AP.QuietAlarm = f;
                                            }
                                            else if (sl[0] == "FDC")
                                            {
                                                Assign(ref f, sl);
                                                AP.UsedForFireDoorClosing = f;
                                            }
                                            else
                                            {
                                                if (sl[0] == "NUMBEROFALARMPOINTS")
                                                {
                                                    Assign(ref ui, sl);
                                                    AP.NumberOfAlarmPoints = ui;
                                                }
                                                else
                                                {
                                                    if (sl[0] == "TEXT")
                                                    {
                                                        Assign(ref s, sl);
                                                        AP.FreeText = s;
                                                    }
                                                    else
                                                    {
                                                        if (sl[0] == "SOURCE")
                                                        {
                                                            // SOURCE is parsed as an eAlarmSource name. Text
                                                            // that is not a member name throws
                                                            // ArgumentException.
                                                            AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), sl[1]);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads ALARMPOINT blocks into APList until the list is full, input ends or ALARMPOINTS
        /// closes. Lines that are not block headers are skipped. When the last slot is filled, the
        /// for-iterator still reads one more line before the Index check stops the loop. Example:
        /// with two slots and two blocks, that extra read consumes the END ALARMPOINTS line. With
        /// an empty array, only the first line is read and consumed.
        /// </summary>
        private void ReadAlarmPoints(AlarmPoint[] APList)
        {
            int Index = 0;
            for (string[] sl = NextLine(); Index < APList.Length && sl != null && sl.Length > 0 && !CheckEnd(sl, "ALARMPOINTS"); sl = NextLine())
            {
                // The header must have at least two tokens here. Only the CheckEnd and length
                // tests come before it, so a one-token START line would throw on sl[1].
                if (sl[0] == "START" && sl[1] == "ALARMPOINT")
                {
                    ReadAlarmPoint(APList[Index++]);
                }
            }
        }

        /// <summary>
        /// Same stopping rules as ReadAlarmPoints. It takes ALARMPOINT blocks and stops at the
        /// PREALARMPOINTS end marker, matching WritePreAlarmPoints.
        /// </summary>
        private void ReadPreAlarmPoints(AlarmPoint[] APList)
        {
            int Index = 0;
            for (string[] sl = NextLine(); Index < APList.Length && sl != null && sl.Length > 0 && !CheckEnd(sl, "PREALARMPOINTS"); sl = NextLine())
            {
                if (sl[0] == "START" && sl[1] == "ALARMPOINT")
                {
                    ReadAlarmPoint(APList[Index++]);
                }
            }
        }

        /// <summary>
        /// Differs from WriteAlarmPoint by the extra DEPENDENTZONE line, the missing FDC line and
        /// its own ZONELINEALARMPOINT block name.
        /// </summary>
        private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
        {
            WL(Indent + "START ZONELINEALARMPOINT");
            WL(Indent + "\tZONE " + AP.Zone);
            WL(Indent + "\tADDRESS " + AP.Address);
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
            WL(Indent + "\tDEPENDENTZONE " + AP.DependentZone);
            WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm);
            WL(Indent + "\tDELAYED " + AP.Delayed);
            WL(Indent + "\tQUIET " + AP.QuietAlarm);
            WL(Indent + "\tSOURCE " + AP.AlarmSource);
            WL(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints);
            WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "END ZONELINEALARMPOINT");
        }

        private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START ZONELINEALARMPOINTS");
            foreach (ZoneLineAlarmPoint AlarmPoint in AP)
            {
                WriteZoneLineAlarmPoint(AlarmPoint, Indent + "\t");
            }
            WL(Indent + "END ZONELINEALARMPOINTS");
        }

        /// <summary>
        /// Parses the block written by WriteZoneLineAlarmPoint. Null or empty lines and the
        /// ZONELINEALARMPOINT end marker end it. Any FDC line is ignored because this reader has no
        /// branch for it.
        /// </summary>
        private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {
            uint ui = 0;
            string s = string.Empty;
            bool f = false;
            EBLObject EBLObject = null;
            for (string[] sl = NextLine(); sl != null && sl.Length > 0 && !CheckEnd(sl, "ZONELINEALARMPOINT"); sl = NextLine())
            {
                if (sl[0] == "ZONE")
                {
                    Assign(ref ui, sl);
                    AP.Zone = ui;
                }
                else
                {
                    if (sl[0] == "ADDRESS")
                    {
                        Assign(ref ui, sl);
                        AP.Address = ui;
                    }
                    else
                    {
                        if (sl[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                        {
                            AssignTimeChannel(ref EBLObject, sl);
                            AP.AlertAnnunciationTimeChannel = EBLObject;
                        }
                        else
                        {
                            if (sl[0] == "DISABLETIMECHANNEL")
                            {
                                AssignTimeChannel(ref EBLObject, sl);
                                AP.DisableTimeChannel = EBLObject;
                            }
                            else
                            {
                                if (sl[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                                {
                                    AssignTimeChannel(ref EBLObject, sl);
                                    AP.TwoUnitDependentTimeChannel = EBLObject;
                                }
                                else
                                {
                                    // ui is reused again here. Its value is copied to
                                    // DependentZone before the next line replaces it.
                                    if (sl[0] == "DEPENDENTZONE")
                                    {
                                        Assign(ref ui, sl);
                                        AP.DependentZone = ui;
                                    }
                                    else
                                    {
                                        if (sl[0] == HausAlarm)
                                        {
                                            Assign(ref f, sl);
                                            AP.HausAlarm = f;
                                        }
                                        else
                                        {
                                            if (sl[0] == "DELAYED")
                                            {
                                                Assign(ref f, sl);
                                                AP.Delayed = f;
                                            }
                                            else
                                            {
                                                if (sl[0] == "QUIET")
                                                {
                                                    Assign(ref f, sl);
                                                    AP.QuietAlarm = f;
                                                }
                                                else
                                                {
                                                    if (sl[0] == "SOURCE")
                                                    {
                                                        AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), sl[1]);
                                                    }
                                                    else
                                                    {
                                                        if (sl[0] == "NUMBEROFALARMPOINTS")
                                                        {
                                                            Assign(ref ui, sl);
                                                            AP.NumberOfAlarmPoints = ui;
                                                        }
                                                        else
                                                        {
                                                            if (sl[0] == "TEXT")
                                                            {
                                                                Assign(ref s, sl);
                                                                AP.FreeText = s;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same fill-until-full rule as ReadAlarmPoints: the line read after the last slot is
        /// filled is normally END ZONELINEALARMPOINTS, and it is consumed.
        /// </summary>
        private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            int Index = 0;
            for (string[] sl = NextLine(); Index < APList.Length && sl != null && sl.Length > 0 && !CheckEnd(sl, "ZONELINEALARMPOINTS"); sl = NextLine())
            {
                if (sl[0] == "START" && sl[1] == "ZONELINEALARMPOINT")
                {
                    ReadZoneLineAlarmPoint(APList[Index++]);
                }
            }
        }

        /// <summary>
        /// Algorithms and the time channel are stored by Name, and the reader resolves them again
        /// with AssignAlgorithm and AssignTimeChannel. LEARNING is written only for
        /// AdvancedAlgorithmData, because the reader casts to that type whenever the keyword
        /// appears.
        /// </summary>
        private void WriteAlgorithmData(AlgorithmData AD, string Indent)
        {
            WL(Indent + "START ALGDAT");
            WL(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
            WL(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
            WL(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
            if (AD is AdvancedAlgorithmData)
            {
                WL(Indent + "\tLEARNING " + ((AdvancedAlgorithmData)AD).LearningMode);
            }
            WL(Indent + "END ALGDAT");
        }

        /// <summary>
        /// AlgorithmType and LoopUnitType are passed through to AssignAlgorithm for both the
        /// regular and the alternative algorithm lines. The caller chooses them, as
        /// ReadAlgorithmDataListForMultiSensor does per slot.
        /// </summary>
        private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
        {
            for (string[] sl = NextLine(); sl != null && sl.Length > 0 && !CheckEnd(sl, "ALGDAT"); sl = NextLine())
            {
                if (sl[0] == "REGALG")
                {
                    AssignAlgorithm(ref AD.RegularAlgorithm, sl, AlgorithmType, LoopUnitType);
                }
                else
                {
                    if (sl[0] == "ALTALG")
                    {
                        AssignAlgorithm(ref AD.AlternativeAlgorithm, sl, AlgorithmType, LoopUnitType);
                    }
                    else
                    {
                        if (sl[0] == "ALTALGTC")
                        {
                            AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, sl);
                        }
                        else
                        {
                            if (sl[0] == "LEARNING")
                            {
                                // Direct cast: a LEARNING line for a plain AlgorithmData object
                                // throws InvalidCastException. This matches the writer, which only
                                // emits LEARNING for the advanced type.
                                Assign(ref ((AdvancedAlgorithmData)AD).LearningMode, sl);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each entry is written one tab deeper. The tab goes before Indent rather than after it,
        /// which gives the same text while Indent holds only tabs.
        /// </summary>
        private void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
        {
            WL(Indent + "START ALGORITHMDATALIST");
            foreach (AlgorithmData AlgorithmData in ADList)
            {
                WriteAlgorithmData(AlgorithmData, "\t" + Indent);
            }
            WL(Indent + "END ALGORITHMDATALIST");
        }

        /// <summary>
        /// Fills AD by position from ALGDAT blocks, using one AlgorithmType and LoopUnitType for
        /// every entry. Index is not bounded, so AD must hold at least as many entries as there are
        /// blocks.
        /// </summary>
        private void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] sl = NextLine();
            int Index = 0;

            while (sl != null && sl.Length > 1 && !CheckEnd(sl, "ALGORITHMDATALIST"))
            {
                if (sl[0] == "START" && sl[1] == "ALGDAT")
                {
                    ReadAlgorithmData(AD[Index++], AlgorithmType, LoopUnitType);
                }
                sl = NextLine();
            }
        }

        /// <summary>
        /// Chooses the algorithm type for each slot from its position and from Functionality, with
        /// the loop unit type always 4. Example: with Functionality 2, both slots get type 2. With
        /// any other value, the first block gets type 0 and the second gets type 1.
        /// </summary>
        private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
        {
            string[] sl = NextLine();
            int Index = 0;

            while (sl != null && sl.Length > 1 && !CheckEnd(sl, "ALGORITHMDATALIST"))
            {
                if (sl[0] == "START" && sl[1] == "ALGDAT")
                {
                    if (Index == 0)
                    {
                        if (Functionality == 2u)
                        {
                            ReadAlgorithmData(AD[0], 2u, 4u);
                        }
                        else
                        {
                            ReadAlgorithmData(AD[0], 0u, 4u);
                        }
                        // After the first block, Index goes to 1 and is never raised again. The
                        // second block and any later ALGDAT blocks are all read into AD[1], and
                        // the last one read sets the final values.
                        Index = 1;
                    }
                    else
                    {
                        if (Index == 1)
                        {
                            if (Functionality == 2u)
                            {
                                ReadAlgorithmData(AD[1], 2u, 4u);
                            }
                            else
                            {
                                ReadAlgorithmData(AD[1], 1u, 4u);
                            }
                        }
                    }
                }
                sl = NextLine();
            }
        }

        /// <summary>
        /// The date uses an invariant-culture yyyy-MM-dd format, so the text does not depend on the
        /// machine's locale and ReadNationalHoliday can parse it with ParseExact. No NAME line is
        /// written, although the reader accepts one.
        /// </summary>
        private void WriteNationalHoliday(NationalHoliday NH, string Indent)
        {
            WL(Indent + "START NATIONALHOLIDAY");
            WL(Indent + "\tID " + NH.Id);
            WL(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            WL(Indent + "\tRECURRING " + NH.Recurring);
            WL(Indent + "\tCOMMENT " + NH.Comment);
            WL(Indent + "END NATIONALHOLIDAY");
        }

        /// <summary>
        /// Writes every holiday of the document at top level, with each block indented one tab
        /// inside the NATIONALHOLIDAYS markers.
        /// </summary>
        private void WriteNationalHolidays()
        {
            WL("START NATIONALHOLIDAYS");
            foreach (NationalHoliday NH in _Doc.NationalHolidays)
            {
                WriteNationalHoliday(NH, "\t");
            }
            WL("END NATIONALHOLIDAYS");
        }

        /// <summary>
        /// Reads one holiday block into NH, which is passed by ref. The loop tests only the token
        /// count and the NATIONALHOLIDAY end marker.
        /// </summary>
        private void ReadNationalHoliday(ref NationalHoliday NH)
        {
            uint ui = 0;
            string s = string.Empty;
            bool f = false;
            for (string[] sl = NextLine(); sl.Length > 0 && !CheckEnd(sl, "NATIONALHOLIDAY"); sl = NextLine())
            {
                if (sl[0] == "ID")
                {
                    Assign(ref ui, sl);
                    NH.Id = ui;
                }
                else
                {
                    if (sl[0] == "NAME")
                    {
                        Assign(ref s, sl);
                        NH.Name = s;
                    }
                    else
                    {
                        if (sl[0] == "DATE")
                        {
                            // A DATE keyword without a value leaves Date unchanged.
                            if (sl.Length > 1)
                            {
                                try
                                {
                                    // The format must match the writer's exactly. Any other
                                    // layout, or an impossible day or month, raises
                                    // FormatException.
                                    NH.Date = DateTime.ParseExact(sl[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                                }
                                catch (FormatException E)
                                {
                                    // A date that cannot be parsed does not stop the load. Date
                                    // becomes the current local time, and the parse message goes
                                    // into Comment. The writer puts COMMENT after DATE, so a later
                                    // COMMENT line in the same block replaces that message.
                                    NH.Date = DateTime.Now;
                                    NH.Comment = E.Message + ". Date has been set to current date";
                                }
                            }
                        }
                        else
                        {
                            if (sl[0] == "RECURRING")
                            {
                                Assign(ref f, sl);
                                NH.Recurring = f;
                            }
                            else
                            {
                                if (sl[0] == "COMMENT")
                                {
                                    Assign(ref s, sl);
                                    NH.Comment = s;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
