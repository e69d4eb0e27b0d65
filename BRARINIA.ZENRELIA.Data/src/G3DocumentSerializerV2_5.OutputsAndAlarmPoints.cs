/*
 * Writes and reads a line-based text format for outputs, alarm points, zone-line alarm points,
 * algorithm data, national holidays and two loop unit kinds. Each object becomes a block framed by
 * "START X" and "END X", with tab-indented "KEY value" lines in between. Writers emit every line
 * through WL. Readers pull tokenized lines with NextLine and loop until CheckEnd matches the block
 * name or an empty line comes back. Most readers fill objects already placed in the array they are
 * given, in block order. National holidays are the exception: each one is created here and added
 * to the document.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Globalization;
using System.IO;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_5 : IDocumentSerializer
    {
        /// <summary>
        /// Supply consumption is not kept on the output itself. It lives in the parent unit's
        /// Consumption.VoltageOutputs table, indexed by the output's Id, so S.Id must be a valid
        /// index into that table. ID is written before the consumption lines, which is the order
        /// ReadOutput needs.
        /// </summary>
        private void WriteOutput(SupervisedVoltageOutput S, String Indent)
        {
            WL(Indent + "START SUPERVISEDVOLTAGEOUTPUT");
            WL(Indent + "\t" + "NAME " + S.Name);
            WL(Indent + "\t" + "ID " + S.Id);
            WL(Indent + "\t" + "LOGIC " + S.Activation);
            WL(Indent + "\t" + "OUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
            WL(Indent + "\t" + "TYPE " + S.Type);
            // The expression is stored in short-code form; ReadOutput turns it back with
            // FromShortCodes.
            WL(Indent + "\t" + "CONTROLEXPRESSION " + ToShortCodes(S.ControlExpression));
            WL(Indent + "\t" + "IX " + S.InterlockingIndex);
            WL(Indent + "\t" + "SUPERVISED " + S.Supervised);
            WL(Indent + "\t" + "SUPERVISIONMODE " + S.SupervisionMode);
            // Only ControlUnit and GFBP4583 parents carry a consumption table; for any other
            // parent no CONSUMPTION lines are written.
            if (S.Parent is ControlUnit)
            {
                // Values of zero or less are left out, and on reading the table entry then keeps
                // whatever it already held. Example: quiescent 0 and active 12.5 produce only
                // "CONSUMPTIONALARM 12.5".
                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
                {
                    WL(Indent + "\t" + "CONSUMPTIONNORMAL " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue);
                }
                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
                {
                    WL(Indent + "\t" + "CONSUMPTIONALARM " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue);
                }
                
            }
            else if (S.Parent is GFBP4583)
            {
                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
                {
                    WL(Indent + "\t" + "CONSUMPTIONNORMAL " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue);
                }
                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
                {
                    WL(Indent + "\t" + "CONSUMPTIONALARM " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue);
                }
            }

            // These two are written after the optional consumption lines; the reader accepts keys
            // in any order.
            WL(Indent + "\t" + "MAXCURRENT " + S.MaxCurrent);
            WL(Indent + "\t" + "MINVOLTAGE " + S.MinVoltage);
            WL(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
        }

        /// <summary>
        /// Each output is dispatched by its runtime type, and outputs of any other type produce no
        /// block. ReadOutputs fills its array by block position, so the array used when reading
        /// must hold the same sequence of output types as the one written.
        /// </summary>
        private void WriteOutputs(Output[] Outputs, String Indent)
        {
            WL(Indent + "START OUTPUTS");
            foreach (Output Op in Outputs)
            {
                // The as-casts give null for a non-matching type, so at most one of RO and SO is
                // set.
                RelayOutput RO = Op as RelayOutput;
                SupervisedVoltageOutput SO = Op as SupervisedVoltageOutput;

                if (RO != null)
                {
                    WriteOutput(RO, Indent + "\t");
                }
                else if (SO != null)
                {
                    WriteOutput(SO, Indent + "\t");
                }
            }
            WL(Indent + "END OUTPUTS");
        }

        /// <summary>
        /// These overloads read from the shared reader SR, so they only work while SR is positioned
        /// inside the matching block.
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
        /// The caller has already consumed the "START RELAYOUTPUT" line. Lines are read up to "END
        /// RELAYOUTPUT" or an empty line, and unknown keys are skipped.
        /// </summary>
        private void ReadOutput(StreamReader R, RelayOutput RO)
        {
            UInt32 ID = 0;
            Int32 IX = 0;

            String Name = String.Empty;

            String[] Line = NextLine(R);

            // An output whose block has no IX line keeps 1023 as its interlocking index.
            RO.InterlockingIndex = 1023;

            while (Line.Length != 0 && !CheckEnd(Line, "RELAYOUTPUT"))
            {
                if (Line[0] == "ID")
                {
                    // ID and Name are parsed into locals and then copied. Activation, Type and
                    // ControlExpression are passed by ref directly, which C# allows only for
                    // fields or ref-returning members.
                    Assign(ref ID, Line);
                    RO.Id = ID;
                }
                else if (Line[0] == "NAME")
                {
                    Assign(ref Name, Line);
                    RO.Name = Name;
                }
                else if (Line[0] == "LOGIC")
                {
                    Assign(ref RO.Activation, Line);
                }
                else if (Line[0] == "OUTPUTSIGNALPERIOD")
                {
                    // The period is looked up by the name WriteOutput took from SignalPeriod.Name,
                    // so that period has to be in _Doc already when this line is read.
                    RO.SignalPeriod = _Doc.FindOutputSignalPeriod(Line[1]);
                }
                else if (Line[0] == "TYPE")
                {
                    Assign(ref RO.Type, Line);
                }
                else if (Line[0] == "CONTROLEXPRESSION")
                {
                    // The raw short-code text is parsed first and then expanded in place.
                    Assign(ref RO.ControlExpression, Line);
                    RO.ControlExpression = FromShortCodes(RO.ControlExpression);
                }
                else if (Line[0] == "IX")
                {
                    Assign(ref IX, Line);
                    RO.InterlockingIndex = IX;
                }

                Line = NextLine(R);
            }
        }

        /// <summary>
        /// Works like the relay reader, plus supervision, consumption and electrical limits; it
        /// stops at "END SUPERVISEDVOLTAGEOUTPUT".
        /// </summary>
        private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
        {
            UInt32 ID = 0;
            Int32 IX = 0;
            // C is shared by both consumption keys; each key assigns it right before storing it.
            float C = 0;

            String Name = String.Empty;

            String[] Line = NextLine(R);

            SO.InterlockingIndex = 1023;

            while (Line.Length != 0 && !CheckEnd(Line, "SUPERVISEDVOLTAGEOUTPUT"))
            {
                if (Line[0] == "ID")
                {
                    Assign(ref ID, Line);
                    SO.Id = ID;
                }
                else if (Line[0] == "NAME")
                {
                    Assign(ref Name, Line);
                    SO.Name = Name;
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
                    // Enum.Parse takes the enum member name that WriteOutput produced through the
                    // enum's string form. An unknown name throws ArgumentException.
                    SO.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), Line[1]);
                }
                else if (Line[0] == "OUTPUTSIGNALPERIOD")
                {
                    SO.SignalPeriod = _Doc.FindOutputSignalPeriod(Line[1]);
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
                    Assign(ref IX, Line);
                    SO.InterlockingIndex = IX;
                }
                else if (Line[0] == "CONSUMPTIONNORMAL")
                {
                    // The table index comes from SO.Id, so the ID line must come before this key
                    // to reach the right entry. WriteOutput writes it that way. For other parent
                    // types the line is skipped without being parsed.
                    if (SO.Parent is ControlUnit)
                    {
                        Assign(ref C, Line);
                        (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = C;
                    }
                    else if (SO.Parent is GFBP4583)
                    {
                        Assign(ref C, Line);
                        (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = C;
                    }
                }
                else if (Line[0] == "CONSUMPTIONALARM")
                {
                    if (SO.Parent is ControlUnit)
                    {
                        Assign(ref C, Line);
                        (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = C;
                    }
                    else if (SO.Parent is GFBP4583)
                    {
                        Assign(ref C, Line);
                        (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = C;
                    }
                }
                else if (Line[0] == "MAXCURRENT")
                {
                    // The ID local is reused as scratch space for MAXCURRENT and MINVOLTAGE. SO.Id
                    // is not affected, because its value was copied when the ID line was read.
                    Assign(ref ID, Line);
                    SO.MaxCurrent = ID;
                }
                else if (Line[0] == "MINVOLTAGE")
                {
                    Assign(ref ID, Line);
                    SO.MinVoltage = ID;
                }

                Line = NextLine(R);
            }
        }

        /// <summary>
        /// Each "START X" line selects the reader by its second token. Index advances once per
        /// recognised block, so the i-th block is read into Outputs[i], cast to the type the block
        /// names.
        /// </summary>
        private void ReadOutputs(StreamReader R, Output[] Outputs)
        {
            String[] Line = NextLine(R);

            Int32 Index = 0;

            // Length > 1 guards the Line[1] access below, so a single-token line also ends the
            // loop.
            while (Line.Length > 1 && !CheckEnd(Line, "OUTPUTS"))
            {
                if (Line[1] == "RELAYOUTPUT")
                {
                    ReadOutput(R, (Outputs[Index++] as RelayOutput));
                }
                else if (Line[1] == "SUPERVISEDVOLTAGEOUTPUT")
                {
                    ReadOutput(R, (Outputs[Index++] as SupervisedVoltageOutput));
                }

                Line = NextLine(R);
            }
        }

        /// <summary>
        /// The three time channels go through WriteEBLObject with their key as prefix;
        /// ReadAlarmPoint reads them back with AssignTimeChannel.
        /// </summary>
        private void WriteAlarmPoint(AlarmPoint AP, String Indent)
        {
            WL(Indent + "START ALARMPOINT");
            WL(Indent + "\t" + "ZONE " + AP.Zone);
            WL(Indent + "\t" + "ADDRESS " + AP.Address);
            WriteEBLObject(Indent + "\t" + "ALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\t" + "DISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\t" + "TWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
            WL(Indent + "\t" + "DEPENDENT " + AP.Dependent);
            WL(Indent + "\t" + "DELAYED " + AP.Delayed);
            WL(Indent + "\t" + "QUIET " + AP.QuietAlarm);
            WL(Indent + "\t" + "SOURCE " + AP.AlarmSource);
            WL(Indent + "\t" + "NUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints);
            WL(Indent + "\t" + "TEXT " + AP.FreeText);
            WL(Indent + "\t" + "FDC " + AP.UsedForFireDoorClosing);
            WL(Indent + "END ALARMPOINT");
        }

        /// <summary>
        /// Same body as WritePreAlarmPoints. Only the wrapper name differs, and that name is what
        /// the matching reader's CheckEnd looks for.
        /// </summary>
        private void WriteAlarmPoints(AlarmPoint[] AP, String Indent)
        {
            WL(Indent + "START ALARMPOINTS");
            foreach (AlarmPoint A in AP)
            {
                WriteAlarmPoint(A, Indent + "\t");
            }
            WL(Indent + "END ALARMPOINTS");
        }

        private void WritePreAlarmPoints(AlarmPoint[] AP, String Indent)
        {
            WL(Indent + "START PREALARMPOINTS");
            foreach (AlarmPoint A in AP)
            {
                WriteAlarmPoint(A, Indent + "\t");
            }
            WL(Indent + "END PREALARMPOINTS");
        }

        /// <summary>
        /// Each key is parsed into a shared local of its kind (Number, Choice, Name, Object) and
        /// then copied to AP. It reads through the parameterless NextLine, and a null line also
        /// ends the loop.
        /// </summary>
        private void ReadAlarmPoint(AlarmPoint AP)
        {
            UInt32 Number = 0;
            String Name = String.Empty;
            Boolean Choice = false;
            EBLObject Object = null;

            String[] Line = NextLine();

            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "ALARMPOINT"))
            {
                if (Line[0] == "ZONE")
                {
                    Assign(ref Number, Line);
                    AP.Zone = Number;
                }
                else if (Line[0] == "ADDRESS")
                {
                    Assign(ref Number, Line);
                    AP.Address = Number;
                }
                else if (Line[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref Object, Line);
                    AP.AlertAnnunciationTimeChannel = Object;
                }
                else if (Line[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref Object, Line);
                    AP.DisableTimeChannel = Object;
                }
                else if (Line[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref Object, Line);
                    AP.TwoUnitDependentTimeChannel = Object;
                }
                else if (Line[0] == "DEPENDENT")
                {
                    Assign(ref Choice, Line);
                    AP.Dependent = Choice;
                }
                else if (Line[0] == "DELAYED")
                {
                    Assign(ref Choice, Line);
                    AP.Delayed = Choice;
                }
                else if (Line[0] == "QUIET")
                {
                    Assign(ref Choice, Line);
                    AP.QuietAlarm = Choice;
                }
                else if (Line[0] == "FDC")
                {
                    Assign(ref Choice, Line);
                    AP.UsedForFireDoorClosing = Choice;
                }
                else if (Line[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref Number, Line);
                    AP.NumberOfAlarmPoints = Number;
                }
                else if (Line[0] == "TEXT")
                {
                    Assign(ref Name, Line);
                    AP.FreeText = Name;
                }
                else if (Line[0] == "SOURCE")
                {
                    // The SOURCE value must be an eAlarmSource member name, as written from
                    // AP.AlarmSource.
                    AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), Line[1]);
                }
                Line = NextLine();
            }
        }

        /// <summary>
        /// APList must be allocated already; blocks fill it by position. After each block the next
        /// line is read before the Counter test. Example: with two slots and two blocks, that read
        /// picks up "END ALARMPOINTS" and then the loop exits. With two slots and three blocks, the
        /// third block's lines stay unread.
        /// </summary>
        private void ReadAlarmPoints(AlarmPoint[] APList)
        {
            Int32 Counter = 0;

            String[] Line = NextLine();

            while (Counter < APList.Length && Line != null && Line.Length != 0 && !CheckEnd(Line, "ALARMPOINTS"))
            {
                // Lines that are not "START ALARMPOINT" are skipped, and the next line is read.
                if (Line[0] == "START" && Line[1] == "ALARMPOINT")
                {
                    ReadAlarmPoint(APList[Counter++]);
                }
                Line = NextLine();
            }
        }


        /// <summary>
        /// Same positional rule as ReadAlarmPoints. The inner blocks are still tagged ALARMPOINT;
        /// only the closing list marker differs.
        /// </summary>
        private void ReadPreAlarmPoints(AlarmPoint[] APList)
        {
            Int32 Counter = 0;

            String[] Line = NextLine();

            while (Counter < APList.Length && Line != null && Line.Length != 0 && !CheckEnd(Line, "PREALARMPOINTS"))
            {
                if (Line[0] == "START" && Line[1] == "ALARMPOINT")
                {
                    ReadAlarmPoint(APList[Counter++]);
                }
                Line = NextLine();
            }
        }

        /// <summary>
        /// Differs from WriteAlarmPoint by the extra DEPENDENTZONE line and by having no FDC line.
        /// </summary>
        private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, String Indent)
        {
            WL(Indent + "START ZONELINEALARMPOINT");
            WL(Indent + "\t" + "ZONE " + AP.Zone);
            WL(Indent + "\t" + "ADDRESS " + AP.Address);
            WriteEBLObject(Indent + "\t" + "ALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\t" + "DISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\t" + "TWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
            WL(Indent + "\t" + "DEPENDENT " + AP.Dependent);
            WL(Indent + "\t" + "DEPENDENTZONE " + AP.DependentZone);
            WL(Indent + "\t" + "DELAYED " + AP.Delayed);
            WL(Indent + "\t" + "QUIET " + AP.QuietAlarm);
            WL(Indent + "\t" + "SOURCE " + AP.AlarmSource);
            WL(Indent + "\t" + "NUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints);
            WL(Indent + "\t" + "TEXT " + AP.FreeText);
            WL(Indent + "END ZONELINEALARMPOINT");
        }

        private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, String Indent)
        {
            WL(Indent + "START ZONELINEALARMPOINTS");
            foreach (ZoneLineAlarmPoint A in AP)
            {
                WriteZoneLineAlarmPoint(A, Indent + "\t");
            }
            WL(Indent + "END ZONELINEALARMPOINTS");
        }

        /// <summary>
        /// Reads up to "END ZONELINEALARMPOINT". It shares the Number local between ZONE, ADDRESS,
        /// DEPENDENTZONE and NUMBEROFALARMPOINTS, and each key assigns it before copying.
        /// </summary>
        private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {
            UInt32 Number = 0;
            String Name = String.Empty;
            Boolean Choice = false;
            EBLObject Object = null;

            string[] Line = NextLine();

            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "ZONELINEALARMPOINT"))
            {
                if (Line[0] == "ZONE")
                {
                    Assign(ref Number, Line);
                    AP.Zone = Number;
                }
                else if (Line[0] == "ADDRESS")
                {
                    Assign(ref Number, Line);
                    AP.Address = Number;
                }
                else if (Line[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref Object, Line);
                    AP.AlertAnnunciationTimeChannel = Object;
                }
                else if (Line[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref Object, Line);
                    AP.DisableTimeChannel = Object;
                }
                else if (Line[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref Object, Line);
                    AP.TwoUnitDependentTimeChannel = Object;
                }
                else if (Line[0] == "DEPENDENT")
                {
                    Assign(ref Choice, Line);
                    AP.Dependent = Choice;
                }
                else if (Line[0] == "DEPENDENTZONE")
                {
                    // DEPENDENTZONE is the only key here with no counterpart in ReadAlarmPoint.
                    Assign(ref Number, Line);
                    AP.DependentZone = Number;
                }
                else if (Line[0] == "DELAYED")
                {
                    Assign(ref Choice, Line);
                    AP.Delayed = Choice;
                }
                else if (Line[0] == "QUIET")
                {
                    Assign(ref Choice, Line);
                    AP.QuietAlarm = Choice;
                }
                else if (Line[0] == "SOURCE")
                {
                    AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), Line[1]);
                }
                else if (Line[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref Number, Line);
                    AP.NumberOfAlarmPoints = Number;
                }
                else if (Line[0] == "TEXT")
                {
                    Assign(ref Name, Line);
                    AP.FreeText = Name;
                }

                Line = NextLine();
            }
        }

        /// <summary>
        /// APList is filled by position and reading stops once it is full, the same way as in
        /// ReadAlarmPoints.
        /// </summary>
        private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            Int32 Counter = 0;

            string[] Line = NextLine();

            while (Counter < APList.Length && Line != null && Line.Length != 0 && !CheckEnd(Line, "ZONELINEALARMPOINTS"))
            {
                if (Line[0] == "START" && Line[1] == "ZONELINEALARMPOINT")
                {
                    ReadZoneLineAlarmPoint(APList[Counter++]);
                }
                Line = NextLine();
            }
        }




        /// <summary>
        /// The algorithms and the time channel are written by Name, and ReadAlgorithmData resolves
        /// those names back. LEARNING is written only when AD is an AdvancedAlgorithmData.
        /// </summary>
        private void WriteAlgorithmData(AlgorithmData AD, String Indent)
        {
            WL(Indent + "START ALGDAT");
            WL(Indent + "\t" + "REGALG " + AD.RegularAlgorithm.Name);
            WL(Indent + "\t" + "ALTALG " + AD.AlternativeAlgorithm.Name);
            WL(Indent + "\t" + "ALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
            if (AD is AdvancedAlgorithmData)
            {
                WL(Indent + "\t" + "LEARNING " + (AD as AdvancedAlgorithmData).LearningMode);
            }
            WL(Indent + "END ALGDAT");
        }

        /// <summary>
        /// AlgorithmType and LoopUnitType are passed unchanged to AssignAlgorithm for both
        /// algorithm keys.
        /// </summary>
        private void ReadAlgorithmData(AlgorithmData AD, UInt32 AlgorithmType, UInt32 LoopUnitType)
        {
            String[] Line = NextLine();

            while (Line != null && Line.Length != 0 && !CheckEnd(Line, "ALGDAT"))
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
                    // The direct cast needs AD to be an AdvancedAlgorithmData. A LEARNING line on
                    // any other AlgorithmData throws InvalidCastException, and WriteAlgorithmData
                    // only writes that line for the advanced type.
                    Assign(ref ((AdvancedAlgorithmData)AD).LearningMode, Line);
                }

                Line = NextLine();
            }
        }

        /// <summary>
        /// Each entry gets one extra tab. Prefixing or appending it gives the same string, since
        /// Indent is made only of tabs.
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

        /// <summary>
        /// The i-th ALGDAT block is read into AD[i], with the same algorithm and loop unit types
        /// for every entry.
        /// </summary>
        private void ReadAlgorithmDataList(AlgorithmData[] AD, UInt32 AlgorithmType, UInt32 LoopUnitType)
        {
            String[] Line = NextLine();

            Int32 Position = 0;

            while (Line != null && Line.Length > 1 && !CheckEnd(Line, "ALGORITHMDATALIST"))
            {
                if (Line[0] == "START" && Line[1] == "ALGDAT")
                {
                    ReadAlgorithmData(AD[Position++], AlgorithmType, LoopUnitType);
                }
                Line = NextLine();
            }
        }

        private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, UInt32 Functionality)
        {
            // For multisensor we have two list with two different algorithms. The first one is the DT and following is the CT.
            // As the algorithm is written in one list we check the functionality and if the first sensor has DT or CT.
            // For Device which have only DT like RSXXX against the KLXXX function we do not need to check.

            String[] Line = NextLine();

            // Position records which of the two entries is being filled. It stays at 1 after the
            // first block, so any block after the second is read into AD[1] again.
            Int32 Position = 0;

            while (Line != null && Line.Length > 1 && !CheckEnd(Line, "ALGORITHMDATALIST"))
            {
                if (Line[0] == "START" && Line[1] == "ALGDAT")
                {
                    // First block: NormalFire reads it as MultiCriteria, and any other
                    // functionality reads it as Optical. Both use the RSXXXBalanced loop unit
                    // type.
                    if (Position == 0)
                    {
                        if (Functionality == (uint)eMultiSensorFunctionality.NormalFire)
                        {
                            ReadAlgorithmData(AD[0], (uint)eSmokeAlgorithmType.MultiCriteria, (uint)eMultiSensorType.RSXXXBalanced);
                        }
                        else
                        {
                            ReadAlgorithmData(AD[0], (uint)eSmokeAlgorithmType.Optical, (uint)eMultiSensorType.RSXXXBalanced);
                        }
                        Position = 1;
                    }
                    else if (Position == 1)
                    {
                        // Second block: NormalFire again gives MultiCriteria, and any other
                        // functionality gives CTN.
                        if (Functionality == (uint)eMultiSensorFunctionality.NormalFire)
                        {
                            ReadAlgorithmData(AD[1], (uint)eSmokeAlgorithmType.MultiCriteria, (uint)eMultiSensorType.RSXXXBalanced);
                        }
                        else
                        {
                            ReadAlgorithmData(AD[1], (uint)eSmokeAlgorithmType.CTN, (uint)eMultiSensorType.RSXXXBalanced);
                        }
                    }
                }
                Line = NextLine();
            }
        }

        /// <summary>
        /// The date is written as invariant-culture yyyy-MM-dd, the exact format
        /// ReadNationalHoliday parses. No NAME line is written, although the reader accepts one.
        /// </summary>
        private void WriteNationalHoliday(NationalHoliday NH, String Indent)
        {
            WL(Indent + "START NATIONALHOLIDAY");
            WL(Indent + "\t" + "ID " + NH.Id);
            WL(Indent + "\t" + "DATE " + NH.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            WL(Indent + "\t" + "RECURRING " + NH.Recurring);
            WL(Indent + "\t" + "COMMENT " + NH.Comment);
            WL(Indent + "END NATIONALHOLIDAY");
        }

        /// <summary>
        /// Holidays come from _Doc.NationalHolidays and are written at top level, each block
        /// indented by one tab.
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
        /// The holiday is filled in place; lines are read up to "END NATIONALHOLIDAY" or an empty
        /// line.
        /// </summary>
        private void ReadNationalHoliday(ref NationalHoliday NH)
        {
            UInt32 Number = 0;
            String Name = String.Empty;
            Boolean Choice = false;

            String[] Line = NextLine();

            while (Line.Length != 0 && !CheckEnd(Line, "NATIONALHOLIDAY"))
            {
                if (Line[0] == "ID")
                {
                    Assign(ref Number, Line);
                    NH.Id = Number;
                }
                else if (Line[0] == "NAME")
                {
                    Assign(ref Name, Line);
                    NH.Name = Name;
                }
                else if (Line[0] == "DATE")
                {
                    // A bare DATE key with no value leaves the date unchanged.
                    if (Line.Length > 1)
                    {
                        try
                        {
                            NH.Date = (DateTime.ParseExact(Line[1], "yyyy-MM-dd", CultureInfo.InvariantCulture));

                        }
                        catch (FormatException Fe)
                        {
                            // An unparsable date falls back to the current time, and the error
                            // text is put in Comment. The writer emits COMMENT after DATE, so a
                            // COMMENT line that follows replaces that message.
                            NH.Date = DateTime.Now;
                            NH.Comment = Fe.Message + ". Date has been set to current date";
                        }
                    }
                }
                else if (Line[0] == "RECURRING")
                {
                    Assign(ref Choice, Line);
                    NH.Recurring = Choice;
                }
                else if (Line[0] == "COMMENT")
                {
                    Assign(ref Name, Line);
                    NH.Comment = Name;
                }

                Line = NextLine();
            }
        }

        /// <summary>
        /// Each "START NATIONALHOLIDAY" creates a new holiday bound to _System. The holiday is read
        /// completely and only then handed to the document through AddSerializing.
        /// </summary>
        private void ReadNationalHolidays()
        {
            String[] Line = NextLine();

            while (Line.Length > 1 && !CheckEnd(Line, "NATIONALHOLIDAYS"))
            {
                if (Line[0] == "START" && Line[1] == "NATIONALHOLIDAY")
                {
                    NationalHoliday NH = new NationalHoliday(_System);

                    ReadNationalHoliday(ref NH);

                    _Doc.AddSerializing(this, NH);
                }

                Line = NextLine();
            }
        }

        /// <summary>
        /// The detection type and the alternative type are written through their DetectionType
        /// member. The unit's alarm points are nested inside the block, one tab deeper, as an
        /// ALARMPOINTS list.
        /// </summary>
        private void WriteLoopUnit(AspectLazeer LU, String Indent)
        {
            WL(Indent + "START ASPECTLAZEER");
            WL(Indent + "\t" + "ID " + LU.Id);
            WL(Indent + "\t" + "NAME " + LU.Name);
            WL(Indent + "\t" + "DETECTIONTYPE " + LU.SpecificInformation.DetectionType.DetectionType);
            WL(Indent + "\t" + "DISABLETIME " + LU.SpecificInformation.DisableTime);
            WL(Indent + "\t" + "ALTERNATIVETYPE " + LU.SpecificInformation.AlternativeType.DetectionType);
            WriteEBLObject(Indent + "\t" + "ALTERNATIVETYPETIMECHANNEL ", LU.SpecificInformation.AlternativeTypeTimeChannel);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END ASPECTLAZEER");
        }

        /// <summary>
        /// Only ID, NAME and DISABLETIME are written here, followed by the nested ALARMPOINTS list.
        /// </summary>
        private void WriteLoopUnit(AspectNitroGrizzle LU, String Indent)
        {
            WL(Indent + "START ASPECTNITROGRIZZLE");
            WL(Indent + "\t" + "ID " + LU.Id);
            WL(Indent + "\t" + "NAME " + LU.Name);
            WL(Indent + "\t" + "DISABLETIME " + LU.DisableTime);
            WriteAlarmPoints(LU.GetAlarmPoints(), "\t" + Indent);
            WL(Indent + "END ASPECTNITROGRIZZLE");
        }
    }
}
