/*
 * Reads and writes the serializer's line-based text blocks for outputs, alarm points, zone-line
 * alarm points, algorithm data and national holidays. Writers emit "START <TAG>", one indented
 * "KEY value" line per field, then "END <TAG>" through WL. Readers pull token arrays from NextLine
 * and dispatch on the first token, ignoring unknown keys, until CheckEnd sees the matching end
 * line or an empty array arrives. List readers consume each block's START line themselves, then
 * hand the next slot of a caller-supplied, already-filled array to the item reader, so block order
 * in the file decides which object gets which data. Group, signal period and holiday data are
 * looked up in, or taken from, the shared _Doc.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_3 : IDocumentSerializer
    {
        #region FromBase64 Func

        /// <summary>
        /// Uses given Base64 string and procces it into string which is goes into return.
        /// </summary>
        /// <param name="base64">String encoded to Base64.</param>
        /// <returns>String not encoded to Base64.</returns>
        private string FromBase64(string base64)
        {
            // Convert.FromBase64String throws FormatException on malformed input. The bytes are
            // read as UTF-16 (Encoding.Unicode), then passed through Parser.FromShortCodes. The
            // output readers apply this to CONTROLEXPRESSION values, which the writers produce
            // through ToBase64.
            byte[] bytes = Convert.FromBase64String(base64);
            return Parser.FromShortCodes(Encoding.Unicode.GetString(bytes));
        }
        #endregion


        #region WriteOutput

        /// <summary>
        /// Writes the relay fields in a fixed order. ReadOutput accepts them in any order because
        /// it dispatches on each key. The block tag must match both the CheckEnd tag in ReadOutput
        /// and the S[1] test in ReadOutputs.
        /// </summary>
        private void WriteOutput(RelayOutput R, String Indent)
        {
            WL(Indent + "START RELAYOUTPUT");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id);
            WL(Indent + "\tLOGIC " + R.Activation);
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + R.Type);
            // ReadOutput passes this value through FromBase64 after reading it back.
            WL(Indent + "\tCONTROLEXPRESSION " + ToBase64(R.ControlExpression));
            // A missing group still writes the GROUP key, with nothing after it, so the block
            // always has the same set of keys.
            if (R.Group != null)
            {
                WL(Indent + "\tGROUP " + R.Group.Name);
            }
            else
            {
                WL(Indent + "\tGROUP ");
            }
            // The readers preset InterlockingIndex to 1023 before parsing, so this line overrides
            // that default.
            WL(Indent + "\tIX " + R.InterlockingIndex);
            WL(Indent + "END RELAYOUTPUT");
        }

        /// <summary>
        /// Writes the same common keys as the relay writer, then supervision settings, consumption
        /// taken from the parent unit, and current and voltage limits.
        /// </summary>
        private void WriteOutput(SupervisedVoltageOutput S, String Indent)
        {
            WL(Indent + "START SUPERVISEDVOLTAGEOUTPUT");
            WL(Indent + "\tNAME " + S.Name);
            WL(Indent + "\tID " + S.Id);
            WL(Indent + "\tLOGIC " + S.Activation);
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + S.Type);
            WL(Indent + "\tCONTROLEXPRESSION " + ToBase64(S.ControlExpression));
            if (S.Group != null)
            {
                WL(Indent + "\tGROUP " + S.Group.Name);
            }
            else
            {
                WL(Indent + "\tGROUP ");
            }
            WL(Indent + "\tIX " + S.InterlockingIndex);
            WL(Indent + "\tSUPERVISED " + S.Supervised);
            WL(Indent + "\tSUPERVISIONMODE " + S.SupervisionMode);
            // Consumption is stored on the parent, not on the output, in
            // Consumption.VoltageOutputs indexed by the output's Id, so Id must be a valid index
            // there. Only positive values are written. For example, QuiescentValue 0 and
            // ActiveValue 12.5 produce only "CONSUMPTIONALARM 12.5", and on reading the quiescent
            // slot keeps whatever it already held. Parents of any other type write neither line.
            if (S.Parent is ControlUnit)
            {
                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
                {
                    WL(Indent + "\tCONSUMPTIONNORMAL " +
                        (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue);
                }
                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
                {
                    WL(Indent + "\tCONSUMPTIONALARM " +
                        (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue);
                }
            }
            else if (S.Parent is GFBP4583)
            {
                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
                {
                    WL(Indent + "\tCONSUMPTIONNORMAL " +
                        (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue);
                }
                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
                {
                    WL(Indent + "\tCONSUMPTIONALARM " +
                        (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue);
                }
            }
            // These two limits are written for every supervised output, whatever its parent is.
            WL(Indent + "\tMAXCURRENT " + S.MaxCurrent);
            WL(Indent + "\tMINVOLTAGE " + S.MinVoltage);
            WL(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
        }

        #endregion

        #region WriteOutputs

        /// <summary>
        /// Each block is indented one extra tab. Array entries of any other output type produce no
        /// block. ReadOutputs fills its array by position, so the reader's array must line up with
        /// the blocks written here.
        /// </summary>
        private void WriteOutputs(Output[] Outputs, String Indent)
        {
            WL(Indent + "START OUTPUTS");
            foreach (Output O in Outputs)
            {
                if (O is RelayOutput)
                {
                    WriteOutput(O as RelayOutput, Indent + "\t");
                }
                else if (O is SupervisedVoltageOutput)
                {
                    WriteOutput(O as SupervisedVoltageOutput, Indent + "\t");
                }
            }
            WL(Indent + "END OUTPUTS");
        }

        #endregion

        #region ReadOutput

        /// <summary>
        /// These overloads forward to the StreamReader versions with the serializer's SR field, so
        /// callers reading from that shared reader don't pass it.
        /// </summary>
        private void ReadOutput(RelayOutput R)
        {
            ReadOutput(SR, R);

        }

        private void ReadOutput(SupervisedVoltageOutput SO)
        {
            ReadOutput(SR, SO);
        }

        #endregion


        #region ReadOutputs

        /// <summary>
        /// Forwards to ReadOutputs(StreamReader, Output[]) using the shared SR reader.
        /// </summary>
        private void ReadOutputs(Output[] Outputs)
        {
            ReadOutputs(SR, Outputs);
        }

        #endregion


        #region ReadOutput

        /// <summary>
        /// The caller has already consumed the "START RELAYOUTPUT" line, so the first line read
        /// here is a field or the END line. Integer and string values go through locals because
        /// Assign takes ref arguments. Activation, Type and ControlExpression are passed by ref
        /// directly, which the language only allows for fields.
        /// </summary>
        private void ReadOutput(StreamReader R, RelayOutput RO)
        {
            UInt32 _uint = 0;
            Int32 _int = 0;
            String _String = String.Empty;

            String[] S = NextLine(R);

            // Default value
            RO.InterlockingIndex = 1023;

            while (S.Length != 0 && !CheckEnd(S, "RELAYOUTPUT"))
            {
                if (S[0] == "ID")
                {
                    Assign(ref _uint, S);
                    RO.Id = _uint;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref _String, S);
                    RO.Name = _String;
                }
                else if (S[0] == "LOGIC")
                {
                    Assign(ref RO.Activation, S);
                }
                else if (S[0] == "OUTPUTSIGNALPERIOD")
                {
                    // The name is resolved against the document, so the output signal periods must
                    // already be loaded when this block is read.
                    RO.SignalPeriod = _Doc.FindOutputSignalPeriod(S[1]);
                }
                else if (S[0] == "TYPE")
                {
                    Assign(ref RO.Type, S);
                }
                else if (S[0] == "CONTROLEXPRESSION")
                {
                    // Assign first stores the raw Base64 token, which is then replaced by its
                    // decoded text.
                    Assign(ref RO.ControlExpression, S);
                    RO.ControlExpression = FromBase64(RO.ControlExpression);
                }
                else if (S[0] == "GROUP")
                {
                    // A name that matches no group sets Group to null. If several groups share the
                    // name, the first one in OutputGroups wins.
                    RO.Group = _Doc.OutputGroups.FirstOrDefault(g => g.Name == S[1]);
                }
                else if (S[0] == "IX")
                {
                    Assign(ref _int, S);
                    RO.InterlockingIndex = _int;
                }
                S = NextLine(R);
            }
        }

        /// <summary>
        /// Follows the same pattern as the relay reader, with the same 1023 interlocking default.
        /// It adds supervision, consumption and limit keys.
        /// </summary>
        private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
        {
            UInt32 _uint = 0;
            Int32 _int = 0;
            Single _Single = 0;
            String _String = String.Empty;

            String[] S = NextLine(R);

            // Default value
            SO.InterlockingIndex = 1023;

            while (S.Length != 0 && !CheckEnd(S, "SUPERVISEDVOLTAGEOUTPUT"))
            {
                if (S[0] == "ID")
                {
                    Assign(ref _uint, S);
                    SO.Id = _uint;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref _String, S);
                    SO.Name = _String;
                }
                else if (S[0] == "LOGIC")
                {
                    Assign(ref SO.Activation, S);
                }
                else if (S[0] == "SUPERVISED")
                {
                    Assign(ref SO.Supervised, S);
                }
                else if (S[0] == "SUPERVISIONMODE")
                {
                    // Enum.Parse is case-sensitive here and throws ArgumentException for a name
                    // that isn't a member of eSupervisionMode.
                    SO.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), S[1]);
                }
                else if (S[0] == "OUTPUTSIGNALPERIOD")
                {
                    SO.SignalPeriod = _Doc.FindOutputSignalPeriod(S[1]);
                }
                else if (S[0] == "TYPE")
                {
                    Assign(ref SO.Type, S);
                }
                else if (S[0] == "CONTROLEXPRESSION")
                {
                    Assign(ref SO.ControlExpression, S);
                    SO.ControlExpression = FromBase64(SO.ControlExpression);
                }
                else if (S[0] == "GROUP")
                {
                    SO.Group = _Doc.OutputGroups.FirstOrDefault(g => g.Name == S[1]);
                }
                else if (S[0] == "IX")
                {
                    Assign(ref _int, S);
                    SO.InterlockingIndex = _int;
                }
                else if (S[0] == "CONSUMPTIONNORMAL")
                {
                    // The target slot is VoltageOutputs[(int)SO.Id], so ID must appear earlier in
                    // the block; the writer emits ID before the consumption lines. The value is
                    // dropped for parents of any other type.
                    if (SO.Parent is ControlUnit)
                    {
                        Assign(ref _Single, S);
                        (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = _Single;
                    }
                    else if (SO.Parent is GFBP4583)
                    {
                        Assign(ref _Single, S);
                        (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = _Single;
                    }
                }
                else if (S[0] == "CONSUMPTIONALARM")
                {
                    // Uses the same index rule as CONSUMPTIONNORMAL, but sets ActiveValue.
                    if (SO.Parent is ControlUnit)
                    {
                        Assign(ref _Single, S);
                        (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = _Single;
                    }
                    else if (SO.Parent is GFBP4583)
                    {
                        Assign(ref _Single, S);
                        (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = _Single;
                    }
                }
                else if (S[0] == "MAXCURRENT")
                {
                    // The shared _uint local is reused. Assign overwrites it before each use, so
                    // an earlier key's value doesn't leak in.
                    Assign(ref _uint, S);
                    SO.MaxCurrent = _uint;
                }
                else if (S[0] == "MINVOLTAGE")
                {
                    Assign(ref _uint, S);
                    SO.MinVoltage = _uint;
                }
                S = NextLine(R);
            }
        }

        #endregion
        #region ReadOutputs

        /// <summary>
        /// Blocks are recognised by their second token, the tag after START, so any line with fewer
        /// than two tokens ends the loop. Each slot is cast with "as". The array must therefore
        /// already hold an object of the type each block names, in the same order, and must have at
        /// least as many slots as there are blocks. A mismatched slot passes null to ReadOutput,
        /// and an extra block indexes past the array.
        /// </summary>
        private void ReadOutputs(StreamReader R, Output[] Outputs)
        {
            String[] S = NextLine(R);
            Int32 OuputCounter = 0;

            while ((S.Length > 1) && !CheckEnd(S, "OUTPUTS"))
            {
                if (S[1] == "RELAYOUTPUT")
                {
                    ReadOutput(R, Outputs[OuputCounter++] as RelayOutput);
                }
                else if (S[1] == "SUPERVISEDVOLTAGEOUTPUT")
                {
                    ReadOutput(R, Outputs[OuputCounter++] as SupervisedVoltageOutput);
                }
                S = NextLine(R);
            }
        }

        #endregion

        #region WriteAlarmPoint

        /// <summary>
        /// Time channels are written through WriteEBLObject with the key prefix. The HausAlarm
        /// member supplies the key text for one line, and ReadAlarmPoint compares against the same
        /// member, so writer and reader stay in step. SRC is the enum member name, which the reader
        /// parses back with Enum.Parse.
        /// </summary>
        private void WriteAlarmPoint(AlarmPoint AP, String Indent)
        {
            WL(Indent + "START AP");
            WL(Indent + "\tZ " + AP.Zone);
            WL(Indent + "\tA " + AP.Address);
            WriteEBLObject(Indent + "\tAATC ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISTC ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWODEPTC ", AP.TwoUnitDependentTimeChannel);
            WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm);
            WL(Indent + "\tDELAYED " + AP.Delayed);
            WL(Indent + "\tQUIET " + AP.QuietAlarm);
            WL(Indent + "\tSRC " + AP.AlarmSource);
            WL(Indent + "\tNUMAP " + AP.NumberOfAlarmPoints);
            WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "\tFDC " + AP.UsedForFireDoorClosing);
            WL(Indent + "END AP");
        }

        #endregion
        #region WriteAlarmPoints

        /// <summary>
        /// Alarm points and pre-alarm points share the AP block format. Only the enclosing APS or
        /// PREAPS tag differs, and the matching reader looks for that tag to find its end.
        /// </summary>
        private void WriteAlarmPoints(AlarmPoint[] AP, String Indent)
        {
            WL(Indent + "START APS");
            foreach (AlarmPoint Alarm in AP)
            {
                WriteAlarmPoint(Alarm, Indent + "\t");
            }
            WL(Indent + "END APS");
        }

        #endregion

        #region WritePreAlarmPoints

        private void WritePreAlarmPoints(AlarmPoint[] AP, String Indent)
        {
            WL(Indent + "START PREAPS");
            foreach (AlarmPoint PreAlarm in AP)
            {
                WriteAlarmPoint(PreAlarm, Indent + "\t");
            }
            WL(Indent + "END PREAPS");
        }

        #endregion

        #region ReadAlarmPoint

        /// <summary>
        /// The caller has already consumed "START AP". Unlike the output readers, this uses the
        /// parameterless NextLine and also stops on a null line. Time channels go through one
        /// shared Timechannel local, and each property takes whatever reference that local holds
        /// after AssignTimeChannel returns.
        /// </summary>
        private void ReadAlarmPoint(AlarmPoint AP)
        {
            UInt32 _uint = 0;
            String _String = String.Empty;
            Boolean _Boolean = false;
            EBLObject Timechannel = null;

            String[] S = NextLine();

            while (S != null && S.Length != 0 && !CheckEnd(S, "AP"))
            {
                if (S[0] == "Z")
                {
                    Assign(ref _uint, S);
                    AP.Zone = _uint;
                }
                else if (S[0] == "A")
                {
                    Assign(ref _uint, S);
                    AP.Address = _uint;
                }
                else if (S[0] == "AATC")
                {
                    AssignTimeChannel(ref Timechannel, S);
                    AP.AlertAnnunciationTimeChannel = Timechannel;
                }
                else if (S[0] == "DISTC")
                {
                    AssignTimeChannel(ref Timechannel, S);
                    AP.DisableTimeChannel = Timechannel;
                }
                else if (S[0] == "TWODEPTC")
                {
                    AssignTimeChannel(ref Timechannel, S);
                    AP.TwoUnitDependentTimeChannel = Timechannel;
                }
                else if (S[0] == HausAlarm)
                {
                    Assign(ref _Boolean, S);
                    AP.HausAlarm = _Boolean;
                }
                else if (S[0] == "DELAYED")
                {
                    Assign(ref _Boolean, S);
                    AP.Delayed = _Boolean;
                }
                else if (S[0] == "QUIET")
                {
                    Assign(ref _Boolean, S);
                    AP.QuietAlarm = _Boolean;
                }
                else if (S[0] == "FDC")
                {
                    Assign(ref _Boolean, S);
                    AP.UsedForFireDoorClosing = _Boolean;
                }
                else if (S[0] == "NUMAP")
                {
                    Assign(ref _uint, S);
                    AP.NumberOfAlarmPoints = _uint;
                }
                else if (S[0] == "TEXT")
                {
                    Assign(ref _String, S);
                    AP.FreeText = _String;
                }
                else if (S[0] == "SRC")
                {
                    // Enum.Parse throws ArgumentException when the written name isn't a member of
                    // eAlarmSource.
                    AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), S[1]);
                }
                S = NextLine();
            }
        }
        #endregion

        #region ReadAlarmPoints

        /// <summary>
        /// Fills APList in file order and stops as soon as every slot is used. For example, with
        /// three slots and five AP blocks, the loop exits right after the third block, leaving the
        /// remaining blocks and the "END APS" line for whatever reads next. With an empty array,
        /// one line is still consumed before the loop test.
        /// </summary>
        private void ReadAlarmPoints(AlarmPoint[] APList)
        {
            String[] S = NextLine();

            Int32 AlarmPointCounter = 0;

            while (AlarmPointCounter < APList.Length && S != null && S.Length != 0 &&
                !CheckEnd(S, "APS"))
            {
                // The S[1] check only runs when S[0] is "START", because && short-circuits, so
                // short lines with other keys are skipped safely.
                if (S[0] == "START" && S[1] == "AP")
                {
                    ReadAlarmPoint(APList[AlarmPointCounter++]);
                }
                S = NextLine();
            }
        }

        #endregion

        #region ReadPreAlarmPoints

        /// <summary>
        /// Same counting rule as ReadAlarmPoints, bounded by the PREAPS end tag instead. A full
        /// array also leaves the closing line unread.
        /// </summary>
        private void ReadPreAlarmPoints(AlarmPoint[] APList)
        {
            String[] S = NextLine();

            Int32 PreAlarmPointCounter = 0;

            while (PreAlarmPointCounter < APList.Length && S != null && S.Length != 0 &&
                !CheckEnd(S, "PREAPS"))
            {
                if (S[0] == "START" && S[1] == "AP")
                {
                    ReadAlarmPoint(APList[PreAlarmPointCounter++]);
                }
                S = NextLine();
            }
        }

        #endregion

        #region WriteZoneLineAlarmPoint

        /// <summary>
        /// Shares most keys with the AP block but adds DEPZONE and has no FDC line.
        /// ReadZoneLineAlarmPoint has no FDC branch either.
        /// </summary>
        private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, String Indent)
        {
            WL(Indent + "START ZAP");
            WL(Indent + "\tZ " + AP.Zone);
            WL(Indent + "\tA " + AP.Address);
            WriteEBLObject(Indent + "\tAATC ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISTC ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWODEPTC ", AP.TwoUnitDependentTimeChannel);
            WL(Indent + "\tDEPZONE " + AP.DependentZone);
            WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm);
            WL(Indent + "\tDELAYED " + AP.Delayed);
            WL(Indent + "\tQUIET " + AP.QuietAlarm);
            WL(Indent + "\tSRC " + AP.AlarmSource);
            WL(Indent + "\tNUMAP " + AP.NumberOfAlarmPoints);
            WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "END ZAP");
        }
        #endregion

        #region WriteZoneLineAlarmPoints

        /// <summary>
        /// The ZAPS and ZAP tags must match those checked by ReadZoneLineAlarmPoints and
        /// ReadZoneLineAlarmPoint.
        /// </summary>
        private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, String Indent)
        {
            WL(Indent + "START ZAPS");
            foreach (ZoneLineAlarmPoint Alarm in AP)
            {
                WriteZoneLineAlarmPoint(Alarm, Indent + "\t");
            }
            WL(Indent + "END ZAPS");
        }

        #endregion

        #region ReadZoneLineAlarmPoint

        /// <summary>
        /// Uses the same dispatch as ReadAlarmPoint, including the shared time-channel local and
        /// the HausAlarm key member, plus DEPZONE. The caller has already consumed "START ZAP".
        /// </summary>
        private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {
            UInt32 _uint = 0;
            String _String = String.Empty;
            Boolean _Boolean = false;
            EBLObject Timechannel = null;

            String[] S = NextLine();

            while (S != null && S.Length != 0 && !CheckEnd(S, "ZAP"))
            {
                if (S[0] == "Z")
                {
                    Assign(ref _uint, S);
                    AP.Zone = _uint;
                }
                else if (S[0] == "A")
                {
                    Assign(ref _uint, S);
                    AP.Address = _uint;
                }
                else if (S[0] == "AATC")
                {
                    AssignTimeChannel(ref Timechannel, S);
                    AP.AlertAnnunciationTimeChannel = Timechannel;
                }
                else if (S[0] == "DISTC")
                {
                    AssignTimeChannel(ref Timechannel, S);
                    AP.DisableTimeChannel = Timechannel;
                }
                else if (S[0] == "TWODEPTC")
                {
                    AssignTimeChannel(ref Timechannel, S);
                    AP.TwoUnitDependentTimeChannel = Timechannel;
                }
                else if (S[0] == "DEPZONE")
                {
                    Assign(ref _uint, S);
                    AP.DependentZone = _uint;
                }
                else if (S[0] == HausAlarm)
                {
                    Assign(ref _Boolean, S);
                    AP.HausAlarm = _Boolean;
                }
                else if (S[0] == "DELAYED")
                {
                    Assign(ref _Boolean, S);
                    AP.Delayed = _Boolean;
                }
                else if (S[0] == "QUIET")
                {
                    Assign(ref _Boolean, S);
                    AP.QuietAlarm = _Boolean;
                }
                else if (S[0] == "SRC")
                {
                    // Enum.Parse throws ArgumentException for a name not in eAlarmSource.
                    AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), S[1]);
                }
                else if (S[0] == "NUMAP")
                {
                    Assign(ref _uint, S);
                    AP.NumberOfAlarmPoints = _uint;
                }
                else if (S[0] == "TEXT")
                {
                    Assign(ref _String, S);
                    AP.FreeText = _String;
                }
                S = NextLine();
            }
        }

        #endregion

        #region ReadZoneLineAlarmPoints

        /// <summary>
        /// Stops when APList is full, so any extra ZAP blocks and the "END ZAPS" line stay unread.
        /// An empty array still consumes one line.
        /// </summary>
        private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            String[] S = NextLine();

            Int32 AlarmPointCounter = 0;

            while (AlarmPointCounter < APList.Length && S != null && S.Length != 0 &&
                !CheckEnd(S, "ZAPS"))
            {
                if (S[0] == "START" && S[1] == "ZAP")
                {
                    ReadZoneLineAlarmPoint(APList[AlarmPointCounter++]);
                }
                S = NextLine();
            }
        }



        #endregion

        #region WriteAlgorithmData

        /// <summary>
        /// Reads .Name from the regular algorithm, the alternative algorithm and the alternative
        /// time channel, so all three must be set before writing. LEARNING is written only for
        /// AdvancedAlgorithmData.
        /// </summary>
        private void WriteAlgorithmData(AlgorithmData AD, String Indent)
        {

            WL(Indent + "START ALGDAT");
            WL(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
            WL(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
            WL(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
            if ((AD is AdvancedAlgorithmData))
            {
                WL(Indent + "\tLEARNING " + (AD as AdvancedAlgorithmData).LearningMode);
            }
            WL(Indent + "END ALGDAT");

        }

        #endregion

        #region ReadAlgorithmData

        /// <summary>
        /// AlgorithmType and LoopUnitType are passed unchanged to AssignAlgorithm for both
        /// algorithm keys. The LEARNING branch uses a hard cast, which throws InvalidCastException
        /// unless AD is AdvancedAlgorithmData. WriteAlgorithmData emits that key only for such
        /// objects.
        /// </summary>
        private void ReadAlgorithmData(AlgorithmData AD, UInt32 AlgorithmType, UInt32 LoopUnitType)
        {

            String[] S = NextLine();

            while (S != null && S.Length != 0 && !CheckEnd(S, "ALGDAT"))
            {
                if (S[0] == "REGALG")
                {
                    AssignAlgorithm(ref AD.RegularAlgorithm, S, AlgorithmType, LoopUnitType);
                }
                else if (S[0] == "ALTALG")
                {
                    AssignAlgorithm(ref AD.AlternativeAlgorithm, S, AlgorithmType, LoopUnitType);
                }
                else if (S[0] == "ALTALGTC")
                {
                    AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, S);
                }
                else if (S[0] == "LEARNING")
                {
                    Assign(ref ((AdvancedAlgorithmData)AD).LearningMode, S);
                }
                S = NextLine();
            }
        }

        #endregion

        #region WriteAlgorithmDataList

        /// <summary>
        /// The tab is prepended to Indent rather than appended, which still nests each ALGDAT block
        /// one level deeper.
        /// </summary>
        private void WriteAlgorithmDataList(AlgorithmData[] ADList, String Indent)
        {
            WL(Indent + "START ALGORITHMDATALIST");
            foreach (AlgorithmData AD in ADList)
            {
                WriteAlgorithmData(AD, "\t" + Indent);
            }
            WL(Indent + "END ALGORITHMDATALIST");
        }

        #endregion

        #region ReadAlgorithmDataList


        /// <summary>
        /// Each ALGDAT block fills the next slot of AD in file order, with no bounds check, so AD
        /// needs a slot for every block present. A line with fewer than two tokens ends the loop.
        /// </summary>
        private void ReadAlgorithmDataList(AlgorithmData[] AD, UInt32 AlgorithmType, UInt32 LoopUnitType)
        {
            String[] S = NextLine();

            Int32 LoopCounter = 0;

            while (S != null && (S.Length > 1) && !CheckEnd(S, "ALGORITHMDATALIST"))
            {
                if (S[0] == "START" && S[1] == "ALGDAT")
                {
                    ReadAlgorithmData(AD[LoopCounter++], AlgorithmType, LoopUnitType);
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// LoopUnitType is fixed at 4 here. The algorithm type depends on Functionality and on the
        /// block's position. When Functionality is 2, both blocks use type 2. For any other value,
        /// for example 3, the first block uses 0 and the second uses 1.
        /// </summary>
        private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, UInt32 Functionality)
        {
            String[] S = NextLine();
            Int32 LoopCounter = 0;

            while (S != null && (S.Length > 1) && !CheckEnd(S, "ALGORITHMDATALIST"))
            {
                if (S[0] == "START" && S[1] == "ALGDAT")
                {
                    if (LoopCounter == 0)
                    {
                        if (Functionality == 2)
                        {
                            ReadAlgorithmData(AD[0], 2, 4);
                        }
                        else
                        {
                            ReadAlgorithmData(AD[0], 0, 4);
                        }
                        // LoopCounter never advances past 1. Every ALGDAT block after the first is
                        // therefore read into AD[1], so a third block would overwrite the second
                        // block's data.
                        LoopCounter = 1;
                    }
                    else if (LoopCounter == 1)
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
                S = NextLine();
            }
        }

        #endregion

        #region WriteNationalHoliday

        /// <summary>
        /// The date uses the invariant "yyyy-MM-dd" pattern, the same one ReadNationalHoliday
        /// parses. The holiday's Name is not written, though the reader accepts a NAME line if one
        /// is present.
        /// </summary>
        private void WriteNationalHoliday(NationalHoliday NH, String Indent)
        {
            WL(Indent + "START NATIONALHOLIDAY");
            WL(Indent + "\tID " + NH.Id);
            WL(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            WL(Indent + "\tRECURRING " + NH.Recurring);
            WL(Indent + "\tCOMMENT " + NH.Comment);
            WL(Indent + "END NATIONALHOLIDAY");
        }

        #endregion

        #region WriteNationalHolidays

        /// <summary>
        /// Writes the document's holiday collection at top level, with one tab of indent for each
        /// holiday block.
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

        #endregion

        #region ReadNationalHoliday

        /// <summary>
        /// The caller has already consumed the "START NATIONALHOLIDAY" line. Reading stops at the
        /// END line or an empty token array. A DATE line with no value leaves the date unchanged.
        /// </summary>
        private void ReadNationalHoliday(ref NationalHoliday NH)
        {
            UInt32 _uint = 0;
            String _String = String.Empty;
            Boolean _Boolean = false;

            String[] S = NextLine();

            while (S.Length != 0 && !CheckEnd(S, "NATIONALHOLIDAY"))
            {
                if (S[0] == "ID")
                {
                    Assign(ref _uint, S);
                    NH.Id = _uint;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref _String, S);
                    NH.Name = _String;
                }
                else if (S[0] == "DATE")
                {
                    // A value in any other pattern makes ParseExact throw FormatException. The
                    // date then falls back to the current time, and the error text is stored in
                    // Comment.
                    if (S.Length > 1)
                    {
                        try
                        {
                            NH.Date = DateTime.ParseExact(S[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        }
                        catch (FormatException e)
                        {
                            NH.Date = DateTime.Now;
                            // Because the writer emits COMMENT after DATE, a later COMMENT line in
                            // the same block replaces this message with the stored comment.
                            NH.Comment = e.Message + ". Date has been set to current date";
                        }
                    }
                }
                else if (S[0] == "RECURRING")
                {
                    Assign(ref _Boolean, S);
                    NH.Recurring = _Boolean;
                }
                else if (S[0] == "COMMENT")
                {
                    Assign(ref _String, S);
                    NH.Comment = _String;
                }
                S = NextLine();
            }
        }

        #endregion

    }
}
