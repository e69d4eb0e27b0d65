/*
 * Converts the configuration's outputs, detection algorithms, internal time channels and several
 * loop-unit kinds into fixed-layout SSD V11 records held in arrays the caller supplies. Each
 * output is written together with its control expression. The expression's quoted names are first
 * replaced by numeric ids, then the parser puts it in reverse Polish order, and it is packed into
 * a shared ControlExpression array. PutAlgorithms assigns each algorithm an SSDIndex, and some
 * loop-unit writers later copy that index into their records, so algorithms must be written first.
 * Loop units are stored at the slot given by their Id, while outputs, algorithms and time channels
 * are packed in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.SSD.V11;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.Data;
using Constants = BRARINIA.ZENRELIA.Constants;
using SSDV11 = BRARINIA.ZENRELIA.SSD.V11;
using ClassicAlgorithm = BRARINIA.ZENRELIA.Data.Units.ClassicAlgorithm;
using CombinedDecisionAlgorithm = BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm;
using DiffFixedAlgorithm = BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm;
using FixedAlgorithm = BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm;
using SmokeAlgorithm = BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V11 : ISSDWriter
    {
        #region Put Expressions, Outputs, External Faults, Technical Warnings, Time Channels, Algorithms, ... 

        /// <summary>
        /// Writes one control expression into ssdexp starting at ix and returns how many slots the
        /// caller should advance, which is one more than the entries written. Each entry holds an
        /// operand or an operator, and an operand directly followed by an operator takes that
        /// operator into its own entry. Example: "a &amp; b" becomes a b &amp;, giving entry ix for
        /// a and entry ix+1 for b with Operator 1, and a return of 3, so the slot at ix+2 is left
        /// untouched.
        /// </summary>
        public uint PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, uint ix, ref ControlExpression[] ssdexp)
        {
            // Quoted names are replaced by numbers before parsing. StringBuilder.Replace swaps
            // every occurrence, and the lists are processed in this order: time channels, external
            // faults, technical warnings, then zone groups.
            StringBuilder sb = new StringBuilder(theControlExpression);
            foreach (EBLObject T in TimeChannels)
            {
                // Time channels are replaced by their Id as it is, while the three kinds below get
                // Id + 1. For example, a time channel with Id 3 becomes "3", but an external fault
                // with Id 3 becomes "4".
                sb.Replace("'" + T.ToString() + "'", T.Id.ToString());
            }
            foreach (EBLObject E in ExternalFaults)
            {
                sb.Replace("'" + E.ToString() + "'", (E.Id + 1).ToString());
            }
            foreach (EBLObject T in TechnicalWarnings)
            {
                sb.Replace("'" + T.ToString() + "'", (T.Id + 1).ToString());
            }
            // Zone groups come from the document itself rather than from a parameter.
            foreach (EBLObject Z in _Document.ZoneGroups)
            {
                sb.Replace("'" + Z.ToString() + "'", (Z.Id + 1).ToString());
            }
            // In reverse Polish order the operands come before the operator that combines them,
            // which the look-ahead below relies on.
            List<Identifier> lexen = new Parser().InfixToReversePolish(sb.ToString());
            // iStart keeps the first slot so the count of written entries can be worked out at the
            // end.
            uint iStart = ix;
            for (int i = 0; i < lexen.Count; i++)
            {
                Identifier lex = lexen[i];
                // An operator only reaches this branch when the previous operand did not take it,
                // for example the final | in a b c & |, where c has already taken &. Only the
                // Operator field is set here.
                if (lex.IsOperator)
                {
                    if (lex.IdentifierString == "&")
                    {
                        ssdexp[ix].Operator = 1;
                    }
                    else if (lex.IdentifierString == "|")
                    {
                        ssdexp[ix].Operator = 2;
                    }
                    else if (lex.IdentifierString == "!")
                    {
                        ssdexp[ix].Operator = 3;
                    }
                }
                else
                {
                    // SSDConstant is narrowed to a byte, so it must lie in 0–255 to be stored
                    // unchanged.
                    ssdexp[ix].Identifier = (byte)lex.SSDConstant;
                    // Looks one lexeme ahead. If that lexeme is one of the three operators, it is
                    // stored in this same entry and i skips past it, so one entry encodes an
                    // operand plus the operator applied after it.
                    if (i + 1 < lexen.Count)
                    {
                        Identifier nextLex = lexen[i + 1];
                        if (nextLex.IdentifierString == "&")
                        {
                            ssdexp[ix].Operator = 1;
                            i++;
                        }
                        else if (nextLex.IdentifierString == "|")
                        {
                            ssdexp[ix].Operator = 2;
                            i++;
                        }
                        else if (nextLex.IdentifierString == "!")
                        {
                            ssdexp[ix].Operator = 3;
                            i++;
                        }
                    }
                    // Up to five parameters are copied, the first three as ushort and the last two
                    // as byte, and any further ones are ignored. Parse throws FormatException on
                    // non-numeric text and OverflowException when a value is out of range, e.g.
                    // "300" for Parameter3.
                    if (lex.NumberOfParameters > 0)
                    {
                        ssdexp[ix].Parameter0 = UInt16.Parse(lex.Parameters[0]);
                    }
                    if (lex.NumberOfParameters > 1)
                    {
                        ssdexp[ix].Parameter1 = UInt16.Parse(lex.Parameters[1]);
                    }
                    if (lex.NumberOfParameters > 2)
                    {
                        ssdexp[ix].Parameter2 = UInt16.Parse(lex.Parameters[2]);
                    }
                    if (lex.NumberOfParameters > 3)
                    {
                        ssdexp[ix].Parameter3 = byte.Parse(lex.Parameters[3]);
                    }
                    if (lex.NumberOfParameters > 4)
                    {
                        ssdexp[ix].Parameter4 = byte.Parse(lex.Parameters[4]);
                    }
                }
                // Each lexeme that starts an iteration takes exactly one slot, whether operand or
                // operator, while operators taken by an operand take none.
                ix++;
            }
            // The extra 1 means expressions written one after another by PutOutputs are separated
            // by one slot that this method does not write.
            return ix - iStart + 1;
        }

        /// <summary>
        /// Writes each used output to ssdop and appends its control expression to ssdexp. Unused
        /// outputs are skipped without leaving gaps, so ssdop positions count only used outputs.
        /// </summary>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, ref ProgOutput[] ssdop, ref ControlExpression[] ssdexp)
        {
            // Running start slot in ssdexp, advanced by whatever PutControlExpression returns.
            // Example: if the first expression writes 2 entries it returns 3, so the second
            // expression starts at slot 3.
            uint iControlExpression = 0;
            // index is 1-based and passed to PutOutput, while controlExpressionIndex is the
            // 0-based slot in ssdop. Both advance together, so at each call index equals
            // controlExpressionIndex + 1.
            int index = 1;
            int controlExpressionIndex = 0;
            foreach (Output Output in Outputs)
            {
                if (Output.IsUsed)
                {
                    PutOutput(Output, index++, ref ssdop[controlExpressionIndex++]);
                    iControlExpression +=
                    PutControlExpression(Output.ControlExpression, TimeChannels, ExternalFaults,
                                            TechnicalWarnings, iControlExpression, ref ssdexp);
                }
            }
        }

        /// <summary>
        /// The five writers below each set their own Type code, 1 to 5, and fill only their own
        /// kind's fields in _Algorithm. Source values are cast to byte, so they must lie in 0–255
        /// to be stored as given.
        /// </summary>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, ref SSDV11.Algorithm ssdalg)
        {
            ssdalg.Type = 1;
            ssdalg._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            // MuchSmokeAlarmOffset is filled from LevelHeavySmoke, not from an Offset property.
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
        }
        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref SSDV11.Algorithm ssdalg)
        {
            ssdalg.Type = 2;
            ssdalg._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
        }
        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref SSDV11.Algorithm ssdalg)
        {
            ssdalg.Type = 3;
            ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            // RiseTime is filled from DeltaValueForStepDown, so go by this line rather than by the
            // field names.
            ssdalg._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
        }
        /// <summary>
        /// The combined record takes both the smoke offsets and the heat levels from one source
        /// object.
        /// </summary>
        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref SSDV11.Algorithm ssdalg)
        {
            ssdalg.Type = 4;
            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
        }
        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref SSDV11.Algorithm ssdalg)
        {
            ssdalg.Type = 5;
            ssdalg._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
        }
        /// <summary>
        /// Writes algorithms into algs in list order and records each one's slot in SSDIndex.
        /// Loop-unit writers such as PutOPT4301 and PutHeat4400i read that index later. The slot
        /// counter i advances only for algorithms whose AlgorithmType is not 4.
        /// </summary>
        public void PutAlgorithms(List<BRARINIA.ZENRELIA.Data.Units.Algorithm> Algorithms, ref SSDV11.Algorithm[] algs, StringConverter theStringConverter)
        {
            int i = 0;
            foreach (BRARINIA.ZENRELIA.Data.Units.Algorithm theAlg in Algorithms)
            {
                // Each as cast yields null when the type does not match, and the else-if chain
                // below runs at most one writer.
                SmokeAlgorithm smokeAlg = theAlg as SmokeAlgorithm;
                FixedAlgorithm fixedAlg = theAlg as FixedAlgorithm;
                DiffFixedAlgorithm diffFixedAlg = theAlg as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm combinedAlg = theAlg as CombinedDecisionAlgorithm;
                ClassicAlgorithm classicAlg = theAlg as ClassicAlgorithm;

                if (smokeAlg != null)
                {
                    theAlg.SSDIndex = i;
                    PutSmokeAlgorithm(smokeAlg, ref algs[i]);
                }
                else if (fixedAlg != null)
                {
                    theAlg.SSDIndex = i;
                    PutFixedAlgorithm(fixedAlg, ref algs[i]);
                }
                else if (diffFixedAlg != null)
                {
                    theAlg.SSDIndex = i;
                    PutDiffFixedAlgorithm(diffFixedAlg, ref algs[i]);
                }
                else if (combinedAlg != null)
                {
                    theAlg.SSDIndex = i;
                    PutCombinedDecisionAlgorithm(combinedAlg, ref algs[i]);
                }
                else if (classicAlg != null)
                {
                    theAlg.SSDIndex = i;
                    PutClassicAlgorithm(classicAlg, ref algs[i]);
                }
                // An algorithm whose AlgorithmType is 4 gets no abbreviation and leaves i
                // unchanged, so the next algorithm is written to the same slot and is given the
                // same SSDIndex. An algorithm matching none of the five classes still gets an
                // abbreviation and advances i, but its SSDIndex and type fields are not set here.
                if (theAlg.AlgorithmType != 4)
                {
                    PutString(theStringConverter, theAlg.Abbreviation, ref algs[i].Abbreviation,
                        6, true);
                    i++;
                }
            }
        }
        /// <summary>
        /// Interval bounds F and T count five-minute steps; each is multiplied by 5 to give minutes
        /// and then split into hour and minute. Example: F = 100 gives 500 minutes, so HourOn 8 and
        /// MinuteOn 20. Interval i goes to slot i of day D, so the list must fit the day's arrays,
        /// and slots past Count keep whatever they held.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, ref SSDV11.TimeChannel ssd, int D)
        {
            int iMax = Intervals.Count;
            for (int i = 0; i < iMax; i++)
            {
                Interval Interval = Intervals[i];
                ssd.Day[D].HourOn[i] = (byte)(Interval.F * 5 / 60);
                ssd.Day[D].MinuteOn[i] = (byte)(Interval.F * 5 % 60);
                ssd.Day[D].HourOff[i] = (byte)(Interval.T * 5 / 60);
                ssd.Day[D].MinuteOff[i] = (byte)(Interval.T * 5 % 60);
            }
        }
        /// <summary>
        /// Day slots 0–6 take Monday to Sunday and slot 7 takes NHIntervals, all within the same
        /// record.
        /// </summary>
        public void PutTimeChannel(InternalTimeChannel T, ref SSDV11.TimeChannel ssd)
        {
            PutTimeChannelDay(T.MondayIntervals, ref ssd, 0);
            PutTimeChannelDay(T.TuesdayIntervals, ref ssd, 1);
            PutTimeChannelDay(T.WednesdayIntervals, ref ssd, 2);
            PutTimeChannelDay(T.ThursdayIntervals, ref ssd, 3);
            PutTimeChannelDay(T.FridayIntervals, ref ssd, 4);
            PutTimeChannelDay(T.SaturdayIntervals, ref ssd, 5);
            PutTimeChannelDay(T.SundayIntervals, ref ssd, 6);
            PutTimeChannelDay(T.NHIntervals, ref ssd, 7);
        }
        /// <summary>
        /// Null entries are skipped without using a slot, so a channel's position in ssd can be
        /// lower than its position in the list.
        /// </summary>
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, ref SSDV11.TimeChannel[] ssd)
        {
            int i = 0;
            foreach (InternalTimeChannel T in InternalTimeChannels)
            {
                if (T != null)
                {
                    PutTimeChannel(T, ref ssd[i++]);
                }
            }
        }
        /// <summary>
        /// Each loop-unit writer stores its unit at the array slot equal to its Id and also writes
        /// that Id as Address, so Id must be a valid index into ssdlu. The Type code tells which
        /// LoopUnitUnion member was filled.
        /// </summary>
        public void PutMCP3333(MCP3333 LU, ref SSDV11.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 2;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // AlarmPoint.SSDIndex must already be assigned when this runs, because it is copied as
            // is.
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }
        public void PutZI12821(ZI12821 theZI1, ref SSDV11.LoopUnit[] ssdlu)
        {
            ssdlu[theZI1.Id].Type = 36;
            ssdlu[theZI1.Id].Address = (ushort)theZI1.Id;
            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;
        }
        public void PutOPT4301(OPT4301 LU, ref SSDV11.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 9;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            // This writer stores the algorithms' SSDIndex values, which PutAlgorithms sets, so
            // that method must run first. The alternative time channel is stored by its Id.
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (uint)(ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }
        /// <summary>
        /// Algorithms are stored as positions within a fixed Id range, not as SSDIndex: Ids 21 to
        /// 25 map to 0 to 4. Example: Id 23 gives 2. Any other Id leaves 0, the same result as Id
        /// 21.
        /// </summary>
        public void PutAMD4400(AMD4400 LU, ref SSDV11.LoopUnit[] ssdlu)
        {
            int iAlg = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 21:
                    iAlg = 0;
                    break;
                case 22:
                    iAlg = 1;
                    break;
                case 23:
                    iAlg = 2;
                    break;
                case 24:
                    iAlg = 3;
                    break;
                case 25:
                    iAlg = 4;
                    break;
            }
            int iAltAlg = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 21:
                    iAltAlg = 0;
                    break;
                case 22:
                    iAltAlg = 1;
                    break;
                case 23:
                    iAltAlg = 2;
                    break;
                case 24:
                    iAltAlg = 3;
                    break;
                case 25:
                    iAltAlg = 4;
                    break;
            }
            // Learning mode overrides both choices: the regular algorithm becomes 5, which lies
            // outside the mapped range, and the alternative is reset to 0.
            if (LU.AlgorithmData.LearningMode)
            {
                iAlg = 5;
                iAltAlg = 0;
            }
            ssdlu[LU.Id].Type = 38;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (uint)(ushort)iAlg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (uint)(ushort)iAltAlg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            // DisableSmokeTC takes the Id of the time channel held in
            // SmokeDetectorDisableTimeChannel.
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (uint)(ushort)LU.SmokeDetectorDisableTimeChannel.Id;
        }
        /// <summary>
        /// Units with OnlyHeatDetection are written as Type 60 using algorithm SSDIndex values. All
        /// others are written as Type 59 using the local Id mapping. Both paths write
        /// SequenceNumber.
        /// </summary>
        public void PutAMD4400i(AMD4400i LU, ref SSDV11.LoopUnit[] ssdlu)
        {
            if (LU.OnlyHeatDetection)
            {
                PutHeat4400i(LU, ref ssdlu);
                return;
            }
            PutMulti4400i(LU, ref ssdlu);
        }

        /// <summary>
        /// Same mapping scheme as PutAMD4400 but over Ids 29 to 33. For example, Id 31 gives 2, and
        /// any unmatched Id gives 0.
        /// </summary>
        private static void PutMulti4400i(AMD4400i LU, ref SSDV11.LoopUnit[] ssdlu)
        {
            int iAlg = 0;
            int iAltAlg = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 29:
                    iAlg = 0;
                    break;
                case 30:
                    iAlg = 1;
                    break;
                case 31:
                    iAlg = 2;
                    break;
                case 32:
                    iAlg = 3;
                    break;
                case 33:
                    iAlg = 4;
                    break;
            }
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 29:
                    iAltAlg = 0;
                    break;
                case 30:
                    iAltAlg = 1;
                    break;
                case 31:
                    iAltAlg = 2;
                    break;
                case 32:
                    iAltAlg = 3;
                    break;
                case 33:
                    iAltAlg = 4;
                    break;
            }
            // Learning mode again forces the regular algorithm to 5 and the alternative to 0,
            // whatever the mapping gave.
            if (LU.AlgorithmData.LearningMode)
            {
                iAlg = 5;
                iAltAlg = 0;
            }
            ssdlu[LU.Id].Type = 59;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (uint)(ushort)iAlg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (uint)(ushort)iAltAlg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (uint)(ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// This heat-only record stores the SSDIndex values from PutAlgorithms, so those must be
        /// assigned before this call. Unlike the multi-detector record, it writes no
        /// DisableSmokeTC.
        /// </summary>
        private void PutHeat4400i(AMD4400i LU, ref SSDV11.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 60; //0x003C,
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm = (uint)(ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Only the alarm point and the SmokeOnlyRequireCO flag are written; this writer sets no
        /// algorithm fields.
        /// </summary>
        public void PutCODetector(MultiDetectorWithCO4402 LU, ref SSDV11.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 46; //0x002E,
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
        }
        /// <summary>
        /// Only Ids 26 to 28 map, to 0 to 2, and other Ids give 0. Learning mode still sets 5,
        /// which lies outside that range.
        /// </summary>
        public void PutOPT4401(OPT4401 LU, ref SSDV11.LoopUnit[] ssdlu)
        {
            int iAlg = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 26:
                    iAlg = 0;
                    break;
                case 27:
                    iAlg = 1;
                    break;
                case 28:
                    iAlg = 2;
                    break;
            }
            int iAltAlg = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 26:
                    iAltAlg = 0;
                    break;
                case 27:
                    iAltAlg = 1;
                    break;
                case 28:
                    iAltAlg = 2;
                    break;
            }
            if (LU.AlgorithmData.LearningMode)
            {
                iAlg = 5;
                iAltAlg = 0;
            }
            ssdlu[LU.Id].Type = 39;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (uint)(ushort)iAlg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (uint)(ushort)iAltAlg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Ids 37 to 39 map to 0 to 2, and other Ids give 0. Type 23 goes with the _OPT4401i
        /// member, which also carries SequenceNumber.
        /// </summary>
        public void PutOPT4401i(OPT4401i LU, ref SSDV11.LoopUnit[] ssdlu)
        {
            int iAlg = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 37:
                    iAlg = 0;
                    break;
                case 38:
                    iAlg = 1;
                    break;
                case 39:
                    iAlg = 2;
                    break;
            }
            int iAltAlg = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 37:
                    iAltAlg = 0;
                    break;
                case 38:
                    iAltAlg = 1;
                    break;
                case 39:
                    iAltAlg = 2;
                    break;
            }
            if (LU.AlgorithmData.LearningMode)
            {
                iAlg = 5;
                iAltAlg = 0;
            }
            ssdlu[LU.Id].Type = 23;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = ((uint)(ushort)LU.SequenceNumber);
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = ((uint)(ushort)LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.Algorithm = ((uint)(ushort)iAlg);
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = ((uint)(ushort)iAltAlg);
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = ((uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
        }

        /// <summary>
        /// Stores the alarm point and copies UseExternalLine into ExternalLine; no algorithm fields
        /// are set.
        /// </summary>
        public void PutADB2330(ADB2330 LU, ref SSDV11.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 41;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }

        #endregion
    }
}
