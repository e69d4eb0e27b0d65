/*
 * Fills fixed-layout SSD records from the design model: program outputs with their control
 * expressions, detection algorithms, weekly time channels and several loop-unit kinds. Each Put
 * method writes into an array slot that the caller passes by ref, so nothing is allocated here and
 * the caller must size the arrays. Cross-references are stored as numbers rather than objects.
 * PutAlgorithms stamps each algorithm's SSDIndex, which PutOPT4301 and the heat-only 4400i path
 * later read, so PutAlgorithms has to run before them. Control expressions are flattened into one
 * shared ControlExpression array, and PutOutputs advances the write position by the count each
 * expression returns.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;
using Constants = BRARINIA.ZENRELIA.Constants;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.SSDWriter.Common;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_0_0;
using Algorithm = BRARINIA.ZENRELIA.Data.Units.Algorithm;
using SSDAlgorithm = BRARINIA.ZENRELIA.SSD.V3_0_0.Algorithm;
using ClassicAlgorithm = BRARINIA.ZENRELIA.Data.Units.ClassicAlgorithm;
using CombinedDecisionAlgorithm = BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm;
using DiffFixedAlgorithm = BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm;
using FixedAlgorithm = BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm;
using SmokeAlgorithm = BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm;
using LoopUnit = BRARINIA.ZENRELIA.SSD.V3_0_0.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_0_0 : ISSDWriter
    {
        /// <summary>
        /// Copies one output into its record. Type and signal period are stored one higher than the
        /// model values, so the signal period's SSDIndex must already be assigned; for example,
        /// SSDIndex 0 is written as 1. ControlExpressionIndex is the ordinal handed out by
        /// PutOutputs, not a position in the expression array.
        /// </summary>
        public void PutOutput(Output theOutput, int ControlExpressionIndex, ref ProgOutput ssdop)
        {
            ssdop.Type = theOutput.Type + 1;
            ssdop.ControlExpression = (UInt32)ControlExpressionIndex;
            ssdop.InterlockingIndex = (UInt32)theOutput.InterlockingIndex;
            ssdop.OutputSignalPeriod = (UInt32)(theOutput.SignalPeriod.SSDIndex + 1);
            ssdop.Supervised = theOutput.IsSupervised();
            ssdop.SupervisedByEOL = theOutput.IsSupervisedByEOL();
            // The voltage flag is decided by runtime type, so only SupervisedVoltageOutput and its
            // subclasses set it.
            ssdop.VoltageOutput = (theOutput is SupervisedVoltageOutput);
            ssdop.Activation = theOutput.Activation;
        }

        /// <summary>
        /// Turns one infix control expression into reverse-Polish entries starting at ssdexp[ix]
        /// and returns how many slots the caller should advance. Quoted object names are first
        /// replaced with numbers: time channels by their Id, and external faults, technical
        /// warnings and zone groups by Id + 1. The lists are processed in that order, so if the
        /// same quoted name appears in two lists the earlier list wins, because the quoted text is
        /// gone after the first replacement.
        /// </summary>
        public UInt32 PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels,
            List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, UInt32 ix, ref ControlExpression[] ssdexp)
        {
            string TheCE = theControlExpression;
            foreach (EBLObject obj in TimeChannels)
            {
                TheCE = TheCE.Replace("\'" + obj.ToString() + "\'", obj.Id.ToString());
            }

            foreach (EBLObject obj in ExternalFaults)
            {
                TheCE = TheCE.Replace("\'" + obj.ToString() + "\'", (obj.Id + 1).ToString());
            }

            foreach (EBLObject obj in TechnicalWarnings)
            {
                TheCE = TheCE.Replace("\'" + obj.ToString() + "\'", (obj.Id + 1).ToString());
            }

            foreach (EBLObject obj in _Document.ZoneGroups)
            {
                TheCE = TheCE.Replace("\'" + obj.ToString() + "\'", (obj.Id + 1).ToString());
            }

            // Each element of the parsed list is either an operator or an operand carrying up to
            // five textual parameters.
            Parser ps = new Parser();

            List<Identifier> curr = ps.InfixToReversePolish(TheCE);

            UInt32 startix = ix;

            // An operand absorbs a directly following operator into its own entry and skips it. So
            // A & B, which is [A, B, &] in reverse Polish, becomes two entries: A alone, then B
            // with Operator 1. An operator that follows another operator gets its own entry with
            // only Operator set.
            for (int i = 0; i < curr.Count; i++)
            {
                Identifier Id = (Identifier)curr[i];
                if (Id.IsOperator)
                {
                    // Operator codes are & = 1, | = 2 and ! = 3. Any other operator string leaves
                    // Operator untouched but still takes a slot.
                    if (Id.IdentifierString == "&")
                    {
                        ssdexp[ix].Operator = 1;
                    }
                    else if (Id.IdentifierString == "|")
                    {
                        ssdexp[ix].Operator = 2;
                    }
                    else if (Id.IdentifierString == "!")
                    {
                        ssdexp[ix].Operator = 3;
                    }
                }
                else
                {
                    ssdexp[ix].Identifier = (byte)Id.SSDConstant;
                    if (i + 1 < curr.Count)
                    {
                        Identifier NextToken = (Identifier)curr[i + 1];
                        if (NextToken.IdentifierString == "&")
                        {
                            ssdexp[ix].Operator = 1;
                            i++;
                        }
                        else if (NextToken.IdentifierString == "|")
                        {
                            ssdexp[ix].Operator = 2;
                            i++;
                        }
                        else if (NextToken.IdentifierString == "!")
                        {
                            ssdexp[ix].Operator = 3;
                            i++;
                        }
                    }
                    // Parameters are parsed from text. The first three must fit UInt16 and the
                    // last two a byte, otherwise Parse throws FormatException or
                    // OverflowException, and entries already written stay in the array.
                    if (Id.NumberOfParameters > 0)
                    {
                        ssdexp[ix].Parameter0 = UInt16.Parse(Id.Parameters[0]);
                    }
                    if (Id.NumberOfParameters > 1)
                    {
                        ssdexp[ix].Parameter1 = UInt16.Parse(Id.Parameters[1]);
                    }
                    if (Id.NumberOfParameters > 2)
                    {
                        ssdexp[ix].Parameter2 = UInt16.Parse(Id.Parameters[2]);
                    }
                    if (Id.NumberOfParameters > 3)
                    {
                        ssdexp[ix].Parameter3 = byte.Parse(Id.Parameters[3]);
                    }
                    if (Id.NumberOfParameters > 4)
                    {
                        ssdexp[ix].Parameter4 = byte.Parse(Id.Parameters[4]);
                    }
                }
                ix++;
            }
            // The result is one more than the number of entries written. For [A, B, &], ix goes
            // from 0 to 2, and 2 - 0 + 1 = 3, so the next expression starts at slot 3 and slot 2
            // is left as it was.
            return ix - startix + 1;
        }

        /// <summary>
        /// Writes every output that has a control expression, packing them into ssdop from index 0.
        /// Outputs without one are skipped without leaving gaps. Each written output gets
        /// ControlExpressionIndex 1, 2, 3 in order, while ix tracks where its entries begin in
        /// ssdexp; for example, two expressions returning 3 and 4 start at slots 0 and 3.
        /// </summary>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels,
            List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, ref ProgOutput[] ssdop, ref ControlExpression[] ssdexp)
        {
            UInt32 ix = 0;
            int ControlExpressionIndex = 1;
            int outputIx = 0;
            foreach (Output output in Outputs)
            {
                if (output.HasControlExpression)
                {
                    PutOutput(output, ControlExpressionIndex++, ref ssdop[outputIx++]);
                    ix += PutControlExpression(output.ControlExpression, TimeChannels, ExternalFaults,
                        TechnicalWarnings, ix, ref ssdexp);
                }

            }
        }

        /// <summary>
        /// Each of the five algorithm writers sets a Type code (smoke 1, fixed 2, diff fixed 3,
        /// combined 4, classic 5). It then copies model levels into the matching member of
        /// _Algorithm, narrowing each to a byte.
        /// </summary>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, ref SSDAlgorithm ssdalg)
        {
            ssdalg.Type = 1;
            ssdalg._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            // The heavy-smoke level, not an offset property, feeds MuchSmokeAlarmOffset; the
            // classic writer does the same.
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
        }

        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref SSDAlgorithm ssdalg)
        {
            ssdalg.Type = 2;
            ssdalg._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
        }

        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref SSDAlgorithm ssdalg)
        {
            ssdalg.Type = 3;
            ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            // RiseTime is filled from DeltaValueForStepDown, and StepDown from StepDown.
            ssdalg._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
        }

        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref SSDAlgorithm ssdalg)
        {
            ssdalg.Type = 4;
            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
        }

        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref SSDAlgorithm ssdalg)
        {
            ssdalg.Type = 5;
            ssdalg._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset =
                (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
        }

        /// <summary>
        /// Writes algorithms into algs in list order and records each one's slot in its SSDIndex,
        /// which loop-unit writers later read. The type tests run in a fixed order and the first
        /// match wins. An algorithm matching none of the five types still gets its abbreviation
        /// written and consumes a slot, but its Type is not set and its SSDIndex is not stamped.
        /// </summary>
        public void PutAlgorithms(List<Algorithm> Algorithms, ref SSDAlgorithm[] algs, StringConverter theStringConverter)
        {
            int i = 0;

            foreach (Algorithm a in Algorithms)
            {
                SmokeAlgorithm sa = a as SmokeAlgorithm;
                FixedAlgorithm fa = a as FixedAlgorithm;
                DiffFixedAlgorithm dfa = a as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm cda = a as CombinedDecisionAlgorithm;
                ClassicAlgorithm calg = a as ClassicAlgorithm;
                if (sa != null)
                {
                    a.SSDIndex = i;
                    PutSmokeAlgorithm(sa, ref algs[i]);
                }
                else if (fa != null)
                {
                    a.SSDIndex = i;
                    PutFixedAlgorithm(fa, ref algs[i]);
                }
                else if (dfa != null)
                {
                    a.SSDIndex = i;
                    PutDiffFixedAlgorithm(dfa, ref algs[i]);
                }
                else if (cda != null)
                {
                    a.SSDIndex = i;
                    PutCombinedDecisionAlgorithm(cda, ref algs[i]);
                }
                else if (calg != null)
                {
                    a.SSDIndex = i;
                    PutClassicAlgorithm(calg, ref algs[i]);
                }

                // An algorithm whose AlgorithmType is 4 does not advance i and gets no
                // abbreviation, so the next algorithm overwrites its slot. For [X, Y] where X has
                // AlgorithmType 4 and matched one of the five types, both X and Y end with
                // SSDIndex 0.
                if (a.AlgorithmType != 4)
                {
                    PutString(theStringConverter, a.Abbreviation, ref algs[i].Abbreviation, 6, true);
                    i++;
                }
            }
        }

        /// <summary>
        /// Writes one day's switching intervals into row D of the time channel, one interval per
        /// position; positions past the interval count are not touched. Interval endpoints F and T
        /// are multiplied by 5 and split into whole sixties and a remainder. For example, F = 102
        /// gives 510, stored as hour 8 and minute 30.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, ref TimeChannel ssd,
            int D)
        {
            for (int i = 0; i < Intervals.Count; i++)
            {
                Interval iv = Intervals[i];
                ssd.Day[D].HourOn[i] = (byte)(iv.F * 5 / 60);
                ssd.Day[D].MinuteOn[i] = (byte)(iv.F * 5 % 60);
                ssd.Day[D].HourOff[i] = (byte)(iv.T * 5 / 60);
                ssd.Day[D].MinuteOff[i] = (byte)(iv.T * 5 % 60);
            }
        }

        /// <summary>
        /// Rows 0 to 6 take Monday to Sunday and row 7 takes NHIntervals.
        /// </summary>
        public void PutTimeChannel(InternalTimeChannel T, ref TimeChannel ssd)
        {
            ssd.ManualActivationOnly = T.ManualActivationOnly;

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
        /// Null entries are skipped without consuming a slot, so positions in ssd are packed and
        /// can differ from positions in the input list.
        /// </summary>
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, ref TimeChannel[] ssd)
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
        /// Loop-unit writers index ssdlu by the unit's Id and also store that Id as Address, so the
        /// array slot equals the address. Each one reads AlarmPoint.SSDIndex, which must be
        /// assigned before these calls.
        /// </summary>
        public void PutMCP3333(MCP3333 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (UInt16)BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType.ManualCallPoint3333;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
        }

        public void PutZI12821(ZI12821 theZI1, ref LoopUnit[] ssdlu)
        {
            ssdlu[theZI1.Id].Type = (UInt16)BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType.ZoneInterface2335;
            ssdlu[theZI1.Id].Address = (UInt16)theZI1.Id;
            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (UInt16)theZI1.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Algorithm and AltAlgorithm take the SSDIndex stamped by PutAlgorithms. AltAlgorithmTC
        /// takes the time channel's Id, not its packed position from PutTimeChannels.
        /// </summary>
        public void PutOPT4301(OPT4301 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (UInt16)BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType.OpticalSensor4301;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm =
                (UInt16)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm =
                (UInt16)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC =
                (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Algorithms are stored as positions within a fixed Id range rather than by SSDIndex: Id
        /// 21 becomes 0, up to Id 25 becoming 4, and any other Id leaves 0. Learning mode overrides
        /// both, giving Algorithm 5 and AltAlgorithm 0. For example, regular Id 23 without learning
        /// mode stores 2.
        /// </summary>
        public void PutAMD4400(AMD4400 LU, ref LoopUnit[] ssdlu)
        {
            int RA = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 21:
                    RA = 0;
                    break;
                case 22:
                    RA = 1;
                    break;
                case 23:
                    RA = 2;
                    break;
                case 24:
                    RA = 3;
                    break;
                case 25:
                    RA = 4;
                    break;
            }

            int AA = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 21:
                    AA = 0;
                    break;
                case 22:
                    AA = 1;
                    break;
                case 23:
                    AA = 2;
                    break;
                case 24:
                    AA = 3;
                    break;
                case 25:
                    AA = 4;
                    break;
            }
            if (LU.AlgorithmData.LearningMode)
            {
                RA = 5;
                AA = 0;
            }
            ssdlu[LU.Id].Type = (UInt16)BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType.AnalogMultiDetector4400;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (UInt32)RA;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (UInt32)AA;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC =
                (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (UInt16)LU.SmokeDetectorDisableTimeChannel.Id;
        }

        /// <summary>
        /// OnlyHeatDetection chooses between two loop-unit types that fill different members of
        /// LoopUnitUnion.
        /// </summary>
        public void PutAMD4400i(AMD4400i LU, ref LoopUnit[] ssdlu)
        {
            if (LU.OnlyHeatDetection)
            {
                PutHeat4400i(LU, ref ssdlu);
            }
            else
            {
                PutMulti4400i(LU, ref ssdlu);
            }

        }

        /// <summary>
        /// Uses the same mapping as PutAMD4400 but over Ids 29 to 33, so Id 31 stores 2. This
        /// record also carries SequenceNumber and the smoke-disable time channel Id.
        /// </summary>
        private static void PutMulti4400i(AMD4400i LU, ref LoopUnit[] ssdlu)
        {
            int RA = 0;
            int AA = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 29:
                    RA = 0;
                    break;
                case 30:
                    RA = 1;
                    break;
                case 31:
                    RA = 2;
                    break;
                case 32:
                    RA = 3;
                    break;
                case 33:
                    RA = 4;
                    break;
            }

            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 29:
                    AA = 0;
                    break;
                case 30:
                    AA = 1;
                    break;
                case 31:
                    AA = 2;
                    break;
                case 32:
                    AA = 3;
                    break;
                case 33:
                    AA = 4;
                    break;

            }
            if (LU.AlgorithmData.LearningMode)
            {
                RA = 5;
                AA = 0;
            }
            ssdlu[LU.Id].Type = (UInt16)BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType.AnalogMultiDetector4400i;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (UInt32)RA;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (UInt32)AA;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC =
                (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC =
                (UInt16)LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (UInt16)LU.SequenceNumber;
        }

        /// <summary>
        /// Unlike the multi-detector path, algorithms here are stored by the SSDIndex from
        /// PutAlgorithms, and no smoke-disable time channel is written.
        /// </summary>
        private void PutHeat4400i(AMD4400i LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (UInt16)BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType.AnalogHeatDetector4400i;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm = (UInt16)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm =
                (UInt16)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC = (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (UInt16)LU.SequenceNumber;
        }

        /// <summary>
        /// Only the alarm point and the SmokeOnlyRequireCO flag are written; no algorithm or time
        /// channel is used for this type.
        /// </summary>
        public void PutCODetector(MultiDetectorWithCO4402 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (UInt16)BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType.MultiDetectorWithCO4402;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
        }

        /// <summary>
        /// Maps Ids 26 to 28 onto 0 to 2, and other Ids leave 0. Learning mode still writes
        /// Algorithm 5, which lies outside that range.
        /// </summary>
        public void PutOPT4401(OPT4401 LU, ref LoopUnit[] ssdlu)
        {
            int RA = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 26:
                    RA = 0;
                    break;
                case 27:
                    RA = 1;
                    break;
                case 28:
                    RA = 2;
                    break;
            }

            int AA = 0;

            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 26:
                    AA = 0;
                    break;
                case 27:
                    AA = 1;
                    break;
                case 28:
                    AA = 2;
                    break;
            }
            if (LU.AlgorithmData.LearningMode)
            {
                RA = 5;
                AA = 0;
            }
            ssdlu[LU.Id].Type = (UInt16)BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType.AnalogPhotoelectricSmokeDetector4401;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (UInt32)RA;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (UInt32)AA;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC =
                (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Uses the same scheme over Ids 37 to 39, so Id 39 stores 2, and also writes
        /// SequenceNumber.
        /// </summary>
        public void PutOPT4401i(OPT4401i LU, ref LoopUnit[] ssdlu)
        {
            int RA = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 37:
                    RA = 0;
                    break;
                case 38:
                    RA = 1;
                    break;
                case 39:
                    RA = 2;
                    break;
            }

            int AA = 0;

            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 37:
                    AA = 0;
                    break;
                case 38:
                    AA = 1;
                    break;
                case 39:
                    AA = 2;
                    break;
            }
            if (LU.AlgorithmData.LearningMode)
            {
                RA = 5;
                AA = 0;
            }
            ssdlu[LU.Id].Type = (UInt16)BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType.OPT4401i;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (UInt16)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (UInt32)RA;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (UInt32)AA;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// UseExternalLine is copied unchanged into ExternalLine next to the alarm point.
        /// </summary>
        public void PutADB2330(ADB2330 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (UInt16)BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType.AddressableDetectorBase2330;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = (LU.UseExternalLine);
        }
    }
}
