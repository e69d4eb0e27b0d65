/*
 * Translates the document's outputs, detection algorithms, time channels and several loop-unit
 * types into the V13 SSD record arrays that the caller passes in by reference. PutOutputs pairs
 * each used output with its control expression. PutControlExpression rewrites quoted object names
 * in that expression to numbers, converts it to reverse Polish through Parser and packs it into
 * consecutive ControlExpression entries. PutAlgorithms fills the algorithm table and records each
 * algorithm's slot in SSDIndex, which some loop-unit writers later read, so algorithms must be
 * written before those loop units. Loop units go to the slot equal to their Id, which also becomes
 * their address.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V13;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;
using System.Linq;
using ClassicAlgorithm = BRARINIA.ZENRELIA.Data.Units.ClassicAlgorithm;
using CombinedDecisionAlgorithm = BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm;
using DiffFixedAlgorithm = BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm;
using FixedAlgorithm = BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm;
using SmokeAlgorithm = BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V13 : ISSDWriter
    {
        /// <summary>
        /// Writes one control expression into ssdexp starting at ix and returns how far the caller
        /// should advance its index: the number of entries written plus one. Quoted names are first
        /// replaced by numbers. Each operand then becomes one entry, and an operator that directly
        /// follows it is folded into the same entry.
        /// </summary>
        public uint PutControlExpression(string theControlExpression
                                       , List<EBLObject> TimeChannels
                                       , List<EBLObject> ExternalFaults
                                       , List<EBLObject> TechnicalWarnings
                                       , uint ix
                                       , ref ControlExpression[] ssdexp)
        {
            // Substitution is textual: each object's string form, wrapped in single quotes, is
            // replaced. Time channels use their Id unchanged, while external faults, technical
            // warnings and zone groups use Id + 1, so an external fault with Id 0 appears as 1.
            string controlexpression = theControlExpression;
            foreach (var tc in TimeChannels)
                controlexpression = controlexpression.Replace("'" + tc + "'", tc.Id.ToString());
            foreach (var ef in ExternalFaults)
                controlexpression = controlexpression.Replace("'" + ef + "'", (ef.Id + 1).ToString());
            foreach (var tw in TechnicalWarnings)
                controlexpression = controlexpression.Replace("'" + tw + "'", (tw.Id + 1).ToString());
            // Zone groups come from the shared _Document rather than from a parameter, so the
            // document must be set before this runs.
            foreach (var zg in _Document.ZoneGroups)
                controlexpression = controlexpression.Replace("'" + zg + "'", (zg.Id + 1).ToString());

            Parser theParser = new Parser();
            // The parser returns the expression in postfix order; for example, A & B comes back as
            // A, B, &.
            List<Identifier> theReversePolishIdentifiers = theParser.InfixToReversePolish(controlexpression);
            uint startix = ix;
            for (int i = 0; i < theReversePolishIdentifiers.Count; i++)
            {
                var id = theReversePolishIdentifiers[i];
                // An operator reached here was not merged into the operand before it, so it takes
                // an entry of its own with only Operator set. In A, B, !, | the outer | is such an
                // operator. The codes are 1 for &, 2 for | and 3 for !; any other operator string
                // leaves Operator unset but still consumes the entry.
                if (id.IsOperator)
                {
                    if (id.IdentifierString == "&")
                        ssdexp[ix].Operator = 1;
                    else
                        if (id.IdentifierString == "|")
                        ssdexp[ix].Operator = 2;
                    else
                            if (id.IdentifierString == "!")
                        ssdexp[ix].Operator = 3;
                }
                else
                {
                    // SSDConstant is narrowed to a byte, so only its low eight bits are stored.
                    ssdexp[ix].Identifier = (byte)id.SSDConstant;

                    // Lookahead: if the next postfix token is &, | or !, it is stored with this
                    // operand and skipped by incrementing i. Tracing A, B, &: A gets no operator
                    // because B follows it, B takes & as code 1, and the loop ends after two
                    // entries.
                    if (i + 1 < theReversePolishIdentifiers.Count)
                    {
                        Identifier oper = theReversePolishIdentifiers[i + 1];
                        if (oper.IdentifierString == "&")
                        {
                            ssdexp[ix].Operator = 1;
                            i++;
                        }
                        else
                           if (oper.IdentifierString == "|")
                        {
                            ssdexp[ix].Operator = 2;
                            i++;
                        }
                        else
                            if (oper.IdentifierString == "!")
                        {
                            ssdexp[ix].Operator = 3;
                            i++;
                        }
                    }
                    // Up to five parameters are parsed in order. The first three must fit a ushort
                    // and the last two a byte, otherwise Parse throws and the entries already
                    // written stay in ssdexp.
                    if (id.NumberOfParameters > 0)
                        ssdexp[ix].Parameter0 = ushort.Parse(id.Parameters[0]);
                    if (id.NumberOfParameters > 1)
                        ssdexp[ix].Parameter1 = ushort.Parse(id.Parameters[1]);
                    if (id.NumberOfParameters > 2)
                        ssdexp[ix].Parameter2 = ushort.Parse(id.Parameters[2]);
                    if (id.NumberOfParameters > 3)
                        ssdexp[ix].Parameter3 = byte.Parse(id.Parameters[3]);
                    if (id.NumberOfParameters > 4)
                        ssdexp[ix].Parameter4 = byte.Parse(id.Parameters[4]);
                }
                // Every pass consumes exactly one entry, whether it held an operand, an operand
                // with its operator, or a lone operator.
                ix++;
            }
            // For the two-entry example A, B, & this returns 3, so the caller's next expression
            // starts one entry past the last one written here.
            return ix - startix + 1;
        }

        /// <summary>
        /// Walks the outputs in list order, skipping unused ones, and writes each used output's
        /// record and its control expression. Output records are packed from slot 0, while their
        /// program output numbers start at 1. Each control expression starts where the previous
        /// call's return value leaves ix.
        /// </summary>
        public void PutOutputs(List<Output> Outputs
                             , List<EBLObject> TimeChannels
                             , List<EBLObject> ExternalFaults
                             , List<EBLObject> TechnicalWarnings
                             , ref ProgOutput[] ssdop
                             , ref ControlExpression[] ssdexp)
        {
            uint ix = 0;  // Next free index for ssdexp
            int opindex = 1;  // index for next program output number in ssd op datastructure
            // actualindex is the array slot and starts at 0, while opindex is the number written
            // into the record and starts at 1.
            int actualindex = 0;
            foreach (var output in Outputs)
            {
                if (output.IsUsed)
                {
                    // Both counters advance only for used outputs, so unused outputs leave no gap
                    // in either array.
                    PutOutput(output, opindex++, ref ssdop[actualindex++]);
                    ix += PutControlExpression(output.ControlExpression
                                              , TimeChannels
                                              , ExternalFaults
                                              , TechnicalWarnings
                                              , ix
                                              , ref ssdexp);
                }
            }
        }

        /// <summary>
        /// Each Put…Algorithm method sets the Type discriminator and then fills the matching member
        /// of the _Algorithm union. The codes are 1 SmokeAlgorithm, 2 FixedAlgorithm, 3
        /// DiffFixedAlgorithm, 4 CombinedDecisionAlgorithm and 5 ClassicAlgorithm. The byte casts
        /// keep only the low eight bits unless checked arithmetic is enabled.
        /// </summary>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, ref SSD.V13.Algorithm ssdalg)
        {
            ssdalg.Type = 1;
            ssdalg._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
        }

        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref SSD.V13.Algorithm ssdalg)
        {
            ssdalg.Type = 2;
            ssdalg._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
        }

        /// <summary>
        /// Besides the three levels, DeltaValueForStepDown is stored in the RiseTime field and
        /// StepDown in StepDown.
        /// </summary>
        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref SSD.V13.Algorithm ssdalg)
        {
            ssdalg.Type = 3;
            ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            ssdalg._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
        }

        /// <summary>
        /// Only the two smoke offsets and the two heat levels are stored; no heavy level or step
        /// value is written for this type.
        /// </summary>
        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref SSD.V13.Algorithm ssdalg)
        {
            ssdalg.Type = 4;
            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
        }

        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref SSD.V13.Algorithm ssdalg)
        {
            ssdalg.Type = 5;
            ssdalg._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
        }

        /// <summary>
        /// Fills algs in list order, testing each algorithm against the five concrete classes and
        /// writing it with the matching method. The slot index is recorded in SSDIndex so that loop
        /// units such as OPT4301 can refer to the algorithm later.
        /// </summary>
        public void PutAlgorithms(List<BRARINIA.ZENRELIA.Data.Units.Algorithm> Algorithms, ref SSD.V13.Algorithm[] algs, StringConverter theStringConverter)
        {
            int ix = 0;
            foreach (var algorithm in Algorithms)
            {
                SmokeAlgorithm sa = algorithm as SmokeAlgorithm;
                FixedAlgorithm fa = algorithm as FixedAlgorithm;
                DiffFixedAlgorithm dfa = algorithm as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm cda = algorithm as CombinedDecisionAlgorithm;
                ClassicAlgorithm ca = algorithm as ClassicAlgorithm;
                // The first cast that matches wins. An algorithm of none of these classes gets no
                // Type, data or SSDIndex here, yet it still receives an abbreviation and advances
                // ix below when its AlgorithmType is not 4.
                if (sa != null)
                {
                    algorithm.SSDIndex = ix;
                    PutSmokeAlgorithm(sa, ref algs[ix]);
                }
                else
                    if (fa != null)
                {
                    algorithm.SSDIndex = ix;
                    PutFixedAlgorithm(fa, ref algs[ix]);
                }
                else
                        if (dfa != null)
                {
                    algorithm.SSDIndex = ix;
                    PutDiffFixedAlgorithm(dfa, ref algs[ix]);
                }
                else
                            if (cda != null)
                {
                    algorithm.SSDIndex = ix;
                    PutCombinedDecisionAlgorithm(cda, ref algs[ix]);
                }
                else
                               if (ca != null)
                {
                    algorithm.SSDIndex = ix;
                    PutClassicAlgorithm(ca, ref algs[ix]);
                }
                // An algorithm whose AlgorithmType is 4 does not advance ix. The next algorithm is
                // therefore written to the same slot, overwriting its data, and gets the same
                // SSDIndex.
                if (algorithm.AlgorithmType != 4)
                {// In the SSD, the subalgorithms (AlgorithmType=4) have no abbrevation in the non-subalgorithms defintion!
                    PutString(theStringConverter, algorithm.Abbreviation, ref algs[ix].Abbreviation, 6, true);
                    ix++;
                }
            }
        }

        /// <summary>
        /// Fills day D with one on/off pair per interval, putting interval d in element d of the
        /// hour and minute arrays, so the list must not be longer than those arrays. Bounds count
        /// five-minute steps from midnight: F = 102 gives 510 minutes, stored as hour 8 and minute
        /// 30. Elements beyond Intervals.Count are left untouched.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, ref SSD.V13.TimeChannel ssd, int D)
        {
            for (int d = 0; d < Intervals.Count; d++)
            {
                Interval i = Intervals[d];
                ssd.Day[D].HourOn[d] = (byte)((i.F * 5) / 60);
                ssd.Day[D].MinuteOn[d] = (byte)((i.F * 5) % 60);
                ssd.Day[D].HourOff[d] = (byte)((i.T * 5) / 60);
                ssd.Day[D].MinuteOff[d] = (byte)((i.T * 5) % 60);
            }
        }

        /// <summary>
        /// Days are stored with Monday at index 0 through Sunday at index 6, and the NH intervals
        /// at index 7.
        /// </summary>
        public void PutTimeChannel(InternalTimeChannel T, ref SSD.V13.TimeChannel ssd)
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
        /// Null entries are skipped without consuming a slot, so every channel after a null moves
        /// down one position in ssd.
        /// </summary>
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, ref SSD.V13.TimeChannel[] ssd)
        {
            int ix = 0;
            foreach (var itc in InternalTimeChannels)
                if (itc != null)
                    PutTimeChannel(itc, ref ssd[ix++]);
        }

        /// <summary>
        /// Each loop-unit writer places the unit at ssdlu[LU.Id], uses the same Id as its address,
        /// sets Type from eLoopUnitSSDType and fills the matching member of LoopUnitUnion.
        /// AlarmPoint.SSDIndex is read as it stands, so it must be set before this runs.
        /// </summary>
        public void PutMCP3333(MCP3333 LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ManualCallPoint3333;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        public void PutZI12821(ZI12821 theZI1, ref SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[theZI1.Id].Type = (ushort)eLoopUnitSSDType.ZoneInterface2335;
            ssdlu[theZI1.Id].Address = (ushort)theZI1.Id;
            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;
        }

        public void PutOPT4301(OPT4301 LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.OpticalSensor4301;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Algorithms are referenced by their table position from SSDIndex, set by
            // PutAlgorithms, while the alternative time channel is referenced by its Id.
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// This detector does not use the algorithm table. Instead, regular and alternative
        /// algorithm Ids 21 to 25 are turned into positions 0 to 4, so Id 23 becomes 2. Any other
        /// Id leaves the position at 0.
        /// </summary>
        public void PutAMD4400(AMD4400 LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            int RA = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 21: RA = 0; break;
                case 22: RA = 1; break;
                case 23: RA = 2; break;
                case 24: RA = 3; break;
                case 25: RA = 4; break;
            }
            int AA = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 21: AA = 0; break;
                case 22: AA = 1; break;
                case 23: AA = 2; break;
                case 24: AA = 3; break;
                case 25: AA = 4; break;
            }
            // Learning mode overrides both choices: the regular algorithm is stored as 5 and the
            // alternative as 0, whatever algorithms were selected.
            if (LU.AlgorithmData.LearningMode) { RA = 5; AA = 0; }
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AnalogMultiDetector4400;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (uint)RA;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (uint)AA;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
        }

        /// <summary>
        /// Chooses the record layout by OnlyHeatDetection. Heat-only units are written as a heat
        /// detector that refers to the algorithm table, and all others as a multi detector that
        /// uses fixed positions.
        /// </summary>
        public void PutAMD4400i(AMD4400i LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            if (LU.OnlyHeatDetection == true)
                PutHeat4400i(LU, ref ssdlu);
            else
                PutMulti4400i(LU, ref ssdlu);
        }

        /// <summary>
        /// Follows the same scheme as PutAMD4400, but maps algorithm Ids 29 to 33 to positions 0 to
        /// 4 and also writes the sequence number. Learning mode again forces 5 and 0.
        /// </summary>
        private static void PutMulti4400i(AMD4400i LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            int RA = 0;
            int AA = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 29: RA = 0; break;
                case 30: RA = 1; break;
                case 31: RA = 2; break;
                case 32: RA = 3; break;
                case 33: RA = 4; break;
            }
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 29: AA = 0; break;
                case 30: AA = 1; break;
                case 31: AA = 2; break;
                case 32: AA = 3; break;
                case 33: AA = 4; break;
            }
            if (LU.AlgorithmData.LearningMode) { RA = 5; AA = 0; }
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AnalogMultiDetector4400i;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (uint)RA;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (uint)AA;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Unlike the multi variant, the algorithms are referenced through SSDIndex, and no
        /// smoke-disable time channel is written.
        /// </summary>
        private void PutHeat4400i(AMD4400i LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AnalogHeatDetector4400i;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }


        /// <summary>
        /// Only the alarm point and the SmokeOnlyRequireCO flag are stored; no algorithm or time
        /// channel data is written for this type.
        /// </summary>
        public void PutCODetector(MultiDetectorWithCO4402 LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.MultiDetectorWithCO4402;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
        }

        /// <summary>
        /// Algorithm Ids 26 to 28 map to positions 0 to 2, other Ids give 0, and learning mode
        /// forces 5 and 0.
        /// </summary>
        public void PutOPT4401(OPT4401 LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            int RA = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 26: RA = 0; break;
                case 27: RA = 1; break;
                case 28: RA = 2; break;
            }
            int AA = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 26: AA = 0; break;
                case 27: AA = 1; break;
                case 28: AA = 2; break;
            }
            if (LU.AlgorithmData.LearningMode) { RA = 5; AA = 0; }
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AnalogPhotoelectricSmokeDetector4401;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (uint)RA;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (uint)AA;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Algorithm Ids 37 to 39 map to positions 0 to 2 in the same way, and the sequence number
        /// is written as well.
        /// </summary>
        public void PutOPT4401i(OPT4401i LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            int RA = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 37: RA = 0; break;
                case 38: RA = 1; break;
                case 39: RA = 2; break;
            }
            int AA = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 37: AA = 0; break;
                case 38: AA = 1; break;
                case 39: AA = 2; break;
            }
            if (LU.AlgorithmData.LearningMode) { RA = 5; AA = 0; }
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.OPT4401i;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (uint)RA;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (uint)AA;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Stores the alarm point and the UseExternalLine flag.
        /// </summary>
        public void PutADB2330(ADB2330 LU, ref SSD.V13.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AddressableDetectorBase2330;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }
    }
}
