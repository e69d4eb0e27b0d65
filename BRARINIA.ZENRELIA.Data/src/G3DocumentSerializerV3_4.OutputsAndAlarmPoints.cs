/*
 * Reads and writes outputs, alarm points, zone-line alarm points, algorithm data and national
 * holidays in a line-based text format of nested START/END blocks, indented with tabs. Writers
 * emit each line through WL. Readers take lines from NextLine, branch on the first word and fill
 * objects that already exist in the arrays they are given. Each single-item reader expects its
 * START line to be consumed already and reads through its matching END line. List readers fill
 * slots by position, so the array must already hold objects of the right type in the order they
 * were written.
 */
using System;
using System.Linq;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;
using System.IO;
using Newtonsoft.Json;
using Constants = BRARINIA.ZENRELIA.Constants;
using System.Text;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_4 : IDocumentSerializer
    {
        /// <summary>
        /// Decodes the Base64 text to bytes, reads those bytes as UTF-16 (Encoding.Unicode), then
        /// passes the string through Parser.FromShortCodes. Malformed Base64 makes
        /// Convert.FromBase64String throw a FormatException. An empty input gives an empty string
        /// before the short-code step.
        /// </summary>
        private string FromBase64(string base64)
        {
            byte[] bytes = Convert.FromBase64String(base64);
            return BRARINIA.ZENRELIA.Compiling.Parser.FromShortCodes(System.Text.Encoding.Unicode.GetString(bytes));
        }
        /// <summary>
        /// Writes one relay output as a START/END RELAYOUTPUT block. Every key line is indented one
        /// tab deeper than Indent. ReadOutput(StreamReader, RelayOutput) reads these keys back by
        /// their first word.
        /// </summary>
        private void WriteOutput(RelayOutput R, string Indent)
        {
            WL(Indent + "START RELAYOUTPUT");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());
            WL(Indent + "\tLOGIC " + R.Activation.ToString());
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + R.Type.ToString());
            // Base64 text has no spaces or line breaks, so a control expression that contains them
            // still fits on this one line. The reader decodes it again with FromBase64.
            WL(Indent + "\tCONTROLEXPRESSION " + ToBase64(R.ControlExpression));
            // With no group, the key is written with no name after it, and the group is left
            // unresolved on read.
            if (R.Group != null)
                WL(Indent + "\tGROUP " + R.Group.Name);
            else
                WL(Indent + "\tGROUP ");
            // The reader starts from 1023 before it parses a block, so a file without an IX line
            // reads back as 1023.
            WL(Indent + "\tIX " + R.InterlockingIndex.ToString());
            WL(Indent + "END RELAYOUTPUT");
        }
        /// <summary>
        /// Writes the same keys as the relay block, then the supervision settings, the per-output
        /// consumption figures and the current and voltage limits.
        /// </summary>
        private void WriteOutput(SupervisedVoltageOutput S, string Indent)
        {
            WL(Indent + "START SUPERVISEDVOLTAGEOUTPUT");
            WL(Indent + "\tNAME " + S.Name);
            WL(Indent + "\tID " + S.Id.ToString());
            WL(Indent + "\tLOGIC " + S.Activation.ToString());
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + S.Type.ToString());
            WL(Indent + "\tCONTROLEXPRESSION " + ToBase64(S.ControlExpression));
            if (S.Group != null)
                WL(Indent + "\tGROUP " + S.Group.Name);
            else
                WL(Indent + "\tGROUP ");
            WL(Indent + "\tIX " + S.InterlockingIndex.ToString());
            WL(Indent + "\tSUPERVISED " + S.Supervised.ToString());
            WL(Indent + "\tSUPERVISIONMODE " + S.SupervisionMode.ToString());
            // Consumption values are stored on the parent unit, not on the output. A parent that
            // is neither a ControlUnit nor a GFBP4583 gets no consumption lines.
            if (S.Parent is ControlUnit)
            {
                // The output's Id, cast to int, is used as the index into the parent's
                // VoltageOutputs table, so Id must be a valid index there. A value of zero or less
                // is not written. On read, that slot then keeps whatever value it already had.
                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
                    WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue.ToString());
                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
                    WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue.ToString());
            }
            else if (S.Parent is GFBP4583)
            {
                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
                    WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue.ToString());
                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
                    WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue.ToString());
            }
            // MAXCURRENT and MINVOLTAGE are written as they are and read back into uint
            // temporaries.
            WL(Indent + "\tMAXCURRENT " + S.MaxCurrent.ToString());
            WL(Indent + "\tMINVOLTAGE " + S.MinVoltage.ToString());
            WL(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
        }
        /// <summary>
        /// Writes each output in array order inside a START/END OUTPUTS block. Only RelayOutput and
        /// SupervisedVoltageOutput produce a block. Any other Output subtype writes nothing.
        /// </summary>
        private void WriteOutputs(Output[] Outputs, string Indent)
        {
            WL(Indent + "START OUTPUTS");
            foreach (Output OItem in Outputs)
            {
                RelayOutput R = OItem as RelayOutput;
                SupervisedVoltageOutput SO = OItem as SupervisedVoltageOutput;
                if (R != null)
                    WriteOutput(R, Indent + "\t");
                else
                    if (SO != null)
                        WriteOutput(SO, Indent + "\t");
            }
            WL(Indent + "END OUTPUTS");
        }
        /// <summary>
        /// Overloads without a reader read from the shared SR reader. They have the same rules as
        /// the StreamReader overloads below.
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
        /// Fills an existing RelayOutput from the lines after START RELAYOUTPUT. It stops at END
        /// RELAYOUTPUT or at a line with no words. Unknown keys are skipped. Fields with no line in
        /// the file keep their current values, except InterlockingIndex, which is reset first.
        /// </summary>
        private void ReadOutput(StreamReader R, RelayOutput RO)
        {
            uint TempUint = 0;
            int TempInt = 0;
            string TempString = String.Empty;
            string[] Words = NextLine(R);
            // Resets the interlocking index to 1023 before parsing, so an absent IX key still
            // leaves a known value.
            RO.InterlockingIndex = 1023;
            while ((Words.Length != 0) && (!CheckEnd(Words, "RELAYOUTPUT")))
            {
                if (Words[0] == "ID")
                {
                    // Id and Name go through temporaries. C# cannot pass a property by ref, while
                    // Activation, Type and ControlExpression are passed to Assign by ref directly.
                    Assign(ref TempUint, Words);
                    RO.Id = TempUint;
                }
                else
                    if (Words[0] == "NAME")
                    {
                        Assign(ref TempString, Words);
                        RO.Name = TempString;
                    }
                    else
                       if (Words[0] == "LOGIC")
                        Assign(ref RO.Activation, Words);
                    else
                           if (Words[0] == "OUTPUTSIGNALPERIOD")
                        RO.SignalPeriod = _Doc.FindOutputSignalPeriod(Words[1]);
                    else
                               if (Words[0] == "TYPE")
                        Assign(ref RO.Type, Words);
                    else
                                   if (Words[0] == "CONTROLEXPRESSION")
                    {
                        // Assign first stores the raw Base64 token in the field. The next line
                        // replaces it in place with the decoded expression.
                        Assign(ref RO.ControlExpression, Words);
                        RO.ControlExpression = FromBase64(RO.ControlExpression);
                    }
                    else
                                       if (Words[0] == "GROUP")
                                           RO.Group = _Doc.OutputGroups.FirstOrDefault((g) => g.Name == Words[1]);
                                       else
                                           if (Words[0] == "IX")
                    {
                        Assign(ref TempInt, Words);
                        RO.InterlockingIndex = TempInt;
                    }
                Words = NextLine(R);
            }
        }
        /// <summary>
        /// Same loop as the relay reader, with keys added for supervision, consumption and limits.
        /// It stops at END SUPERVISEDVOLTAGEOUTPUT or at an empty line.
        /// </summary>
        private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
        {
            uint TempUint = 0;
            int TempInt = 0;
            float TempFloat = 0;
            string TempString = String.Empty;
            string[] Words = NextLine(R);
            SO.InterlockingIndex = 1023;
            while ((Words.Length != 0) && (!CheckEnd(Words, "SUPERVISEDVOLTAGEOUTPUT")))
            {
                if (Words[0] == "ID")
                {
                    Assign(ref TempUint, Words);
                    SO.Id = TempUint;
                }
                else
                    if (Words[0] == "NAME")
                    {
                        Assign(ref TempString, Words);
                        SO.Name = TempString;
                    }
                    else
                        if (Words[0] == "LOGIC")
                        Assign(ref SO.Activation, Words);
                    else
                            if (Words[0] == "SUPERVISED")
                        Assign(ref SO.Supervised, Words);
                    else
                                if (Words[0] == "SUPERVISIONMODE")
                        SO.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), Words[1]);
                    else
                                    if (Words[0] == "OUTPUTSIGNALPERIOD")
                        SO.SignalPeriod = _Doc.FindOutputSignalPeriod(Words[1]);
                    else
                                        if (Words[0] == "TYPE")
                        Assign(ref SO.Type, Words);
                    else
                                            if (Words[0] == "CONTROLEXPRESSION")
                    {
                        Assign(ref SO.ControlExpression, Words);
                        SO.ControlExpression = FromBase64(SO.ControlExpression);
                    }
                    else
                                                if (Words[0] == "GROUP")
                                                    SO.Group = _Doc.OutputGroups.FirstOrDefault((g) => g.Name == Words[1]);
                                                else
                                                    if (Words[0] == "IX")
                    {
                        Assign(ref TempInt, Words);
                        SO.InterlockingIndex = TempInt;
                    }
                    else
                                                        if (Words[0] == "CONSUMPTIONNORMAL")
                {
                    // The consumption value goes into the parent's table at index SO.Id, so it
                    // relies on ID having been read earlier in the block. The writer puts ID
                    // second, so for example ID 3 followed later by CONSUMPTIONNORMAL fills
                    // VoltageOutputs[3]. If the parent is neither a ControlUnit nor a GFBP4583,
                    // the value is not parsed and is dropped.
                    if (SO.Parent is ControlUnit)
                    {
                        Assign(ref TempFloat, Words);
                        (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = TempFloat;
                    }
                    else
                        if (SO.Parent is GFBP4583)
                    {
                        Assign(ref TempFloat, Words);
                        (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = TempFloat;
                    }
                }
                else
                            if (Words[0] == "CONSUMPTIONALARM")
                {
                    if (SO.Parent is ControlUnit)
                    {
                        Assign(ref TempFloat, Words);
                        (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = TempFloat;
                    }
                    else
                        if (SO.Parent is GFBP4583)
                    {
                        Assign(ref TempFloat, Words);
                        (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = TempFloat;
                    }
                }
                else
                                if (Words[0] == "MAXCURRENT")
                {
                    // TempUint is reused across ID, MAXCURRENT and MINVOLTAGE. This works because
                    // Assign overwrites it each time before it is copied out.
                    Assign(ref TempUint, Words);
                    SO.MaxCurrent = TempUint;
                }
                else
                                    if (Words[0] == "MINVOLTAGE")
                {
                    Assign(ref TempUint, Words);
                    SO.MinVoltage = TempUint;
                }
                Words = NextLine(R);
            }
        }
        /// <summary>
        /// Reads the body of an OUTPUTS block. For each START line it looks at the second word to
        /// choose the reader and fills the next array slot. The slot must hold the matching type.
        /// Otherwise the as-cast yields null and the reader fails on its first assignment. The loop
        /// ends at END OUTPUTS or at a line with fewer than two words.
        /// </summary>
        private void ReadOutputs(StreamReader R, Output[] Outputs)
        {
            string[] Words = NextLine(R);
            int i = 0;
            while ((Words.Length > 1) && (!CheckEnd(Words, "OUTPUTS")))
            {
                if (Words[1] == "RELAYOUTPUT")
                    ReadOutput(R, Outputs[i++] as RelayOutput);
                else
                    if (Words[1] == "SUPERVISEDVOLTAGEOUTPUT")
                    ReadOutput(R, Outputs[i++] as SupervisedVoltageOutput);
                Words = NextLine(R);
            }
        }
        /// <summary>
        /// Writes one alarm point as a START/END AP block. The three time channels are written
        /// through WriteEBLObject with their key prefixes.
        /// </summary>
        private void WriteAlarmPoint(AlarmPoint AP, string Indent)
        {
            WL(Indent + "START AP");
            WL(Indent + "\tZ " + AP.Zone.ToString());
            WL(Indent + "\tA " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tAATC ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISTC ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWODEPTC ", AP.TwoUnitDependentTimeChannel);
            // The key for this line is the HausAlarm member rather than a literal. The readers
            // compare against the same member, so writing and reading stay matched.
            WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm.ToString());
            WL(Indent + "\tDELAYED " + AP.Delayed.ToString());
            WL(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            WL(Indent + "\tSRC " + AP.AlarmSource.ToString());
            WL(Indent + "\tNUMAP " + AP.NumberOfAlarmPoints.ToString());
            WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "\tFDC " + AP.UsedForFireDoorClosing.ToString());
            WL(Indent + "\tADOH " + AP.AbortDelayOnHeat.ToString());
            WL(Indent + "END AP");
        }
        /// <summary>
        /// Alarm points and pre-alarm points use the same per-item block. Only the wrapper keyword
        /// differs, APS or PREAPS, and that keyword must match the list reader that is used.
        /// </summary>
        private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START APS");
            foreach (AlarmPoint A in AP)
            {
                WriteAlarmPoint(A, Indent + "\t");
            }
            WL(Indent + "END APS");
        }
        private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START PREAPS");
            foreach (AlarmPoint A in AP)
            {
                WriteAlarmPoint(A, Indent + "\t");
            }
            WL(Indent + "END PREAPS");
        }
        /// <summary>
        /// Fills an existing AlarmPoint from the lines after START AP, using the parameterless
        /// NextLine. It stops at END AP, a null line or an empty line. Unknown keys are ignored,
        /// and keys that are absent leave fields as they were.
        /// </summary>
        private void ReadAlarmPoint(AlarmPoint AP)
        {
            uint TempUint = 0;
            string TempString = String.Empty;
            bool TempBool = false;
            EBLObject TempTimeChannel = null;
            string[] Words = NextLine();
            while ((Words != null) && (Words.Length != 0) && (!CheckEnd(Words, "AP")))
            {
                if (Words[0] == "Z")
                {
                    Assign(ref TempUint, Words);
                    AP.Zone = TempUint;
                }
                else
                    if (Words[0] == "A")
                    {
                        Assign(ref TempUint, Words);
                        AP.Address = TempUint;
                    }
                    else
                        if (Words[0] == "AATC")
                    {
                        // AssignTimeChannel resolves the token into an EBLObject in the shared
                        // temporary, which is then stored on the alarm point. The same temporary
                        // serves all three channel keys.
                        AssignTimeChannel(ref TempTimeChannel, Words);
                        AP.AlertAnnunciationTimeChannel = TempTimeChannel;
                    }
                    else
                            if (Words[0] == "DISTC")
                    {
                        AssignTimeChannel(ref TempTimeChannel, Words);
                        AP.DisableTimeChannel = TempTimeChannel;
                    }
                    else
                                if (Words[0] == "TWODEPTC")
                    {
                        AssignTimeChannel(ref TempTimeChannel, Words);
                        AP.TwoUnitDependentTimeChannel = TempTimeChannel;
                    }
                    else
                                    if (Words[0] == HausAlarm)
                    {
                        Assign(ref TempBool, Words);
                        AP.HausAlarm = TempBool;
                    }
                    else
                                        if (Words[0] == "DELAYED")
                    {
                        Assign(ref TempBool, Words);
                        AP.Delayed = TempBool;
                    }
                    else
                                            if (Words[0] == "QUIET")
                    {
                        Assign(ref TempBool, Words);
                        AP.QuietAlarm = TempBool;
                    }
                    else
                                                if (Words[0] == "FDC")
                    {
                        Assign(ref TempBool, Words);
                        AP.UsedForFireDoorClosing = TempBool;
                    }
                    else
                                                    if (Words[0] == "NUMAP")
                    {
                        Assign(ref TempUint, Words);
                        AP.NumberOfAlarmPoints = TempUint;
                    }
                    else
                                                        if (Words[0] == "TEXT")
                    {
                        Assign(ref TempString, Words);
                        AP.FreeText = TempString;
                    }
                    else
                                                            if (Words[0] == "SRC")
                        AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), Words[1]);
                    else
                                                                if (Words[0] == "ADOH")
                    {
                        Assign(ref TempBool, Words);
                        AP.AbortDelayOnHeat = TempBool;
                    }
                Words = NextLine();
            }
        }
        /// <summary>
        /// Fills APList slots in order, one per START AP block. Example: with two slots and two
        /// blocks, slot 0 and slot 1 are filled, the next read consumes END APS, and i == 2 ends
        /// the loop. If the file has fewer blocks than slots, the loop ends at END APS and the
        /// extra slots stay untouched.
        /// </summary>
        private void ReadAlarmPoints(AlarmPoint[] APList)
        {
            int i = 0;
            string[] Words = NextLine();
            while ((i < APList.Length) && (Words != null) && (Words.Length != 0) && (!CheckEnd(Words, "APS")))
            {
                if ((Words[0] == "START") && (Words[1] == "AP"))
                {
                    ReadAlarmPoint(APList[i++]);
                }
                Words = NextLine();
            }
        }
        /// <summary>
        /// Same as ReadAlarmPoints, but it ends at END PREAPS to match WritePreAlarmPoints.
        /// </summary>
        private void ReadPreAlarmPoints(AlarmPoint[] APList)
        {
            int i = 0;
            string[] Words = NextLine();
            while ((i < APList.Length) && (Words != null) && (Words.Length != 0) && (!CheckEnd(Words, "PREAPS")))
            {
                if ((Words[0] == "START") && (Words[1] == "AP"))
                {
                    ReadAlarmPoint(APList[i++]);
                }
                Words = NextLine();
            }
        }
        /// <summary>
        /// Writes one zone-line alarm point as a START/END ZAP block. The casts read the members as
        /// declared on AlarmPoint. Compared with an AP block, it adds DEPZONE and leaves out FDC,
        /// and the ZAP reader has no FDC key either.
        /// </summary>
        private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
        {
            WL(Indent + "START ZAP");
            WL(Indent + "\tZ " + ((AlarmPoint)AP).Zone.ToString());
            WL(Indent + "\tA " + ((AlarmPoint)AP).Address.ToString());
            WriteEBLObject(Indent + "\tAATC ", ((AlarmPoint)AP).AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISTC ", ((AlarmPoint)AP).DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWODEPTC ", ((AlarmPoint)AP).TwoUnitDependentTimeChannel);
            WL(Indent + "\tDEPZONE " + AP.DependentZone.ToString());
            WL(Indent + "\t" + HausAlarm + " " + ((AlarmPoint)AP).HausAlarm.ToString());
            WL(Indent + "\tDELAYED " + ((AlarmPoint)AP).Delayed.ToString());
            WL(Indent + "\tQUIET " + ((AlarmPoint)AP).QuietAlarm.ToString());
            WL(Indent + "\tSRC " + ((AlarmPoint)AP).AlarmSource.ToString());
            WL(Indent + "\tNUMAP " + ((AlarmPoint)AP).NumberOfAlarmPoints.ToString());
            WL(Indent + "\tTEXT " + ((AlarmPoint)AP).FreeText);
            WL(Indent + "\tADOH " + ((AlarmPoint)AP).AbortDelayOnHeat.ToString());
            WL(Indent + "END ZAP");
        }
        /// <summary>
        /// Wraps every zone-line alarm point in a START/END ZAPS block, in array order.
        /// </summary>
        private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START ZAPS");
            foreach (ZoneLineAlarmPoint A in AP)
            {
                WriteZoneLineAlarmPoint(A, Indent + "\t");
            }
            WL(Indent + "END ZAPS");
        }
        /// <summary>
        /// Same parsing as ReadAlarmPoint, writing through the AlarmPoint casts. It adds DEPZONE
        /// and ends at END ZAP.
        /// </summary>
        private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {
            uint TempUint = 0;
            string TempString = String.Empty;
            bool TempBool = false;
            EBLObject TempTimeChannel = null;
            string[] Words = NextLine();
            while ((Words != null) && (Words.Length != 0) && (!CheckEnd(Words, "ZAP")))
            {
                if (Words[0] == "Z")
                {
                    Assign(ref TempUint, Words);
                    ((AlarmPoint)AP).Zone = TempUint;
                }
                else
                    if (Words[0] == "A")
                    {
                        Assign(ref TempUint, Words);
                        ((AlarmPoint)AP).Address = TempUint;
                    }
                    else
                        if (Words[0] == "AATC")
                    {
                        AssignTimeChannel(ref TempTimeChannel, Words);
                        ((AlarmPoint)AP).AlertAnnunciationTimeChannel = TempTimeChannel;
                    }
                    else
                            if (Words[0] == "DISTC")
                    {
                        AssignTimeChannel(ref TempTimeChannel, Words);
                        ((AlarmPoint)AP).DisableTimeChannel = TempTimeChannel;
                    }
                    else
                                if (Words[0] == "TWODEPTC")
                    {
                        AssignTimeChannel(ref TempTimeChannel, Words);
                        ((AlarmPoint)AP).TwoUnitDependentTimeChannel = TempTimeChannel;
                    }
                    else
                                    if (Words[0] == "DEPZONE")
                    {
                        // DependentZone is set on the zone-line type itself, with no cast, because
                        // it is not an AlarmPoint member.
                        Assign(ref TempUint, Words);
                        AP.DependentZone = TempUint;
                    }
                    else
                                        if (Words[0] == HausAlarm)
                    {
                        Assign(ref TempBool, Words);
                        ((AlarmPoint)AP).HausAlarm = TempBool;
                    }
                    else
                                            if (Words[0] == "DELAYED")
                    {
                        Assign(ref TempBool, Words);
                        ((AlarmPoint)AP).Delayed = TempBool;
                    }
                    else
                                                if (Words[0] == "QUIET")
                    {
                        Assign(ref TempBool, Words);
                        ((AlarmPoint)AP).QuietAlarm = TempBool;
                    }
                    else
                                                    if (Words[0] == "SRC")
                        ((AlarmPoint)AP).AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), Words[1]);
                    else
                                                        if (Words[0] == "NUMAP")
                    {
                        Assign(ref TempUint, Words);
                        ((AlarmPoint)AP).NumberOfAlarmPoints = TempUint;
                    }
                    else
                                                            if (Words[0] == "TEXT")
                    {
                        Assign(ref TempString, Words);
                        ((AlarmPoint)AP).FreeText = TempString;
                    }
                    else
                                                                if (Words[0] == "ADOH")
                    {
                        Assign(ref TempBool, Words);
                        ((AlarmPoint)AP).AbortDelayOnHeat = TempBool;
                    }
                Words = NextLine();
            }
        }
        /// <summary>
        /// Fills zone-line slots in order, one per START ZAP block. It stops when the array is
        /// full, at END ZAPS, or at a null or empty line. Slots with no matching block are left
        /// unchanged.
        /// </summary>
        private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            int i = 0;
            string[] Words = NextLine();
            while ((i < APList.Length) && (Words != null) && (Words.Length != 0) && (!CheckEnd(Words, "ZAPS")))
            {
                if ((Words[0] == "START") && (Words[1] == "ZAP"))
                {
                    ReadZoneLineAlarmPoint(APList[i++]);
                }
                Words = NextLine();
            }
        }
        /// <summary>
        /// Writes the names of the two algorithms and of the time channel for the alternative
        /// algorithm. The LEARNING key is written only for AdvancedAlgorithmData.
        /// </summary>
        private void WriteAlgorithmData(AlgorithmData AD, string Indent)
        {
            WL(Indent + "START ALGDAT");
            WL(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
            WL(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
            WL(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
            if (AD is AdvancedAlgorithmData)
                WL(Indent + "\tLEARNING " + ((AdvancedAlgorithmData)AD).LearningMode.ToString());
            WL(Indent + "END ALGDAT");
        }
        /// <summary>
        /// AlgorithmType and LoopUnitType are passed on to AssignAlgorithm so it can resolve the
        /// algorithm names in the REGALG and ALTALG lines.
        /// </summary>
        private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] Words = NextLine();
            while ((Words != null) && (Words.Length != 0) && (!CheckEnd(Words, "ALGDAT")))
            {
                if (Words[0] == "REGALG")
                    AssignAlgorithm(ref AD.RegularAlgorithm, Words, AlgorithmType, LoopUnitType);
                else
                    if (Words[0] == "ALTALG")
                    AssignAlgorithm(ref AD.AlternativeAlgorithm, Words, AlgorithmType, LoopUnitType);
                else
                        if (Words[0] == "ALTALGTC")
                    AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, Words);
                else
                            if (Words[0] == "LEARNING")
                    Assign(ref ((AdvancedAlgorithmData)AD).LearningMode, Words);
                Words = NextLine();
            }
        }
        /// <summary>
        /// Each algorithm data block is written one tab deeper than the list markers, in array
        /// order.
        /// </summary>
        private void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
        {
            WL(Indent + "START ALGORITHMDATALIST");
            foreach (AlgorithmData AD in ADList)
            {
                WriteAlgorithmData(AD, "\t" + Indent);
            }
            WL(Indent + "END ALGORITHMDATALIST");
        }
        /// <summary>
        /// Reads the ALGDAT blocks into AD in order, using the same algorithm type and loop unit
        /// type for every entry. The loop ends at END ALGORITHMDATALIST or at a line with fewer
        /// than two words.
        /// </summary>
        private void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] Words = NextLine();
            int i = 0;
            while ((Words != null) && (Words.Length > 1) && (!CheckEnd(Words, "ALGORITHMDATALIST")))
            {
                if ((Words[0] == "START") && (Words[1] == "ALGDAT"))
                {
                    ReadAlgorithmData(AD[i++], AlgorithmType, LoopUnitType);
                }
                Words = NextLine();
            }
        }

        /// <summary>
        /// Reads the algorithm list of an R4305 multi-sensor, where each slot has its own algorithm
        /// type. With OpticSmok functionality, both slots use the optical detector algorithm.
        /// Otherwise slot 0 uses the thermal algorithm and slot 1 the heat algorithm.
        /// </summary>
        private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
        {
            string[] Words = NextLine();
            int i = 0;
            while ((Words != null) && (Words.Length > 1) && (!CheckEnd(Words, "ALGORITHMDATALIST")))
            {
                if ((Words[0] == "START") && (Words[1] == "ALGDAT"))
                {
                    if (i == 0)
                    {
                        if (Functionality == (uint)eR4305Functionality.OpticSmok)
                            ReadAlgorithmData(AD[0], (uint)eFunctionAlgorithm.OpticalDetectorAlgorithm, (uint)eLoopUnitType.R4305);
                        else
                            ReadAlgorithmData(AD[0], (uint)eFunctionAlgorithm.ThermalDetectorAlgorithm, (uint)eLoopUnitType.R4305);
                        // After the first block, i stays at 1, so every later ALGDAT block is read
                        // into AD[1].
                        i = 1;
                    }
                    else
                        if (i == 1)
                    {
                        if (Functionality == (uint)eR4305Functionality.OpticSmok)
                            ReadAlgorithmData(AD[1], (uint)eFunctionAlgorithm.OpticalDetectorAlgorithm, (uint)eLoopUnitType.R4305);
                        else
                            ReadAlgorithmData(AD[1], (uint)eFunctionAlgorithm.HeatDetectorAlgorithm, (uint)eLoopUnitType.R4305);
                    }
                }
                Words = NextLine();
            }
        }
        /// <summary>
        /// Writes one holiday block. The date uses the invariant culture and the yyyy-MM-dd
        /// pattern, so the text does not depend on the machine's regional settings.
        /// </summary>
        private void WriteNationalHoliday(NationalHoliday NH, string Indent)
        {
            WL(Indent + "START NATIONALHOLIDAY");
            WL(Indent + "\tID " + NH.Id.ToString());
            WL(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
            WL(Indent + "\tRECURRING " + NH.Recurring.ToString());
            // The comment text is written as it is, so it must fit on one line for the line-based
            // format to hold.
            WL(Indent + "\tCOMMENT " + NH.Comment);
            WL(Indent + "END NATIONALHOLIDAY");
        }

        /// <summary>
        /// Writes the document's holiday list as a top-level block with no outer indent. Each
        /// holiday is indented one tab.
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
    }
}
