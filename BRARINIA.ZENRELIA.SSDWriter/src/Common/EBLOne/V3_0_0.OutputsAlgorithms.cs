/*
 * Fills fixed-layout SSD structures from the data model: outputs, control expressions, output
 * signal periods, detection algorithms, time channels and several kinds of loop unit. Each item is
 * written into a slot of a caller-supplied array passed by ref. The writers that number items
 * (signal periods and algorithms) store each item's slot in its SSDIndex. PutOutput and the
 * loop-unit writers later read those SSDIndex values back, so the numbering writers must run
 * first. Control expressions have their quoted names replaced by numbers, are turned into reverse
 * Polish by the Parser, and are packed as operand entries that carry the operator after them. Loop
 * units are placed at the slot equal to their Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Formula;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
    public partial class V3_0_0 : ISSDWriter
    {

        /// <summary>
        /// Numbers the signal periods by list position: the period at position n gets SSDIndex n
        /// and is written to ssdosps[n], so the array must hold at least OSPS.Count entries.
        /// PutOutput reads these SSDIndex values, so this must run before the outputs are written.
        /// </summary>
        public void PutOutputSignalPeriods(List<Data.Units.OutputSignalPeriod> OSPS,
            ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.OutputSignalPeriod[] ssdosps)
        {


            int Index = 0;

            foreach (var osp in OSPS)
            {

                osp.SSDIndex = Index;

                this.PutOutputSignalPeriod(osp, ref ssdosps[Index]);

                Index += 1;

            }

        }

        /// <summary>
        /// Copies one output's settings into ssdop. ControlExpressionIndex is stored as the
        /// output's expression number, unless the output's group Id differs from
        /// OutputGroup.NoOutputGroupId. In that case the last step clears the expression number to
        /// 0 and stores the group Id instead.
        /// </summary>
        public void PutOutput(Output O, int ControlExpressionIndex, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.ProgOutput ssdop)
        {



            // Type and signal period are stored one higher than the model values: Type 0 becomes
            // 1, and a signal period with SSDIndex 2 is stored as 3.
            ssdop.Type = O.Type + 1u;
            ssdop.ControlExpression = (uint)ControlExpressionIndex;
            ssdop.InterlockingIndex = (uint)O.InterlockingIndex;
            ssdop.OutputSignalPeriod = (uint)(O.SignalPeriod.SSDIndex + 1);
            ssdop.Supervised = O.IsSupervised();
            ssdop.SupervisedByEOL = O.IsSupervisedByEOL();
            ssdop.VoltageOutput = O is SupervisedVoltageOutput;
            ssdop.Activation = O.Activation;

            // Check if the parent loop is a SAMO
            SounderOrSiren SAMO = O.ParentLoopUnit as SounderOrSiren;

            // Only a SounderOrSiren parent changes the text; any other parent, or none, gives null
            // here and the output's own name is used.
            if (SAMO != null)
            {
                // The label is the parent's name followed by "(Id)", with names over 37 characters
                // cut to 37 first. A 50-character name with output Id 7 gives 37 characters plus
                // "(7)", exactly 40, the width passed to PutString; Ids of two or more digits make
                // the text longer than 40.
                if (SAMO.Name.Length > 37)
                {
                    PutString(UTF8, SAMO.Name.Substring(0, 37) + string.Format("({0})", O.Id), ref ssdop.Text, 40, true);
                    BRARINIA.ZENRELIA.Debug.WriteLine("Putting text " + SAMO.Name.Substring(0, 37) + string.Format("({0})", O.Id), "EBLOne SSDWriter", "PutOutput");

                }
                else
                {
                    PutString(UTF8, SAMO.Name + string.Format("({0})", O.Id), ref ssdop.Text, 40, true);
                    BRARINIA.ZENRELIA.Debug.WriteLine("Putting text " + SAMO.Name + string.Format("({0})", O.Id), "EBLOne SSDWriter", "PutOutput");

                }
            }
            else
            {
                PutString(UTF8, O.Name, ref ssdop.Text, 40, true);
                BRARINIA.ZENRELIA.Debug.WriteLine("Putting text " + O.Name, "EBLOne SSDWriter", "PutOutput");
            }

            // Runs last so that group membership overrides the expression index set above.
            if (O.Group.Id != OutputGroup.NoOutputGroupId)
            {
                ssdop.ControlExpression = 0;
                ssdop.ControlGroup = (ushort)O.Group.Id;
            }
        }

        /// <summary>
        /// Writes one control expression into ssdexp, starting at slot ix. First, names in single
        /// quotes are replaced by numbers: time channels by Id, and external faults, technical
        /// warnings and the document's zone groups by Id + 1. String.Replace changes every
        /// occurrence, and the lists are applied in that order. The result is the number of entries
        /// written plus one, so a caller that adds it to the start slot leaves one unwritten slot
        /// before the next expression.
        /// </summary>
        public uint PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, uint ix, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.ControlExpression[] ssdexp)
        {
            var ControlString = theControlExpression;

            // Replace all zone channels for SSD indexes 
            foreach (var TC in TimeChannels)
                ControlString = ControlString.Replace("'" + TC.ToString() + "'", TC.Id.ToString());

            // Replace all EF for SSD indexes
            foreach (var EF in ExternalFaults)
                ControlString = ControlString.Replace("'" + EF.ToString() + "'", (EF.Id + 1).ToString());

            // Replace all TW for SSD indexes
            foreach (var TW in TechnicalWarnings)
                ControlString = ControlString.Replace("'" + TW.ToString() + "'", (TW.Id + 1).ToString());

            // Replace all Groups for SSD indexes
            foreach (var ZG in _Document.ZoneGroups)
                ControlString = ControlString.Replace("'" + ZG.ToString() + "'", (ZG.Id + 1).ToString());

            // The parser yields tokens in reverse Polish order, with operands before the operators
            // that combine them.
            List<Identifier> ControlExpression = new Compiling.Parser().InfixToReversePolish(ControlString);

            // Offset keeps the start slot so that the count of written entries can be worked out
            // at the end.
            uint Offset = ix;

            for (int i = 0; i < ControlExpression.Count; i++)
            {
                Identifier I = ControlExpression[i];

                // An operator token reaches this branch only when it does not directly follow an
                // operand. In A B C & | the | is such a token, so it takes a slot of its own with
                // Identifier left untouched.
                if (I.IsOperator)
                {
                    // Register operator from previous token
                    if (I.IdentifierString == "&")
                        ssdexp[ix].Operator = 1;
                    else if (I.IdentifierString == "|")
                        ssdexp[ix].Operator = 2;
                    else if (I.IdentifierString == "!")
                        ssdexp[ix].Operator = 3;

                }
                else
                {
                    // Register the variable
                    ssdexp[ix].Identifier = (byte)I.SSDConstant;

                    // An operator right after an operand is folded into that operand's entry and
                    // skipped by advancing i. For A B & the entries are [A] and [B with operator
                    // 1], two slots in all.
                    if (i + 1 < ControlExpression.Count)
                    {
                        Identifier I_next = ControlExpression[i + 1];

                        // Register the nxt operator
                        if (I_next.IdentifierString == "&")
                        {
                            ssdexp[ix].Operator = 1;
                            i++;
                        }
                        else if (I_next.IdentifierString == "|")
                        {
                            ssdexp[ix].Operator = 2;
                            i++;
                        }
                        else if (I_next.IdentifierString == "!")
                        {
                            ssdexp[ix].Operator = 3;
                            i++;
                        }
                    }

                    // Parameters are parsed from text, the first three as 16-bit values and the
                    // fourth and fifth as bytes. Non-numeric text throws FormatException, and 300
                    // as the fourth parameter throws OverflowException.
                    if (I.NumberOfParameters > 0)
                    {
                        ssdexp[ix].Parameter0 = UInt16.Parse(I.Parameters[0]);
                    }
                    if (I.NumberOfParameters > 1)
                    {
                        ssdexp[ix].Parameter1 = UInt16.Parse(I.Parameters[1]);
                    }
                    if (I.NumberOfParameters > 2)
                    {
                        ssdexp[ix].Parameter2 = UInt16.Parse(I.Parameters[2]);
                    }
                    if (I.NumberOfParameters > 3)
                    {
                        ssdexp[ix].Parameter3 = byte.Parse(I.Parameters[3]);
                    }
                    if (I.NumberOfParameters > 4)
                    {
                        ssdexp[ix].Parameter4 = byte.Parse(I.Parameters[4]);
                    }

                }

                // Advance next expression
                ix += 1;

            }

            // Return number of inserted expressions
            return ix - Offset + 1;

        }
        /// <summary>
        /// Writes only outputs that are in an output group or have a control expression, packed
        /// into consecutive ssdop slots; every other output takes no slot. Index is the expression
        /// number handed to each output, while ExpressionIndex is the ssdexp slot where the next
        /// expression starts.
        /// </summary>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.ProgOutput[] ssdop, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.ControlExpression[] ssdexp)
        {

            // Starts at slot 0 and advances by PutControlExpression's result, so a two-entry
            // expression moves it from 0 to 3.
            uint ExpressionIndex = 0;
            // Expression numbering starts at 1, so the first written expression gets index 1. The
            // value counts written expressions, not positions in the expression array.
            int Index = 1;
            int Output = 0;
            foreach (var O in Outputs)
            {

                // Outputs in a group are given the current Index without consuming it, and no
                // expression is written for them.
                if (O.IsInOutputGroup)
                {
                    this.PutOutput(O, Index, ref ssdop[Output++]);
                    continue;
                }

                // Index is passed before it is incremented, so the first output with an expression
                // refers to expression 1 and the next to expression 2.
                if (O.HasControlExpression)
                {
                    this.PutOutput(O, Index++, ref ssdop[Output++]);
                    ExpressionIndex += this.PutControlExpression(O.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, ExpressionIndex, ref ssdexp);
                    continue;
                }

            }

        }

        /// <summary>
        /// Each algorithm writer stores a type code and fills only the matching variant of the
        /// _Algorithm union. The codes are 1 smoke, 2 fixed, 3 differential fixed, 4 combined and 5
        /// classic. Every value is narrowed to a byte, so 260 is stored as 4.
        /// </summary>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.Algorithm ssdalg)
        {

            ssdalg.Type = (ushort)1;
            ssdalg._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;

        }

        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.Algorithm ssdalg)
        {

            ssdalg.Type = (ushort)2;
            ssdalg._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;

        }

        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.Algorithm ssdalg)
        {

            ssdalg.Type = (ushort)3;
            ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            ssdalg._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;

        }

        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.Algorithm ssdalg)
        {

            ssdalg.Type = (ushort)4;
            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;

        }

        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.Algorithm ssdalg)
        {

            ssdalg.Type = (ushort)5;
            ssdalg._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;

        }

        /// <summary>
        /// Checks each algorithm's concrete class in a fixed order, writes it to algs[AlgIndex] and
        /// records AlgIndex in its SSDIndex. An algorithm of none of the five kinds writes no
        /// fields and keeps its SSDIndex, but it still gets an abbreviation and a slot below.
        /// </summary>
        public void PutAlgorithms(List<Data.Units.Algorithm> Algorithms, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.Algorithm[] algs,
            StringConverter theStringConverter)
        {

            int AlgIndex = 0;

            foreach (var A in Algorithms)
            {

                SmokeAlgorithm SA = A as SmokeAlgorithm;
                FixedAlgorithm FA = A as FixedAlgorithm;
                DiffFixedAlgorithm DFA = A as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm CDA = A as CombinedDecisionAlgorithm;
                ClassicAlgorithm CLA = A as ClassicAlgorithm;

                if (SA != null)
                {

                    A.SSDIndex = AlgIndex;
                    this.PutSmokeAlgorithm(SA, ref algs[AlgIndex]);

                }
                else if (FA != null)
                {

                    A.SSDIndex = AlgIndex;
                    this.PutFixedAlgorithm(FA, ref algs[AlgIndex]);

                }
                else if (DFA != null)
                {

                    A.SSDIndex = AlgIndex;
                    this.PutDiffFixedAlgorithm(DFA, ref algs[AlgIndex]);

                }
                else if (CDA != null)
                {

                    A.SSDIndex = AlgIndex;
                    this.PutCombinedDecisionAlgorithm(CDA, ref algs[AlgIndex]);

                }
                else if (CLA != null)
                {

                    A.SSDIndex = AlgIndex;
                    this.PutClassicAlgorithm(CLA, ref algs[AlgIndex]);

                }

                // Only an algorithm whose AlgorithmType is not 4 stores its abbreviation (width 6)
                // and advances AlgIndex. After a type 4 algorithm, the next one is written to the
                // same slot and gets the same SSDIndex.
                if (A.AlgorithmType != 4)
                {
                    PutString(theStringConverter, A.Abbreviation, ref algs[AlgIndex].Abbreviation, 6, true);

                    AlgIndex++;
                }
            }

        }

        /// <summary>
        /// Each interval's F and T count 5-minute steps from midnight and are split into hour and
        /// minute: F = 102 is 510 minutes, giving 8 and 30. Interval i goes to position i of day D.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.TimeChannel ssd, int D)
        {
            for (int i = 0; i < Intervals.Count; i++)
            {
                ssd.Day[D].HourOn[i] = (byte)((Intervals[i].F * 5) / 60); // Intervals[i].F * 5 -> minutes
                ssd.Day[D].MinuteOn[i] = (byte)((Intervals[i].F * 5) % 60);
                ssd.Day[D].HourOff[i] = (byte)((Intervals[i].T * 5) / 60); // Intervals[i].T * 5 -> minutes
                ssd.Day[D].MinuteOff[i] = (byte)((Intervals[i].T * 5) % 60);
            }
        }

        /// <summary>
        /// Days 0 to 6 hold Monday to Sunday, and day 7 holds the NH intervals; the name is written
        /// as UTF-8 with width 40.
        /// </summary>
        public void PutTimeChannel(InternalTimeChannel T, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.TimeChannel ssd)
        {

            ssd.ManualActivationOnly = T.ManualActivationOnly;
            PutString(UTF8, T.Name, ref ssd.Text, 40, true);

            this.PutTimeChannelDay(T.MondayIntervals, ref ssd, 0);
            this.PutTimeChannelDay(T.TuesdayIntervals, ref ssd, 1);
            this.PutTimeChannelDay(T.WednesdayIntervals, ref ssd, 2);
            this.PutTimeChannelDay(T.ThursdayIntervals, ref ssd, 3);
            this.PutTimeChannelDay(T.FridayIntervals, ref ssd, 4);
            this.PutTimeChannelDay(T.SaturdayIntervals, ref ssd, 5);
            this.PutTimeChannelDay(T.SundayIntervals, ref ssd, 6);
            this.PutTimeChannelDay(T.NHIntervals, ref ssd, 7);

        }

        /// <summary>
        /// Null entries are skipped without taking a slot, so the channels are packed: for [A,
        /// null, B], A goes to slot 0 and B to slot 1.
        /// </summary>
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.TimeChannel[] ssd)
        {

            int Index = 0;
            foreach (var v in InternalTimeChannels)
            {
                if (v == null)
                    continue;
                else
                {
                    this.PutTimeChannel(v, ref ssd[Index++]);
                }
            }

        }

        /// <summary>
        /// Each loop-unit writer stores its unit at ssdlu[Id], with Address equal to the Id and a
        /// type code, here 2. The array must therefore reach the highest Id in use.
        /// </summary>
        public void PutMCP3333(BRARINIA.ZENRELIA.Data.Units.MCP3333 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = (ushort)2;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;


        }

        /// <summary>
        /// Writes type 36 into the ZoneInterface2335 variant of the union.
        /// </summary>
        public void PutZI12821(BRARINIA.ZENRELIA.Data.Units.ZI12821 theZI1, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {

            ssdlu[theZI1.Id].Type = (ushort)36;
            ssdlu[theZI1.Id].Address = (ushort)theZI1.Id;
            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;


        }

        /// <summary>
        /// Algorithm references are the algorithms' SSDIndex values from PutAlgorithms, and the
        /// alternative-algorithm time channel is given by its Id. Each value is cut to 16 bits
        /// before being widened to uint, so -1 becomes 65535.
        /// </summary>
        public void PutOPT4301(BRARINIA.ZENRELIA.Data.Units.OPT4301 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = (ushort)9;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (uint)(ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;


        }

        /// <summary>
        /// Turns algorithm Ids 21 to 25 into positions 0 to 4 rather than using SSDIndex, so Id 23
        /// gives 2; any other Id leaves 0. Learning mode overrides both results, setting the
        /// regular algorithm to 5 and the alternative to 0.
        /// </summary>
        public void PutAMD4400(BRARINIA.ZENRELIA.Data.Units.AMD4400 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {

            int RegAlg = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 21:
                    RegAlg = 0;
                    break;
                case 22:
                    RegAlg = 1;
                    break;
                case 23:
                    RegAlg = 2;
                    break;
                case 24:
                    RegAlg = 3;
                    break;
                case 25:
                    RegAlg = 4;
                    break;
            }


            int AltAlgorithm = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 21:
                    AltAlgorithm = 0;
                    break;
                case 22:
                    AltAlgorithm = 1;
                    break;
                case 23:
                    AltAlgorithm = 2;
                    break;
                case 24:
                    AltAlgorithm = 3;
                    break;
                case 25:
                    AltAlgorithm = 4;
                    break;
            }

            if (LU.AlgorithmData.LearningMode)
            {
                RegAlg = 5;
                AltAlgorithm = 0;
            }

            // Type 38 also records the Id of the time channel that disables smoke detection.
            ssdlu[LU.Id].Type = (ushort)38;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (uint)(ushort)RegAlg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (uint)(ushort)AltAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (uint)(ushort)LU.SmokeDetectorDisableTimeChannel.Id;

        }

        /// <summary>
        /// Heat-only units are written as type 60 with SSDIndex-based algorithms. All other units
        /// are written as type 59 with algorithms mapped from their Ids.
        /// </summary>
        public void PutAMD4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {
            if (LU.OnlyHeatDetection)
            {
                PutHeat4400i(LU, ref ssdlu);
                return;
            }

            PutMulti4400i(LU, ref ssdlu);
        }

        /// <summary>
        /// Follows the same scheme as PutAMD4400 for Ids 29 to 33, so Id 31 gives 2, and also
        /// stores the unit's sequence number.
        /// </summary>
        private static void PutMulti4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {


            int RegAlg = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 29:
                    RegAlg = 0;
                    break;
                case 30:
                    RegAlg = 1;
                    break;
                case 31:
                    RegAlg = 2;
                    break;
                case 32:
                    RegAlg = 3;
                    break;
                case 33:
                    RegAlg = 4;
                    break;
            }

            int AltAlgorithm = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 29:
                    AltAlgorithm = 0;
                    break;
                case 30:
                    AltAlgorithm = 1;
                    break;
                case 31:
                    AltAlgorithm = 2;
                    break;
                case 32:
                    AltAlgorithm = 3;
                    break;
                case 33:
                    AltAlgorithm = 4;
                    break;
            }

            if (LU.AlgorithmData.LearningMode)
            {
                RegAlg = 5;
                AltAlgorithm = 0;
            }
            ssdlu[LU.Id].Type = (ushort)59;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (uint)(ushort)RegAlg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (uint)(ushort)AltAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (uint)(ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Unlike the multi-detector variant, algorithms here are referenced by their SSDIndex.
        /// </summary>
        private void PutHeat4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = (ushort)60;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm = (uint)(ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Writes type 46, storing only the alarm point and the SmokeOnlyRequireCO flag.
        /// </summary>
        public void PutCODetector(BRARINIA.ZENRELIA.Data.Units.MultiDetectorWithCO4402 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {

            ssdlu[LU.Id].Type = (ushort)46;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;

        }

        /// <summary>
        /// Maps Ids 26 to 28 to positions 0 to 2, so Id 28 gives 2, and other Ids leave 0. Learning
        /// mode again forces 5 and 0, and the unit is stored as type 39.
        /// </summary>
        public void PutOPT4401(BRARINIA.ZENRELIA.Data.Units.OPT4401 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit[] ssdlu)
        {

            int RegAlg = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 26:
                    RegAlg = 0;
                    break;
                case 27:
                    RegAlg = 1;
                    break;
                case 28:
                    RegAlg = 2;
                    break;
            }

            int AltAlgorithm = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 26:
                    AltAlgorithm = 0;
                    break;
                case 27:
                    AltAlgorithm = 1;
                    break;
                case 28:
                    AltAlgorithm = 2;
                    break;
            }

            if (LU.AlgorithmData.LearningMode)
            {
                RegAlg = 5;
                AltAlgorithm = 0;
            }

            ssdlu[LU.Id].Type = (ushort)39;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (uint)(ushort)RegAlg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (uint)(ushort)AltAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;


        }

    }
}
