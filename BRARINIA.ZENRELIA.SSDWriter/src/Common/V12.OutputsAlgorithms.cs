/*
 * Fills preallocated V12 SSD record arrays from the configuration model: output control
 * expressions, detection algorithms, weekly time channels and loop units. Every writer takes its
 * target by ref and indexes into it without allocating, so the caller sizes the arrays first.
 * Records link to each other by index. PutAlgorithms stores each algorithm's slot in SSDIndex, and
 * PutOPT4301 and PutHeat4400i copy that value, so algorithms have to be written before those
 * units. PutOutputs packs the expressions of used outputs one after another into one shared array,
 * after swapping quoted object names for numbers.
 */
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V12 : ISSDWriter
    {
        #region Put
        /// <summary>
        /// Translates one control expression into consecutive entries of ssdexp starting at ix, and
        /// returns how far the caller should advance. Quoted object names are first replaced by
        /// numbers, then the parser yields a token list. Each operand token fills its own entry,
        /// and an operator token directly after an operand is folded into that operand's entry
        /// instead of taking a slot.
        /// </summary>
        public uint PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, uint ix, ref BRARINIA.ZENRELIA.SSD.V12.ControlExpression[] ssdexp)
        {
            var Line = theControlExpression;
            // Names only match when wrapped in single quotes. Time channels become their Id as is,
            // while faults, warnings and zone groups below use Id + 1; for example, an external
            // fault with Id 0 becomes 1.
            foreach (var TimeChannel in TimeChannels)
                Line = Line.Replace("'" + TimeChannel.ToString() + "'", TimeChannel.Id.ToString());
            foreach (var ExternalFault in ExternalFaults)
                Line = Line.Replace("'" + ExternalFault.ToString() + "'", (ExternalFault.Id + 1).ToString());
            foreach (var TechnicalWarning in TechnicalWarnings)
                Line = Line.Replace("'" + TechnicalWarning.ToString() + "'", (TechnicalWarning.Id + 1).ToString());
            // Zone groups come from the document field rather than a parameter.
            foreach (var Zones in _Document.ZoneGroups)
                Line = Line.Replace("'" + Zones.ToString() + "'", (Zones.Id + 1).ToString());

            // Parsing runs on the substituted text, so operand tokens carry numbers rather than
            // names.
            List<Identifier> ics = new Parser().InfixToReversePolish(Line);

            // Keeps the start position so the count of written entries can be worked out after ix
            // has moved.
            uint CurrentI = ix;
            for (int j = 0; j < ics.Count; j++)
            {
                Identifier ic = ics[j];

                // Only operator tokens that were not folded into a preceding operand reach here,
                // for example one following another operator, and they fill an entry of their own.
                // Strings other than &, | and ! leave Operator unchanged but still use a slot.
                if (ic.IsOperator)
                {
                    if (ic.IdentifierString == "&") ssdexp[ix].Operator = 1;
                    else if (ic.IdentifierString == "|") ssdexp[ix].Operator = 2;
                    else if (ic.IdentifierString == "!") ssdexp[ix].Operator = 3;
                }
                else
                {
                    // Only the low 8 bits of SSDConstant survive the byte cast in an unchecked
                    // context.
                    ssdexp[ix].Identifier = (byte)ic.SSDConstant;
                    // Look-ahead: if the next token is &, | or !, its code goes into this same
                    // entry and j skips past it. Trace for the tokens x, y, &: x fills entry ix, y
                    // fills entry ix+1 together with Operator 1, and the loop ends after two
                    // entries, so the method returns 3.
                    if ((j + 1) < ics.Count)
                    {
                        Identifier i = ics[j + 1];
                        if (i.IdentifierString == "&")
                        {
                            ssdexp[ix].Operator = 1;
                            j++;
                        }
                        else if (i.IdentifierString == "|")
                        {
                            ssdexp[ix].Operator = 2;
                            j++;
                        }
                        else if (i.IdentifierString == "!")
                        {
                            ssdexp[ix].Operator = 3;
                            j++;
                        }
                    }
                    // Parameters fill in order: the first three as UInt16, the fourth and fifth as
                    // Byte. Parse throws FormatException on non-numeric text and OverflowException
                    // on out-of-range text, for example "300" in the fourth position, which
                    // exceeds a byte.
                    if (ic.NumberOfParameters > 0)
                        ssdexp[ix].Parameter0 = UInt16.Parse(ic.Parameters[0]);
                    if (ic.NumberOfParameters > 1)
                        ssdexp[ix].Parameter1 = UInt16.Parse(ic.Parameters[1]);
                    if (ic.NumberOfParameters > 2)
                        ssdexp[ix].Parameter2 = UInt16.Parse(ic.Parameters[2]);
                    if (ic.NumberOfParameters > 3)
                        ssdexp[ix].Parameter3 = Byte.Parse(ic.Parameters[3]);
                    if (ic.NumberOfParameters > 4)
                        ssdexp[ix].Parameter4 = Byte.Parse(ic.Parameters[4]);
                }

                // Advances once per written entry; operators folded into an operand do not advance
                // it.
                ix++;
            }

            // Entries written plus one, so one slot stays untouched after each expression. For
            // example, ix moving from 10 to 12 returns 3, and PutOutputs starts the next
            // expression at 13.
            return (ix - CurrentI) + 1;
        }

        /// <summary>
        /// Writes every used output into ssdop and its control expression into ssdexp. Outputs with
        /// IsUsed false take neither an ssdop slot nor expression entries, so both arrays stay
        /// packed.
        /// </summary>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, ref BRARINIA.ZENRELIA.SSD.V12.ProgOutput[] ssdop, ref BRARINIA.ZENRELIA.SSD.V12.ControlExpression[] ssdexp)
        {
            // Running start position in ssdexp. It grows by PutControlExpression's return value,
            // which includes the spare slot after each expression.
            uint cei = 0;
            // ctd counts used outputs from 1 and is handed to PutOutput, while xd is the
            // zero-based ssdop slot. For three used outputs, ctd takes 1, 2, 3 and xd takes 0, 1,
            // 2.
            int ctd = 1;
            int xd = 0;
            foreach (var Output in Outputs)
            {
                if (!Output.IsUsed) continue;
                PutOutput(Output, ctd++, ref ssdop[xd++]);
                cei += PutControlExpression(Output.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, cei, ref ssdexp);
            }
        }

        /// <summary>
        /// Type records which member of _Algorithm holds the settings: smoke 1, fixed 2,
        /// difference-fixed 3, combined 4, classic 5. Each setting is cast to byte, keeping only
        /// the low 8 bits of larger values in an unchecked context.
        /// </summary>
        public void PutSmokeAlgorithm(BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V12.Algorithm ssdalg)
        {
            ssdalg.Type = 1;
            ssdalg._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
        }

        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V12.Algorithm ssdalg)
        {
            ssdalg.Type = 2;
            ssdalg._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
        }

        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V12.Algorithm ssdalg)
        {
            ssdalg.Type = 3;
            ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            ssdalg._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
        }

        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V12.Algorithm ssdalg)
        {
            ssdalg.Type = 4;
            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
        }

        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V12.Algorithm ssdalg)
        {
            ssdalg.Type = 5;
            ssdalg._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
        }

        /// <summary>
        /// Writes algorithms into algs in list order and records each one's slot in SSDIndex for
        /// the loop-unit writers to copy. i advances only after an algorithm whose AlgorithmType is
        /// not 4.
        /// </summary>
        public void PutAlgorithms(List<Algorithm> Algorithms, ref BRARINIA.ZENRELIA.SSD.V12.Algorithm[] algs, StringConverter theStringConverter)
        {
            int i = 0;
            foreach (Algorithm Algorithm in Algorithms)
            {
                // The as-casts test the object's class, and the first non-null in the order below
                // decides. An object matching none of them gets no SSDIndex and no Type, though
                // the abbreviation step below still runs for it.
                var theSmokeAlgorithm = Algorithm as SmokeAlgorithm;
                var theFixedAlgorithm = Algorithm as FixedAlgorithm;
                var theDiffFixedAlgorithm = Algorithm as DiffFixedAlgorithm;
                var theCombinedDecisionAlgorithm = Algorithm as CombinedDecisionAlgorithm;
                var theClassicAlgorithm = Algorithm as ClassicAlgorithm;

                if (theSmokeAlgorithm != default)
                {
                    Algorithm.SSDIndex = i;
                    PutSmokeAlgorithm(theSmokeAlgorithm, ref algs[i]);
                }
                else if (theFixedAlgorithm != default)
                {
                    Algorithm.SSDIndex = i;
                    PutFixedAlgorithm(theFixedAlgorithm, ref algs[i]);
                }
                else if (theDiffFixedAlgorithm != default)
                {
                    Algorithm.SSDIndex = i;
                    PutDiffFixedAlgorithm(theDiffFixedAlgorithm, ref algs[i]);
                }
                else if (theCombinedDecisionAlgorithm != default)
                {
                    Algorithm.SSDIndex = i;
                    PutCombinedDecisionAlgorithm(theCombinedDecisionAlgorithm, ref algs[i]);
                }
                else if (theClassicAlgorithm != default)
                {
                    Algorithm.SSDIndex = i;
                    PutClassicAlgorithm(theClassicAlgorithm, ref algs[i]);
                }

                // An algorithm with AlgorithmType 4 gets no abbreviation and no slot of its own,
                // because i stays put and the next algorithm is written into the same algs entry.
                // For example, with AlgorithmType values 1, 4, 2 in that order, each matching a
                // class above, the second and third algorithms both receive SSDIndex 1.
                if (Algorithm.AlgorithmType != 4)
                {
                    PutString(theStringConverter, Algorithm.Abbreviation, ref algs[i].Abbreviation, 6, true);
                    i++;
                }
            }
        }
        #endregion
        #region Put TimeChannels

        /// <summary>
        /// F and T count 5-minute steps from midnight and are split into hour and minute. For
        /// example, F = 99 gives 495 minutes, so HourOn is 8 and MinuteOn is 15. Interval i lands
        /// in slot i of day D, and slots past the list's end are left as they were.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, ref BRARINIA.ZENRELIA.SSD.V12.TimeChannel ssd, int D)
        {
            for (int i = 0; i < Intervals.Count; i++)
            {
                Interval Int = Intervals[i];
                ssd.Day[D].HourOn[i] = (byte)((Int.F * 5) / 60);
                ssd.Day[D].MinuteOn[i] = (byte)((Int.F * 5) % 60);
                ssd.Day[D].HourOff[i] = (byte)((Int.T * 5) / 60);
                ssd.Day[D].MinuteOff[i] = (byte)((Int.T * 5) % 60);
            }
        }

        /// <summary>
        /// Days 0 to 6 run Monday to Sunday and index 7 takes NHIntervals, so ssd.Day is indexed up
        /// to 7.
        /// </summary>
        public void PutTimeChannel(InternalTimeChannel T, ref BRARINIA.ZENRELIA.SSD.V12.TimeChannel ssd)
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
        /// Null entries are skipped without using a slot, so t counts only written channels. Each
        /// skipped null moves the later channels down one position.
        /// </summary>
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, ref BRARINIA.ZENRELIA.SSD.V12.TimeChannel[] ssd)
        {
            int t = 0;
            foreach (var InternalTimeChannel in InternalTimeChannels)
                if (InternalTimeChannel != default) PutTimeChannel(InternalTimeChannel, ref ssd[t++]);
        }
        #endregion

        #region Put LoopUnits
        /// <summary>
        /// Each loop-unit writer fills the record at index LU.Id and also stores Id as Address, so
        /// the unit's Id is both its array position and its address. AlarmPoint.SSDIndex is
        /// narrowed to ushort.
        /// </summary>
        public void PutMCP3333(MCP3333 LU, ref BRARINIA.ZENRELIA.SSD.V12.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 2;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        public void PutZI12821(ZI12821 theZI1, ref BRARINIA.ZENRELIA.SSD.V12.LoopUnit[] ssdlu)
        {
            ssdlu[theZI1.Id].Type = 36;
            ssdlu[theZI1.Id].Address = (ushort)theZI1.Id;
            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;
        }

        public void PutOPT4301(OPT4301 LU, ref BRARINIA.ZENRELIA.SSD.V12.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 9;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The algorithm fields take the SSDIndex slots assigned in PutAlgorithms, so
            // algorithms must be written first. Each (uint)(ushort) cast cuts the value to 16 bits
            // before widening. AltAlgorithmTC takes the time channel's Id, not an SSD slot.
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (uint)(ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Unlike PutOPT4301, this stores a code derived from the algorithm's Id rather than its
        /// SSDIndex. Ids 21 to 25 map to 0 to 4, and any other Id leaves 0, the same code as Id 21.
        /// </summary>
        public void PutAMD4400(AMD4400 LU, ref BRARINIA.ZENRELIA.SSD.V12.LoopUnit[] ssdlu)
        {
            int IntAlgo = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 21: IntAlgo = 0; break;//FIXED
                case 22: IntAlgo = 1; break;//DELTA_FIXED
                case 23: IntAlgo = 2; break;//SMOKE
                case 24: IntAlgo = 3; break;//CLASSIC
                case 25: IntAlgo = 4; break;//COMBINED
            }

            int IntAltAlgo = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 21: IntAltAlgo = 0; break;
                case 22: IntAltAlgo = 1; break;
                case 23: IntAltAlgo = 2; break;
                case 24: IntAltAlgo = 3; break;
                case 25: IntAltAlgo = 4; break;
            }

            // LearningMode overrides both mapped codes: Algorithm becomes 5 and AltAlgorithm
            // becomes 0.
            if (LU.AlgorithmData.LearningMode) { IntAlgo = 5; IntAltAlgo = 0; }

            ssdlu[LU.Id].Type = 38;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (uint)(ushort)IntAlgo;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (uint)(ushort)IntAltAlgo;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (uint)(ushort)LU.SmokeDetectorDisableTimeChannel.Id;
        }

        /// <summary>
        /// OnlyHeatDetection selects the record layout. Heat-only units get type 60 with
        /// SSDIndex-based algorithm fields, and all others get type 59 with Id-mapped codes.
        /// </summary>
        public void PutAMD4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.V12.LoopUnit[] ssdlu)
        {
            if (LU.OnlyHeatDetection) PutHeat4400i(LU, ref ssdlu);
            else PutMulti4400i(LU, ref ssdlu);
        }

        private static void PutMulti4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.V12.LoopUnit[] ssdlu)
        {
            int IntAlgo = 0;
            int IntAltAlgo = 0;

            // Ids 29 to 33 map to codes 0 to 4, and any other Id keeps 0.
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 29: IntAlgo = 0; break;
                case 30: IntAlgo = 1; break;
                case 31: IntAlgo = 2; break;
                case 32: IntAlgo = 3; break;
                case 33: IntAlgo = 4; break;
            }

            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 29: IntAltAlgo = 0; break;
                case 30: IntAltAlgo = 1; break;
                case 31: IntAltAlgo = 2; break;
                case 32: IntAltAlgo = 3; break;
                case 33: IntAltAlgo = 4; break;
            }

            if (LU.AlgorithmData.LearningMode)
            {
                IntAlgo = 5;
                IntAltAlgo = 0;
            }

            ssdlu[LU.Id].Type = 59;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (uint)(ushort)IntAlgo;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (uint)(ushort)IntAltAlgo;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (uint)(ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Copies SSDIndex values like PutOPT4301, writes no DisableSmokeTC and does not read
        /// LearningMode.
        /// </summary>
        private void PutHeat4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.V12.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 60;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm = (uint)(ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        public void PutCODetector(MultiDetectorWithCO4402 LU, ref BRARINIA.ZENRELIA.SSD.V12.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 46;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
        }

        public void PutOPT4401(OPT4401 LU, ref BRARINIA.ZENRELIA.SSD.V12.LoopUnit[] ssdlu)
        {
            // Ids 26 to 28 map to codes 0 to 2, and any other Id leaves 0. LearningMode still
            // forces code 5, outside that mapped range.
            int IntAlgo = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 26: IntAlgo = 0; break;//SMOKE_LEVEL
                case 27: IntAlgo = 1; break;//SMOKE_FOLLOWING
                case 28: IntAlgo = 2; break;//CLASSIC
            }

            int IntAltAlgo = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 26: IntAltAlgo = 0; break;
                case 27: IntAltAlgo = 1; break;
                case 28: IntAltAlgo = 2; break;
            }

            if (LU.AlgorithmData.LearningMode) { IntAlgo = 5; IntAltAlgo = 0; }

            ssdlu[LU.Id].Type = 39;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (uint)(ushort)IntAlgo;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (uint)(ushort)IntAltAlgo;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        public void PutOPT4401i(OPT4401i LU, ref BRARINIA.ZENRELIA.SSD.V12.LoopUnit[] ssdlu)
        {
            // Same scheme as PutOPT4401 with Ids 37 to 39 mapped to 0 to 2, but the record is type
            // 23 and also carries SequenceNumber.
            int IntAlgo = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 37: IntAlgo = 0; break;
                case 38: IntAlgo = 1; break;
                case 39: IntAlgo = 2; break;
            }

            int IntAltAlgo = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 37: IntAltAlgo = 0; break;
                case 38: IntAltAlgo = 1; break;
                case 39: IntAltAlgo = 2; break;
            }

            if (LU.AlgorithmData.LearningMode) { IntAlgo = 5; IntAltAlgo = 0; }

            ssdlu[LU.Id].Type = 23;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (uint)(ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (uint)(ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (uint)(ushort)IntAlgo;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (uint)(ushort)IntAltAlgo;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (uint)(ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        public void PutADB2330(ADB2330 LU, ref BRARINIA.ZENRELIA.SSD.V12.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 41;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // UseExternalLine is copied into ExternalLine unchanged, while AlarmPoint is narrowed
            // to ushort as in PutMCP3333.
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }
        #endregion
    }
}
