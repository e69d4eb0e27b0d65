/*
 * Turns outputs, alarm points, zone-line alarm points, algorithm data and national holidays into
 * an indented line-based text format, and reads most of them back. Each object becomes a block
 * that opens with a START line, holds one KEY value line per property and closes with an END line.
 * Writers and readers share the same key names. Readers pull tokenised lines from the shared
 * reader and dispatch on the first token until the matching END line, leaving any unknown key
 * untouched. List readers fill caller-supplied arrays by position, so the arrays must already hold
 * objects of the right type, in the order they were written.
 */
using Newtonsoft.Json.Linq;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using System;
using System.IO;
using System.Linq;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_6 : IDocumentSerializer
    {
        /// <summary>
        /// Reverses a three-step encoding. The Base64 text becomes bytes, the bytes are decoded as
        /// UTF-16 little-endian (Encoding.Unicode), and the result goes through
        /// Parser.FromShortCodes. Malformed Base64 makes Convert.FromBase64String throw
        /// FormatException, which aborts the whole read.
        /// </summary>
        string FromBase64(string base64)
        {
            var bytes = System.Convert.FromBase64String(base64);
            return Parser.FromShortCodes(System.Text.Encoding.Unicode.GetString(bytes));
        }

        /// <summary>
        /// Writes one relay output block. The line order here is also the order the reader sees,
        /// although the reader does not depend on it.
        /// </summary>
        void WriteOutput(RelayOutput R, string Indent)
        {
            WL(Indent + "START RELAYOUTPUT");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id);
            WL(Indent + "\tLOGIC " + R.Activation);
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + R.Type);
            WL(Indent + "\tCONTROLEXPRESSION " + ToBase64(R.ControlExpression));
            // The GROUP key is written even when there is no group, with nothing after it, so the
            // block keeps the same set of keys.
            if (R.Group != null) WL(Indent + "\tGROUP " + R.Group.Name);
            else WL(Indent + "\tGROUP ");
            WL(Indent + "\tIX " + R.InterlockingIndex);
            WL(Indent + "END RELAYOUTPUT");
        }

        /// <summary>
        /// Writes the same keys as a relay output plus the supervision settings, consumption values
        /// and limits.
        /// </summary>
        void WriteOutput(SupervisedVoltageOutput S, string Indent)
        {
            WL(Indent + "START SUPERVISEDVOLTAGEOUTPUT");
            WL(Indent + "\tNAME " + S.Name);
            WL(Indent + "\tID " + S.Id);
            WL(Indent + "\tLOGIC " + S.Activation);
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + S.Type);
            WL(Indent + "\tCONTROLEXPRESSION " + ToBase64(S.ControlExpression));
            if (S.Group != null) WL(Indent + "\tGROUP " + S.Group.Name);
            else WL(Indent + "\tGROUP ");
            WL(Indent + "\tIX " + S.InterlockingIndex);
            WL(Indent + "\tSUPERVISED " + S.Supervised);
            WL(Indent + "\tSUPERVISIONMODE " + S.SupervisionMode);

            // Consumption values live on the parent, not on the output, in an array indexed by
            // this output's Id. For example, an output with Id 2 reads VoltageOutputs[2]. Any
            // parent other than these two types writes no consumption lines.
            if (S.Parent is ControlUnit)
            {
                // A value is written only when it is greater than zero. On read an absent line
                // leaves the parent's stored value unchanged.
                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
                {
                    WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue);
                }

                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
                {
                    WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue);

                }
            }
            else if (S.Parent is GFBP4583)
            {
                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
                {
                    WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue);
                }

                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
                {
                    WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue);

                }
            }

            WL(Indent + "\tMAXCURRENT " + S.MaxCurrent);
            WL(Indent + "\tMINVOLTAGE " + S.MinVoltage);

            WL(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
        }

        /// <summary>
        /// Only relay and supervised voltage outputs are written. Any other Output subtype is
        /// passed over without a block.
        /// </summary>
        void WriteOutputs(Output[] Outputs, string Indent)
        {
            WL(Indent + "START OUTPUTS");
            foreach (Output O in Outputs)
            {
                RelayOutput RO = O as RelayOutput;
                SupervisedVoltageOutput SO = O as SupervisedVoltageOutput;

                // Each child block is indented one tab deeper than the OUTPUTS wrapper.
                if (RO != null) WriteOutput(RO, Indent + "\t");                
                else if (SO != null) WriteOutput(SO, Indent + "\t");
            }
            WL(Indent + "END OUTPUTS");
        }

        /// <summary>
        /// The single-argument overloads read from the serializer's own SR reader rather than a
        /// reader passed in.
        /// </summary>
        void ReadOutput(RelayOutput R)
        {
            ReadOutput(SR, R);
        }

        void ReadOutput(SupervisedVoltageOutput SO)
        {
            ReadOutput(SR, SO);
        }

        void ReadOutputs(Output[] Outputs)
        {
            ReadOutputs(SR, Outputs);
        }

        /// <summary>
        /// Reads key/value lines into an existing relay output until END RELAYOUTPUT or an empty
        /// token array. The first line read is the first property line, so the caller must already
        /// have consumed the START line.
        /// </summary>
        void ReadOutput(StreamReader R, RelayOutput RO)
        {
            // Id and Name go through locals because C# cannot pass properties by ref. Activation,
            // Type and ControlExpression are passed to Assign directly, which requires them to be
            // fields.
            uint Id = 0;
            int ix = 0;
            string Name = string.Empty;
            string[] S = NextLine(R);

            // Preset so that a block without an IX line keeps 1023 rather than any earlier value.
            RO.InterlockingIndex = 1023;
            while (S.Length != 0 && !CheckEnd(S, "RELAYOUTPUT"))
            {
                if (S[0] == "ID")
                {
                    Assign(ref Id, S);
                    RO.Id = Id;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref Name, S);
                    RO.Name = Name;
                }
                else if (S[0] == "LOGIC")
                {
                    Assign(ref RO.Activation, S);
                }
                else if (S[0] == "OUTPUTSIGNALPERIOD")
                {
                    // Signal periods and groups are resolved by name against the document, so they
                    // must be loaded before the outputs are read.
                    RO.SignalPeriod = _Doc.FindOutputSignalPeriod(S[1]);
                }
                else if (S[0] == "TYPE")
                {
                    Assign(ref RO.Type, S);
                }

                else if (S[0] == "CONTROLEXPRESSION")
                {
                    Assign(ref RO.ControlExpression, S);
                    // The stored text is first taken raw and then replaced by its decoded form.
                    RO.ControlExpression = FromBase64(RO.ControlExpression);
                }
                else if (S[0] == "GROUP")
                {
                    // FirstOrDefault gives null when no group in the document has this name, which
                    // leaves the output ungrouped.
                    RO.Group = _Doc.OutputGroups.FirstOrDefault(g => g.Name == S[1]);
                }
                else if (S[0] == "IX")
                {
                    Assign(ref ix, S);
                    RO.InterlockingIndex = ix;
                }

                S = NextLine(R);
            }
        }

        /// <summary>
        /// Works like the relay reader with extra keys. Consumption lines write into the parent's
        /// VoltageOutputs at SO.Id, so the ID line must come before them. The writer emits ID
        /// second, which satisfies this.
        /// </summary>
        void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
        {
            uint Id = 0;
            int ix = 0;
            string Name = string.Empty;
            // A single scratch value is shared by both consumption keys.
            float Consumption = 0;

            string[] S = NextLine(R); 

            // Same 1023 default as for relay outputs when no IX line is present.
            SO.InterlockingIndex = 1023;
            
            while (S.Length != 0 && !CheckEnd(S, "SUPERVISEDVOLTAGEOUTPUT"))
            {
                if (S[0] == "ID")
                {
                    Assign(ref Id, S);
                    SO.Id = Id;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref Name, S);
                    SO.Name = Name;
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
                    // Enum.Parse matches the name written by the enum's ToString. An unknown name
                    // throws ArgumentException.
                    SO.SupervisionMode = (eSupervisionMode)System.Enum.Parse(typeof(eSupervisionMode), S[1]);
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
                    Assign(ref ix, S);
                    SO.InterlockingIndex = ix;
                }

                else if (S[0] == "CONSUMPTIONNORMAL")
                {
                    if (SO.Parent is ControlUnit)
                    {
                        Assign(ref Consumption, S);
                        (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = Consumption;
                    }
                    else if (SO.Parent is GFBP4583)
                    {
                        Assign(ref Consumption, S);
                        (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = Consumption;
                    }
                }
                else if (S[0] == "CONSUMPTIONALARM")
                {
                    if (SO.Parent is ControlUnit)
                    {
                        Assign(ref Consumption, S);
                        (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = Consumption;
                    }
                    else if (SO.Parent is GFBP4583)
                    {
                        Assign(ref Consumption, S);
                        (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = Consumption;
                    }
                }

                else if (S[0] == "MAXCURRENT")
                {
                    // The Id local is reused as unsigned scratch for MAXCURRENT and MINVOLTAGE.
                    // SO.Id was already set from it, so overwriting the local does not change the
                    // output's Id.
                    Assign(ref Id, S);
                    SO.MaxCurrent = Id;
                }
                else if (S[0] == "MINVOLTAGE")
                {
                    Assign(ref Id, S);
                    SO.MinVoltage = Id;
                }

                S = NextLine(R);
            }
        }

        /// <summary>
        /// Blocks are matched to array slots by position. For example, the file order RELAYOUTPUT
        /// then SUPERVISEDVOLTAGEOUTPUT fills Outputs[0] as a relay output and Outputs[1] as a
        /// supervised one.
        /// </summary>
        void ReadOutputs(StreamReader R, Output[] Outputs)
        {
            string[] S = NextLine(R);
            int i = 0;
            // The type name is the second token of a START line, so lines with fewer than two
            // tokens end the loop.
            while (S.Length > 1 && !CheckEnd(S, "OUTPUTS"))
            {
                // If the slot holds a different subtype, the `as` cast yields null and that null
                // is passed on to the block reader.
                if (S[1] == "RELAYOUTPUT")
                    ReadOutput(R, Outputs[i++] as RelayOutput);
                else if (S[1] == "SUPERVISEDVOLTAGEOUTPUT")
                    ReadOutput(R, Outputs[i++] as SupervisedVoltageOutput);

                S = NextLine(R);
            }
        }

        /// <summary>
        /// Writes one alarm point block. Three time channels go through WriteEBLObject with their
        /// key prefix, and the house alarm key comes from the HausAlarm member instead of a
        /// literal.
        /// </summary>
        void WriteAlarmPoint(AlarmPoint AP, string Indent)
        {
            WL(Indent + "START AP");
            WL(Indent + "\tZ " + AP.Zone);
            WL(Indent + "\tA " + AP.Address);
            WriteEBLObject(Indent + "\tAATC ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISTC ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWODEPTC ", AP.TwoUnitDependentTimeChannel);
            // The reader compares against the same HausAlarm value, so both sides stay in step
            // whatever string it holds.
            WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm);
            WL(Indent + "\tDELAYED " + AP.Delayed);
            WL(Indent + "\tQUIET " + AP.QuietAlarm);
            WL(Indent + "\tSRC " + AP.AlarmSource);
            WL(Indent + "\tNUMAP " + AP.NumberOfAlarmPoints);
            WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "\tFDC " + AP.UsedForFireDoorClosing);
            WL(Indent + "\tADOH " + AP.AbortDelayOnHeat);
            WL(Indent + "END AP");
        }

        /// <summary>
        /// Normal and pre-alarm lists share the block format for each point and differ only in the
        /// wrapper keyword: APS or PREAPS.
        /// </summary>
        void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START APS");
            foreach (AlarmPoint A in AP)
                WriteAlarmPoint(A, Indent + "\t");
            WL(Indent + "END APS");
        }

        void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START PREAPS");
            foreach (AlarmPoint A in AP)
                WriteAlarmPoint(A, Indent + "\t");
            WL(Indent + "END PREAPS");
        }

        /// <summary>
        /// Fills an existing alarm point from lines read through the parameterless NextLine. A null
        /// line, meaning no more input, also ends the loop.
        /// </summary>
        void ReadAlarmPoint(AlarmPoint AP)
        {
            uint Temp = 0;
            string STemp = string.Empty;
            bool Temp2 = false;
            // One EBLObject reference is shared by all three time channel keys. Each property
            // takes whatever NO holds right after its own AssignTimeChannel call.
            EBLObject NO = null;
            string[] S = NextLine();

            while (S != null && S.Length != 0 && !CheckEnd(S, "AP"))
            {
                if (S[0] == "Z")
                {
                    Assign(ref Temp, S);
                    AP.Zone = Temp;
                }
                else if (S[0] == "A")
                {
                    Assign(ref Temp, S);
                    AP.Address = Temp;
                }
                else if (S[0] == "AATC")
                {
                    AssignTimeChannel(ref NO, S);
                    AP.AlertAnnunciationTimeChannel = NO;
                }
                else if (S[0] == "DISTC")
                {
                    AssignTimeChannel(ref NO, S);
                    AP.DisableTimeChannel = NO;
                }
                else if (S[0] == "TWODEPTC")
                {
                    AssignTimeChannel(ref NO, S);
                    AP.TwoUnitDependentTimeChannel = NO;
                }
                else if (S[0] == HausAlarm)
                {
                    Assign(ref Temp2, S);
                    AP.HausAlarm = Temp2;
                }
                else if (S[0] == "DELAYED")
                {
                    Assign(ref Temp2, S);
                    AP.Delayed = Temp2;
                }
                else if (S[0] == "QUIET")
                {
                    Assign(ref Temp2, S);
                    AP.QuietAlarm = Temp2;
                }
                else if (S[0] == "FDC")
                {
                    Assign(ref Temp2, S);
                    AP.UsedForFireDoorClosing = Temp2;
                }
                else if (S[0] == "NUMAP")
                {
                    Assign(ref Temp, S);
                    AP.NumberOfAlarmPoints = Temp;
                }
                else if (S[0] == "TEXT")
                {
                    Assign(ref STemp, S);
                    AP.FreeText = STemp;
                }
                else if (S[0] == "SRC")
                {
                    // The SRC value is parsed by enum name, and an unknown name throws
                    // ArgumentException.
                    AP.AlarmSource = (eAlarmSource)System.Enum.Parse(typeof(eAlarmSource), S[1]);
                }
                else if (S[0] == "ADOH")
                {
                    Assign(ref Temp2, S);
                    AP.AbortDelayOnHeat = Temp2;
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// Blocks fill APList in order. The loop stops as soon as every slot is used, so on a full
        /// array the END APS line is not consumed here.
        /// </summary>
        void ReadAlarmPoints(AlarmPoint[] APList)
        {
            int i = 0;
            string[] S = NextLine();
            while (S != null && i < APList.Length && S.Length != 0 && !CheckEnd(S, "APS"))
            {
                // Only lines starting with START AP begin a point. Any other line inside the list
                // is read and skipped.
                if (S[0] == "START" && S[1] == "AP")
                    ReadAlarmPoint(APList[i++]);
                S = NextLine();
            }
        }

        /// <summary>
        /// Identical to ReadAlarmPoints except that the list closes with END PREAPS.
        /// </summary>
        void ReadPreAlarmPoints(AlarmPoint[] APList)
        {
            int i = 0;
            string[] S = NextLine();
            while (S != null && i < APList.Length && S.Length != 0 && !CheckEnd(S, "PREAPS"))
            {
                if (S[0] == "START" && S[1] == "AP")
                    ReadAlarmPoint(APList[i++]);
                S = NextLine();
            }
        }

        /// <summary>
        /// Uses the alarm point layout with an added DEPZONE line and without the FDC line.
        /// </summary>
        void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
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
            WL(Indent + "\tADOH " + AP.AbortDelayOnHeat);
            WL(Indent + "END ZAP");
        }

        /// <summary>
        /// Wraps each zone-line alarm point in ZAPS markers, one tab deeper.
        /// </summary>
        void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START ZAPS");
            foreach (ZoneLineAlarmPoint A in AP)
                WriteZoneLineAlarmPoint(A, Indent + "\t");
            WL(Indent + "END ZAPS");
        }

        /// <summary>
        /// Mirrors ReadAlarmPoint with DEPZONE in place of FDC. The same shared EBLObject scratch
        /// pattern applies to the time channels.
        /// </summary>
        void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {
            uint Temp = 0;
            string STemp = string.Empty;
            bool Temp2 = false;
            EBLObject NO = null;

            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "ZAP"))
            {
                if (S[0] == "Z")
                {
                    Assign(ref Temp, S);
                    AP.Zone = Temp;
                }
                else if (S[0] == "A")
                {
                    Assign(ref Temp, S);
                    AP.Address = Temp;
                }
                else if (S[0] == "AATC")
                {
                    AssignTimeChannel(ref NO, S);
                    AP.AlertAnnunciationTimeChannel = NO;
                }
                else if (S[0] == "DISTC")
                {
                    AssignTimeChannel(ref NO, S);
                    AP.DisableTimeChannel = NO;
                }
                else if (S[0] == "TWODEPTC")
                {
                    AssignTimeChannel(ref NO, S);
                    AP.TwoUnitDependentTimeChannel = NO;
                }
                else if (S[0] == "DEPZONE")
                {
                    Assign(ref Temp, S);
                    AP.DependentZone = Temp;
                }
                else if (S[0] == HausAlarm)
                {
                    Assign(ref Temp2, S);
                    AP.HausAlarm = Temp2;
                }
                else if (S[0] == "DELAYED")
                {
                    Assign(ref Temp2, S);
                    AP.Delayed = Temp2;
                }
                else if (S[0] == "QUIET")
                {
                    Assign(ref Temp2, S);
                    AP.QuietAlarm = Temp2;
                }
                else if (S[0] == "SRC")
                {
                    AP.AlarmSource = (eAlarmSource)System.Enum.Parse(typeof(eAlarmSource), S[1]);
                }
                else if (S[0] == "NUMAP")
                {
                    Assign(ref Temp, S);
                    AP.NumberOfAlarmPoints = Temp;
                }
                else if (S[0] == "TEXT")
                {
                    Assign(ref STemp, S);
                    AP.FreeText = STemp;
                }
                else if (S[0] == "ADOH")
                {
                    Assign(ref Temp2, S);
                    AP.AbortDelayOnHeat = Temp2;
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// Fills APList by position from START ZAP blocks and stops at END ZAPS, at end of input or
        /// once the array is full.
        /// </summary>
        void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            int i = 0;
            string[] S = NextLine();
            while (S != null && i < APList.Length && S.Length != 0 && !CheckEnd(S, "ZAPS"))
            {
                if (S[0] == "START" && S[1] == "ZAP")
                    ReadZoneLineAlarmPoint(APList[i++]);
                S = NextLine();
            }
        }

        /// <summary>
        /// Writes references by name only: the two algorithms and the alternative algorithm's time
        /// channel. LEARNING is written only when the object is AdvancedAlgorithmData.
        /// </summary>
        void WriteAlgorithmData(AlgorithmData AD, string Indent)
        {
            WL(Indent + "START ALGDAT");
            WL(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
            WL(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
            WL(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
            if (AD is AdvancedAlgorithmData) WL(Indent + "\tLEARNING " + (AD as AdvancedAlgorithmData).LearningMode);
            WL(Indent + "END ALGDAT");
        }

        /// <summary>
        /// AlgorithmType and LoopUnitType are passed to AssignAlgorithm on both algorithm keys and
        /// are otherwise not used here.
        /// </summary>
        void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "ALGDAT"))
            {
                if (S[0] == "REGALG")
                    AssignAlgorithm(ref AD.RegularAlgorithm, S, AlgorithmType, LoopUnitType);
                else if (S[0] == "ALTALG")
                    AssignAlgorithm(ref AD.AlternativeAlgorithm, S, AlgorithmType, LoopUnitType);
                else if (S[0] == "ALTALGTC")
                    AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, S);
                else if (S[0] == "LEARNING")
                    Assign(ref ((AdvancedAlgorithmData)AD).LearningMode, S);
                // A LEARNING line is cast to AdvancedAlgorithmData, so it must only appear for
                // such objects. The writer emits it only in that case, and a mismatch would throw
                // InvalidCastException.
                S = NextLine();
            }
        }

        /// <summary>
        /// Child blocks get one extra tab, placed before the indent. Since the indent is made of
        /// tabs only, the result equals appending one.
        /// </summary>
        void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
        {
            WL(Indent + "START ALGORITHMDATALIST");
            foreach (AlgorithmData A in ADList)
                WriteAlgorithmData(A, "\t" + Indent);
            WL(Indent + "END ALGORITHMDATALIST");
        }

        /// <summary>
        /// Fills AD by position from each START ALGDAT block, using one algorithm type and loop
        /// unit type for every entry.
        /// </summary>
        void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] S = NextLine();
            int i = 0;
            while (S != null && S.Length > 1 && !CheckEnd(S, "ALGORITHMDATALIST"))
            {
                if (S[0] == "START" && S[1] == "ALGDAT")
                    ReadAlgorithmData(AD[i++], AlgorithmType, LoopUnitType);
                S = NextLine();
            }
        }

        /// <summary>
        /// Reads at most two meaningful entries with a fixed loop unit type of 4. When
        /// Functionality is 2, both entries use algorithm type 2. Otherwise the first uses 0 and
        /// the second uses 1. For example, Functionality 3 reads AD[0] with type 0 and AD[1] with
        /// type 1.
        /// </summary>
        void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
        {
            string[] S = NextLine();
            int i = 0;
            while (S != null && S.Length > 1 && !CheckEnd(S, "ALGORITHMDATALIST"))
            {
                if (S[0] == "START" && S[1] == "ALGDAT")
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
                        // After the first block i stays at 1. Every later ALGDAT block is
                        // therefore read into AD[1] again.
                        i = 1;
                    }
                    else if (i == 1)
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
        /// <summary>
        /// Writes one holiday block. The date uses the invariant culture in a fixed year-month-day
        /// form, so the text does not depend on the machine's regional settings.
        /// </summary>
        void WriteNationalHoliday(NationalHoliday NH, string Indent)
        {
            WL(Indent + "START NATIONALHOLIDAY");
            WL(Indent + "\tID " + NH.Id);
            WL(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
            WL(Indent + "\tRECURRING " + NH.Recurring);
            WL(Indent + "\tCOMMENT " + NH.Comment);
            WL(Indent + "END NATIONALHOLIDAY");
        }

        /// <summary>
        /// Writes a top-level section with no indent parameter. Every holiday in the document
        /// becomes a block one tab deep.
        /// </summary>
        void WriteNationalHolidays()
        {
            WL("START NATIONALHOLIDAYS");
            foreach (NationalHoliday NH in _Doc.NationalHolidays)
                WriteNationalHoliday(NH, "\t");
            WL("END NATIONALHOLIDAYS");
        }
    }
}
