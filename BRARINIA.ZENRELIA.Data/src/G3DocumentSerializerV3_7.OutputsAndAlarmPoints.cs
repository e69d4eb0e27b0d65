/*
 * Writes a document's outputs, alarm points, zone line alarm points, algorithm data and national
 * holidays to a line-based text format, and reads the first four back into objects that already
 * exist. Writers emit START/END blocks through WL, adding a tab of indent for each nesting level.
 * Each reader pulls tokenized lines from NextLine until the matching END line and dispatches on
 * the first token as a key. Readers fill array slots in the order the blocks appear, so the arrays
 * must be preallocated to match what was written. Signal periods and output groups are stored by
 * name and looked up in _Doc while reading, so those collections have to be loaded first.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Data.Units;
using Constants = BRARINIA.ZENRELIA.Constants;
using Debug = BRARINIA.ZENRELIA.Debug;
using Resources = BRARINIA.ZENRELIA.Resources;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;


namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_7 : IDocumentSerializer
    {
        /// <summary>
        /// Turns a CONTROLEXPRESSION value read from the file back into expression text.
        /// WriteOutput produced that value with ToBase64.
        /// </summary>
        private string FromBase64(string base64)
        {
            // Convert.FromBase64String throws FormatException when the value is not valid Base64,
            // and that exception ends the whole read.
            var FromBytes = Convert.FromBase64String(base64);               
            // The decoded bytes are read as UTF-16 little-endian (Encoding.Unicode), and the
            // resulting text then goes through Parser.FromShortCodes.
            return Parser.FromShortCodes(Encoding.Unicode.GetString(FromBytes));
        }


        /// <summary>
        /// Writes one relay output as a RELAYOUTPUT block with one key per line.
        /// ReadOutput(StreamReader, RelayOutput) parses the same keys.
        /// </summary>
        private void WriteOutput(RelayOutput R, string Indent)
        {
            WL(Indent + "START RELAYOUTPUT");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());
            WL(Indent + "\tLOGIC " + R.Activation.ToString());
            // Only the signal period's name is stored. The reader resolves it back to an object
            // through _Doc.FindOutputSignalPeriod.
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + R.Type.ToString());
            // The control expression is written through ToBase64, and the reader decodes it with
            // FromBase64.
            WL(Indent + "\tCONTROLEXPRESSION " + ToBase64(R.ControlExpression));
            // The GROUP key is always written. With no group it carries nothing after the key, and
            // the group name is the only link kept to the group.
            if (R.Group != null)
            {
                WL(Indent + "\tGROUP " + R.Group.Name);
            }
            else
            {
                WL(Indent + "\tGROUP ");
            }
            WL(Indent + "\tIX " + R.InterlockingIndex.ToString());
            WL(Indent + "END RELAYOUTPUT");
        }

        /// <summary>
        /// Writes a supervised voltage output. It has the same keys as a relay output, plus
        /// supervision settings, optional consumption values and the current and voltage limits.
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
            {
                WL(Indent + "\tGROUP " + S.Group.Name);
            }
            else
            {
                WL(Indent + "\tGROUP ");
            }
            WL(Indent + "\tIX " + S.InterlockingIndex.ToString());
            WL(Indent + "\tSUPERVISED " + S.Supervised.ToString());
            WL(Indent + "\tSUPERVISIONMODE " + S.SupervisionMode.ToString());
            // Consumption figures belong to the parent unit, not to the output, and are indexed by
            // the output's Id. Parents that are neither ControlUnit nor GFBP4583 write no
            // consumption lines.
            if (S.Parent is ControlUnit)
            {
                // A consumption line is written only when its value is above zero. When a line is
                // absent, the reader leaves the existing consumption value as it was.
                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[S.Id].QuiescentValue > 0)
                    WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[S.Id].QuiescentValue.ToString());
                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[S.Id].ActiveValue > 0)
                    WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[S.Id].ActiveValue.ToString());
            }
            else if (S.Parent is GFBP4583)
            {
                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[S.Id].QuiescentValue > 0)
                    WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[S.Id].QuiescentValue.ToString());
                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[S.Id].ActiveValue > 0)
                    WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[S.Id].ActiveValue.ToString());
            }
            // MAXCURRENT and MINVOLTAGE follow the consumption lines. The reader goes by key, so
            // the order of these lines does not matter to it.
            WL(Indent + "\tMAXCURRENT " + S.MaxCurrent.ToString());
            WL(Indent + "\tMINVOLTAGE " + S.MinVoltage.ToString());
            WL(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
        }

        /// <summary>
        /// Wraps every output in an OUTPUTS block, one tab deeper than the wrapper. The reader
        /// matches blocks to array slots by position.
        /// </summary>
        private void WriteOutputs(Output[] Outputs, string Indent)
        {
            WL(Indent + "START OUTPUTS");
            foreach (Output O in Outputs)
            {
                RelayOutput RO = O as RelayOutput;
                SupervisedVoltageOutput SO = O as SupervisedVoltageOutput;
                // An output that is neither a RelayOutput nor a SupervisedVoltageOutput is skipped
                // and writes no block, so fewer blocks than array elements can be written.
                if (RO != null)
                {
                    WriteOutput(RO, Indent + "\t");
                    continue;
                }
                if (SO != null)
                {
                    WriteOutput(SO, Indent + "\t");
                    continue;
                }
            }
            WL(Indent + "END OUTPUTS");
        }

        /// <summary>
        /// These three overloads read from the serializer's SR reader by forwarding to the
        /// StreamReader overloads.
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
        /// Fills an existing relay output from the lines after its START RELAYOUTPUT line, up to
        /// and including END RELAYOUTPUT.
        /// </summary>
        private void ReadOutput(StreamReader R, RelayOutput RO)
        {
            uint Tmp = 0;
            Int32 Tmp2 = 0;
            string Tmp3 = string.Empty;
            string[] S = NextLine(R);
            // InterlockingIndex is preset to 1023 so that a block without an IX line keeps that
            // value and not whatever the object held before.
            RO.InterlockingIndex = 1023;
            // The loop also stops on an empty token array. Keys it does not recognize are skipped
            // without error.
            while ((S.Length > 0) && !CheckEnd(S, "RELAYOUTPUT"))
            {
                #region create rules
                if (S[0] == "ID")
                {
                    Assign(ref Tmp, S);
                    RO.Id = Tmp;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref Tmp3, S);
                    RO.Name = Tmp3;
                }
                else if (S[0] == "LOGIC")
                {
                    Assign(ref RO.Activation, S);
                }
                else if (S[0] == "OUTPUTSIGNALPERIOD")
                {
                    RO.SignalPeriod = _Doc.FindOutputSignalPeriod(S[1]);
                }
                else if (S[0] == "TYPE")
                {
                    Assign(ref RO.Type, S);
                }
                else if (S[0] == "CONTROLEXPRESSION")
                {
                    Assign(ref RO.ControlExpression, S);
                    RO.ControlExpression = FromBase64(RO.ControlExpression);
                }
                else if (S[0] == "GROUP")
                {
                    // If no output group has the stored name, Group becomes null. If several share
                    // the name, the first one wins.
                    RO.Group = _Doc.OutputGroups.FirstOrDefault<OutputGroup>(g => g.Name == S[1]);
                }
                else if (S[0] == "IX")
                {
                    Assign(ref Tmp2, S);
                    RO.InterlockingIndex = Tmp2;
                }
                #endregion
                S = NextLine(R);
            }
        }

        /// <summary>
        /// Fills an existing supervised voltage output. It works like the relay reader and adds
        /// supervision, consumption and limit keys.
        /// </summary>
        private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
        {
            uint Tmp = 0;
            Int32 Tmp2 = 0;
            float Tmp5 = 0f;
            string Tmp3 = string.Empty;
            string[] S = NextLine(R);
            SO.InterlockingIndex = 1023;
            while ((S.Length > 0) && !CheckEnd(S, "SUPERVISEDVOLTAGEOUTPUT"))
            {
                #region create rules
                if (S[0] == "ID")
                {
                    Assign(ref Tmp, S);
                    SO.Id = Tmp;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref Tmp3, S);
                    SO.Name = Tmp3;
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
                    // that is not a member of eSupervisionMode.
                    SO.SupervisionMode = (BRARINIA.ZENRELIA.Types.eSupervisionMode)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eSupervisionMode), S[1]);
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
                    SO.Group = _Doc.OutputGroups.FirstOrDefault<OutputGroup>(g => g.Name == S[1]);
                }
                else if (S[0] == "IX")
                {
                    Assign(ref Tmp2, S);
                    SO.InterlockingIndex = Tmp2;
                }
                else if (S[0] == "CONSUMPTIONNORMAL")
                {
                    // The consumption entry is indexed by SO.Id, so the ID line must come before
                    // any CONSUMPTION line. WriteOutput writes them in that order. SO.Parent must
                    // already be set, or the value is dropped.
                    if (SO.Parent is ControlUnit)
                    {
                        Assign(ref Tmp5, S);
                        (SO.Parent as ControlUnit).Consumption.VoltageOutputs[SO.Id].QuiescentValue = Tmp5;
                    }
                    else if (SO.Parent is GFBP4583)
                    {
                        Assign(ref Tmp5, S);
                        (SO.Parent as GFBP4583).Consumption.VoltageOutputs[SO.Id].QuiescentValue = Tmp5;
                    }
                }
                else if (S[0] == "CONSUMPTIONALARM")
                {
                    if (SO.Parent is ControlUnit)
                    {
                        Assign(ref Tmp5, S);
                        (SO.Parent as ControlUnit).Consumption.VoltageOutputs[SO.Id].ActiveValue = Tmp5;
                    }
                    else if (SO.Parent is GFBP4583)
                    {
                        Assign(ref Tmp5, S);
                        (SO.Parent as GFBP4583).Consumption.VoltageOutputs[SO.Id].ActiveValue = Tmp5;
                    }
                }
                else if (S[0] == "MAXCURRENT")
                {
                    // MAXCURRENT and MINVOLTAGE are both parsed through the shared uint temporary
                    // before being assigned.
                    Assign(ref Tmp, S);
                    SO.MaxCurrent = Tmp;
                }
                else if (S[0] == "MINVOLTAGE")
                {
                    Assign(ref Tmp, S);
                    SO.MinVoltage = Tmp;
                }
                #endregion
                S = NextLine(R);
            }
        }

        /// <summary>
        /// Reads an OUTPUTS block into the preallocated Outputs array. The n-th RELAYOUTPUT or
        /// SUPERVISEDVOLTAGEOUTPUT block goes into element n, whatever kind of block came before
        /// it.
        /// </summary>
        private void ReadOutputs(StreamReader R, Output[] Outputs)
        {
            string[] S = NextLine(R);
            int Ix = 0;
            // At least two tokens are required, because the block kind is taken from S[1] (the
            // word after START). A line with one token ends the loop just as END OUTPUTS does.
            while ((S.Length > 1) && !CheckEnd(S, "OUTPUTS"))
            {
                if (S[1] == "RELAYOUTPUT")
                {
                    // The `as` cast means the element at each position is expected to be of the
                    // type named by the block.
                    ReadOutput(R, Outputs[Ix++] as RelayOutput);
                }
                else if (S[1] == "SUPERVISEDVOLTAGEOUTPUT")
                {
                    ReadOutput(R, Outputs[Ix++] as SupervisedVoltageOutput);
                }
                S = NextLine(R);
            }
        }

        /// <summary>
        /// Writes one alarm point as an AP block. The three time channels are written with
        /// WriteEBLObject under their keys and read back with AssignTimeChannel.
        /// </summary>
        private void WriteAlarmPoint(AlarmPoint AP, string Indent)
        {
            WL(Indent + "START AP");
            WL(Indent + "\tZ " + AP.Zone.ToString());
            WL(Indent + "\tA " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tAATC ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISTC ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWODEPTC ", AP.TwoUnitDependentTimeChannel);
            // The house-alarm key is taken from HausAlarm rather than a literal, so the writer and
            // the readers match on the same token.
            WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm.ToString());
            WL(Indent + "\tDELAYED " + AP.Delayed.ToString());
            WL(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            WL(Indent + "\tSRC " + AP.AlarmSource.ToString());
            WL(Indent + "\tNUMAP " + AP.NumberOfAlarmPoints.ToString());
            WL(Indent + "\tTEXT " + AP.FreeText);
            // FDC is written only for plain alarm points. The zone line variant has no such key.
            WL(Indent + "\tFDC " + AP.UsedForFireDoorClosing.ToString());
            WL(Indent + "\tADOH " + AP.AbortDelayOnHeat.ToString());
            WL(Indent + "END AP");
        }

        /// <summary>
        /// Alarm points and pre-alarm points use the same AP element format. Only the wrapper, APS
        /// or PREAPS, tells them apart.
        /// </summary>
        private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START APS");
            foreach (AlarmPoint AP1 in AP)
            {
                WriteAlarmPoint(AP1, Indent + "\t");
            }
            WL(Indent + "END APS");
        }

        private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START PREAPS");
            foreach (AlarmPoint AP1 in AP)
            {
                WriteAlarmPoint(AP1, Indent + "\t");
            }
            WL(Indent + "END PREAPS");
        }

        /// <summary>
        /// Fills an existing alarm point from the current reader until END AP. It stops early if
        /// NextLine returns null or an empty array.
        /// </summary>
        private void ReadAlarmPoint(AlarmPoint AP)
        {
            uint Tmp = 0;
            string Tmp2 = string.Empty;
            bool Tmp3 = false;
            EBLObject Tmp4 = null;
            for (string[] S = NextLine(); S != null && (S.Length > 0 && !CheckEnd(S, "AP")); S = NextLine())
            {
                #region create rules
                if (S[0] == "Z")
                {
                    Assign(ref Tmp, S);
                    AP.Zone = Tmp;
                    continue;
                }
                else if (S[0] == "A")
                {
                    Assign(ref Tmp, S);
                    AP.Address = Tmp;
                    continue;
                }
                else if (S[0] == "AATC")
                {
                    // The time-channel temporary is reused for all three channels. Each
                    // AssignTimeChannel call sets Tmp4 before it is stored.
                    AssignTimeChannel(ref Tmp4, S);
                    AP.AlertAnnunciationTimeChannel = Tmp4;
                    continue;
                }
                else if (S[0] == "DISTC")
                {
                    AssignTimeChannel(ref Tmp4, S);
                    AP.DisableTimeChannel = Tmp4;
                    continue;
                }
                else if (S[0] == "TWODEPTC")
                {
                    AssignTimeChannel(ref Tmp4, S);
                    AP.TwoUnitDependentTimeChannel = Tmp4;
                    continue;
                }
                else if (S[0] == HausAlarm)
                {
                    Assign(ref Tmp3, S);
                    AP.HausAlarm = Tmp3;
                    continue;
                }
                else if (S[0] == "DELAYED")
                {
                    Assign(ref Tmp3, S);
                    AP.Delayed = Tmp3;
                    continue;
                }
                else if (S[0] == "QUIET")
                {
                    Assign(ref Tmp3, S);
                    AP.QuietAlarm = Tmp3;
                    continue;
                }
                else if (S[0] == "FDC")
                {
                    Assign(ref Tmp3, S);
                    AP.UsedForFireDoorClosing = Tmp3;
                    continue;
                }
                else if (S[0] == "NUMAP")
                {
                    Assign(ref Tmp, S);
                    AP.NumberOfAlarmPoints = Tmp;
                    continue;
                }
                else if (S[0] == "TEXT")
                {
                    Assign(ref Tmp2, S);
                    AP.FreeText = Tmp2;
                    continue;
                }
                else if (S[0] == "SRC")
                {
                    // Unlike the flags, the alarm source is parsed with Enum.Parse, which throws
                    // for an unknown eAlarmSource name.
                    AP.AlarmSource = (BRARINIA.ZENRELIA.Types.eAlarmSource)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eAlarmSource), S[1]);
                    continue;
                }
                else if (S[0] == "ADOH")
                {
                    Assign(ref Tmp3, S);
                    AP.AbortDelayOnHeat = Tmp3;
                    continue;
                }
                #endregion
            }
        }

        /// <summary>
        /// Reads AP blocks into APList in file order. It stops at END APS, at end of input, or once
        /// every slot is filled.
        /// </summary>
        private void ReadAlarmPoints(AlarmPoint[] APList)
        {
            int Ix = 0;
            for (string[] S = NextLine(); (Ix < APList.Length) && (S != null && (S.Length > 0 && !CheckEnd(S, "APS"))); S = NextLine())
            {
                // Only START AP lines start an element. Other lines between elements are passed
                // over.
                if (S[0] == "START" && S[1] == "AP")
                    ReadAlarmPoint(APList[Ix++]);
            }
        }

        /// <summary>
        /// Same as ReadAlarmPoints, but it ends on the PREAPS wrapper written by
        /// WritePreAlarmPoints.
        /// </summary>
        private void ReadPreAlarmPoints(AlarmPoint[] APList)
        {
            int Ix = 0;
            for (string[] S = NextLine(); (Ix < APList.Length) && (S != null && (S.Length > 0 && !CheckEnd(S, "PREAPS"))); S = NextLine())
            {
                if (S[0] == "START" && S[1] == "AP")
                    ReadAlarmPoint(APList[Ix++]);
            }
        }

        /// <summary>
        /// Writes a zone line alarm point as a ZAP block. Compared with AP it adds DEPZONE and has
        /// no FDC key.
        /// </summary>
        private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
        {
            WL(Indent + "START ZAP");
            WL(Indent + "\tZ " + AP.Zone.ToString());
            WL(Indent + "\tA " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tAATC ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISTC ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWODEPTC ", AP.TwoUnitDependentTimeChannel);
            WL(Indent + "\tDEPZONE " + AP.DependentZone.ToString());
            WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm.ToString());
            WL(Indent + "\tDELAYED " + AP.Delayed.ToString());
            WL(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            WL(Indent + "\tSRC " + AP.AlarmSource.ToString());
            WL(Indent + "\tNUMAP " + AP.NumberOfAlarmPoints.ToString());
            WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "\tADOH " + AP.AbortDelayOnHeat.ToString());
            WL(Indent + "END ZAP");
        }

        /// <summary>
        /// Wraps the zone line alarm points in a ZAPS block, which ReadZoneLineAlarmPoints reads
        /// back in the same order.
        /// </summary>
        private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START ZAPS");
            foreach (ZoneLineAlarmPoint AP1 in AP)
            {
                WriteZoneLineAlarmPoint(AP1, Indent + "\t");
            }
            WL(Indent + "END ZAPS");
        }

        /// <summary>
        /// Fills an existing zone line alarm point until END ZAP. It handles the same keys as
        /// ReadAlarmPoint plus DEPZONE, and ignores FDC.
        /// </summary>
        private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {
            uint Tmp = 0;
            string Tmp2 = string.Empty;
            bool Tmp3 = false;
            EBLObject Tmp4 = null;
            string[] S;
            for (S = NextLine(); S != null && (S.Length > 0 && !CheckEnd(S, "ZAP")); S = NextLine())
            {
                #region create rules
                if (S[0] == "Z")
                {
                    Assign(ref Tmp, S);
                    AP.Zone = Tmp;
                    continue;
                }
                else if (S[0] == "A")
                {
                    Assign(ref Tmp, S);
                    AP.Address = Tmp;
                    continue;
                }
                else if (S[0] == "AATC")
                {
                    AssignTimeChannel(ref Tmp4, S);
                    AP.AlertAnnunciationTimeChannel = Tmp4;
                    continue;
                }
                else if (S[0] == "DISTC")
                {
                    AssignTimeChannel(ref Tmp4, S);
                    AP.DisableTimeChannel = Tmp4;
                    continue;
                }
                else if (S[0] == "TWODEPTC")
                {
                    AssignTimeChannel(ref Tmp4, S);
                    AP.TwoUnitDependentTimeChannel = Tmp4;
                    continue;
                }
                else if (S[0] == "DEPZONE")
                {
                    // DEPZONE shares the uint temporary with Z, A and NUMAP. Each of these
                    // branches assigns it fresh before use.
                    Assign(ref Tmp, S);
                    AP.DependentZone = Tmp;
                    continue;
                }
                else if (S[0] == HausAlarm)
                {
                    Assign(ref Tmp3, S);
                    AP.HausAlarm = Tmp3;
                    continue;
                }
                else if (S[0] == "DELAYED")
                {
                    Assign(ref Tmp3, S);
                    AP.Delayed = Tmp3;
                    continue;
                }
                else if (S[0] == "QUIET")
                {
                    Assign(ref Tmp3, S);
                    AP.QuietAlarm = Tmp3;
                    continue;
                }
                else if (S[0] == "SRC")
                {
                    AP.AlarmSource = (BRARINIA.ZENRELIA.Types.eAlarmSource)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eAlarmSource), S[1]);
                    continue;
                }
                else if (S[0] == "NUMAP")
                {
                    Assign(ref Tmp, S);
                    AP.NumberOfAlarmPoints = Tmp;
                    continue;
                }
                else if (S[0] == "TEXT")
                {
                    Assign(ref Tmp2, S);
                    AP.FreeText = Tmp2;
                    continue;
                }
                else if (S[0] == "ADOH")
                {
                    Assign(ref Tmp3, S);
                    AP.AbortDelayOnHeat = Tmp3;
                    continue;
                }
                #endregion
            }
        }

        /// <summary>
        /// Reads ZAP blocks into APList in file order. It stops at END ZAPS, at end of input, or
        /// when the array is full.
        /// </summary>
        private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            int Ix = 0;
            string[] S;
            for (S = NextLine(); (Ix < APList.Length) && (S != null && (S.Length > 0 && !CheckEnd(S, "ZAPS"))); S = NextLine())
            {
                if (S[0] == "START" && S[1] == "ZAP")
                    ReadZoneLineAlarmPoint(APList[Ix++]);
            }
        }

        /// <summary>
        /// Writes one algorithm entry. The regular and alternative algorithms and their time
        /// channel are stored by name.
        /// </summary>
        private void WriteAlgorithmData(AlgorithmData AD, string Indent)
        {
            WL(Indent + "START ALGDAT");
            WL(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
            WL(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
            WL(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
            // LEARNING is written only when the entry is an AdvancedAlgorithmData. For a plain
            // AlgorithmData the block ends after ALTALGTC.
            BRARINIA.ZENRELIA.Data.Units.AdvancedAlgorithmData Tmp = AD as AdvancedAlgorithmData;
            if (Tmp != null)
            {
                WL(Indent + "\tLEARNING " + Tmp.LearningMode.ToString());
            }
            WL(Indent + "END ALGDAT");
        }

        /// <summary>
        /// Fills an existing AlgorithmData from an ALGDAT block. AlgorithmType and LoopUnitType are
        /// passed to AssignAlgorithm to resolve the algorithm names, and they apply to both REGALG
        /// and ALTALG.
        /// </summary>
        private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
        {
            for (string[] S = NextLine(); S != null && (S.Length > 0 && !CheckEnd(S, "ALGDAT")); S = NextLine())
            {
                #region create rules
                if (S[0] == "REGALG")
                {
                    AssignAlgorithm(ref AD.RegularAlgorithm, S, AlgorithmType, LoopUnitType);
                    continue;
                }
                else if (S[0] == "ALTALG")
                {
                    AssignAlgorithm(ref AD.AlternativeAlgorithm, S, AlgorithmType, LoopUnitType);
                    continue;
                }
                else if (S[0] == "ALTALGTC")
                {
                    AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, S);
                    continue;
                }
                else if (S[0] == "LEARNING")
                {
                    // The cast throws InvalidCastException unless AD is an AdvancedAlgorithmData,
                    // so a block holding LEARNING must be read into that subtype, as the writer
                    // arranges.
                    Assign(ref ((AdvancedAlgorithmData)AD).LearningMode, S);
                    continue;
                }
                #endregion
            }
        }

        /// <summary>
        /// Writes every algorithm entry inside an ALGORITHMDATALIST block. Each entry's indent is a
        /// tab in front of the list's indent.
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
        /// Reads ALGDAT blocks into AD in order, using the same algorithm and loop unit types for
        /// every entry. AD must have at least as many elements as there are blocks.
        /// </summary>
        private void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] S = NextLine();
            int Ix = 0;
            while ((S != null) && (S.Length > 1 && !CheckEnd(S, "ALGORITHMDATALIST")))
            {
                if (S[0] == "START" && S[1] == "ALGDAT")
                    ReadAlgorithmData(AD[Ix++], AlgorithmType, LoopUnitType);
                S = NextLine();
            }
        }

        /// <summary>
        /// Reads the two algorithm entries of a multi-sensor, always with loop unit type 4. The
        /// algorithm type depends on the slot and on Functionality.
        /// </summary>
        private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
        {
            string[] S = NextLine();
            int ix = 0;
            while ((S != null) && ((S.Length > 1) && (!CheckEnd(S, "ALGORITHMDATALIST"))))
            {
                if ((S[0] == "START") && (S[1] == "ALGDAT"))
                {
                    // For example, with Functionality 2 both blocks are read with types (2, 4).
                    // With any other value, the first is read with (0, 4) and the second with (1,
                    // 4).
                    if (ix == 0)
                    {
                        if (Functionality == 2u)
                            ReadAlgorithmData(AD[0], 2u, 4u);
                        else
                            ReadAlgorithmData(AD[0], 0u, 4u);
                        ix = 1;
                    }
                    else if (ix == 1)
                    {
                        // ix is not advanced past 1, so a third or later ALGDAT block is also read
                        // into AD[1] with the second slot's types.
                        if (Functionality == 2u)
                            ReadAlgorithmData(AD[1], 2u, 4u);
                        else
                            ReadAlgorithmData(AD[1], 1u, 4u);
                    }
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// Writes one national holiday as a NATIONALHOLIDAY block under ID, DATE, RECURRING and
        /// COMMENT keys.
        /// </summary>
        private void WriteNationalHoliday(NationalHoliday NH, string Indent)
        {
            WL(Indent + "START NATIONALHOLIDAY");
            WL(Indent + "\tID " + NH.Id.ToString());
            // The date is written as year-month-day with the invariant culture, so the text does
            // not depend on the machine's regional settings.
            WL(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
            WL(Indent + "\tRECURRING " + NH.Recurring.ToString());
            WL(Indent + "\tCOMMENT " + NH.Comment);
            WL(Indent + "END NATIONALHOLIDAY");
        }

        /// <summary>
        /// Writes all of the document's national holidays at top level, with each holiday's block
        /// indented one tab.
        /// </summary>
        private void WriteNationalHolidays()
        {
            WL("START NATIONALHOLIDAYS");
            foreach (NationalHoliday H in _Doc.NationalHolidays)
            {
                WriteNationalHoliday(H, "\t");
            }
            WL("END NATIONALHOLIDAYS");
        }

    }
}
