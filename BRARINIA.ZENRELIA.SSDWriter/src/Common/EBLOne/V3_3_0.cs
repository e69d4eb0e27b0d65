/*
 * Copies the configuration model into the SSD record arrays of the EBLOne V3_3_0 layout: output
 * signal periods, outputs with their control expressions, detection algorithms, time channels and
 * several loop unit kinds. Each singular Put method fills one record passed by ref, while the
 * plural variants walk a list and place items in consecutive slots. Several writers store the slot
 * they chose back on the model object as SSDIndex, and later writers read that value as a
 * cross-reference. Signal periods and algorithms therefore have to be written before the outputs
 * and loop units that point at them. Control expressions are rewritten from infix text with quoted
 * names into reverse Polish records.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;

using BRARINIA.ZENRELIA.Types;

using BRARINIA.ZENRELIA.UnicodeCharacterTable;

using BRARINIA.ZENRELIA.Compiling;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
    public partial class V3_3_0 : ISSDWriter
    {
        /// <summary>
        /// Writes the periods in list order, so slot k holds the k-th period; ssdosps must have at
        /// least OSPS.Count elements or the indexing throws.
        /// </summary>
        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.OutputSignalPeriod[] ssdosps)
        {
            int I = 0;
            foreach (OutputSignalPeriod OSP in OSPS)
            {
                // The slot is recorded on the model so that PutOutput can later refer to this
                // period by position.
                OSP.SSDIndex = I;
                PutOutputSignalPeriod(OSP, ref ssdosps[I]);
                I++;
            }
        }
        /// <summary>
        /// Fills one output record; ControlExpressionIndex is the expression number chosen by
        /// PutOutputs and is replaced by 0 when the output belongs to a real group.
        /// </summary>
        public void PutOutput(Output O, int ControlExpressionIndex, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.ProgOutput ssdop)
        {
            // The model's type is stored shifted up by one, so a model type of 0 is written as 1.
            ssdop.Type = (O.Type + 1);
            ssdop.ControlExpression = (uint)(ControlExpressionIndex);
            ssdop.InterlockingIndex = (uint)O.InterlockingIndex;
            // Stores the period's slot plus one, so the period in slot 0 is written as 1; this
            // depends on PutOutputSignalPeriods having set SSDIndex first.
            ssdop.OutputSignalPeriod = (uint)((O.SignalPeriod.SSDIndex) + 1);
            ssdop.Supervised = O.IsSupervised();
            ssdop.SupervisedByEOL = O.IsSupervisedByEOL();
            // True only when the output object is a SupervisedVoltageOutput or a subclass of it.
            ssdop.VoltageOutput = ((O) is BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput);
            ssdop.Activation = O.Activation;
            // For outputs on a sounder or siren the text is the parent unit's name followed by the
            // output Id in parentheses, so several outputs of one unit get distinct texts.
            SounderOrSiren so = O.ParentLoopUnit as SounderOrSiren;
            if (so != null)
            {
                // Names longer than 37 characters are cut to 37 before the suffix is added; for
                // example a 45-character name and Id 12 give 37 characters plus "(12)", 41
                // characters in all, handed to PutString with a limit of 40.
                if (so.Name.Length > 37)
                {
                    PutString(UTF8, so.Name.Substring(0, 37) + string.Format("({0})", O.Id), ref ssdop.Text, 40, true);
                    BRARINIA.ZENRELIA.Debug.WriteLine("Putting text " + (so.Name.Substring(0, 37) + string.Format("({0})", O.Id)), "EBLOne SSDWriter", "PutOutput");
                }
                else
                {
                    PutString(UTF8, so.Name + string.Format("({0})", O.Id), ref ssdop.Text, 40, true);
                    BRARINIA.ZENRELIA.Debug.WriteLine("Putting text " + (so.Name + string.Format("({0})", O.Id)), "EBLOne SSDWriter", "PutOutput");
                }


            }
            else
            {
                PutString(UTF8, O.Name, ref ssdop.Text, 40, true);
                BRARINIA.ZENRELIA.Debug.WriteLine("Putting text " + (O.Name), "EBLOne SSDWriter", "PutOutput");
            }

            // Group membership wins over the expression: the expression reference is cleared and
            // the group Id is stored instead.
            if (O.Group.Id != OutputGroup.NoOutputGroupId)
            {
                ssdop.ControlExpression = 0;
                ssdop.ControlGroup = (ushort)O.Group.Id;
            }
        }

        /// <summary>
        /// Translates one infix control expression into consecutive records starting at slot ix and
        /// returns how many slots the caller should advance.
        /// </summary>
        public uint PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, uint ix, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.ControlExpression[] ssdexp)
        {
            // Quoted names are replaced by numbers before parsing; for example 'Night' for a time
            // channel with Id 3 becomes 3, while external faults, technical warnings and zone
            // groups are written as Id plus one.
            string Exp = theControlExpression;
            foreach (EBLObject TC in TimeChannels)
            {
                Exp = Exp.Replace("'" + TC.ToString() + "'", TC.Id.ToString());
            }

            foreach (EBLObject EF in ExternalFaults)
            {
                Exp = Exp.Replace("'" + EF.ToString() + "'", (EF.Id + 1).ToString());
            }

            foreach (EBLObject TW in TechnicalWarnings)
            {
                Exp = Exp.Replace("'" + TW.ToString() + "'", (TW.Id + 1).ToString());
            }

            // Zone groups come from the document itself rather than from a parameter.
            foreach (EBLObject ZG in _Document.ZoneGroups)
            {
                Exp = Exp.Replace("'" + ZG.ToString() + "'", (ZG.Id + 1).ToString());
            }

            Parser P = new Parser();
            // The parser turns the substituted text into a reverse Polish list of identifiers and
            // operators.
            List<Identifier> L = P.InfixToReversePolish(Exp);
            uint I = ix;
            uint N = 0;
            for (int i = 0; i < L.Count; i++)
            {
                Identifier E = L[i];

                // An operator reaches this branch only when it did not directly follow an operand,
                // and then it takes a slot of its own with no identifier; codes are 1 for &, 2 for
                // | and 3 for !.
                if (E.IsOperator)
                {
                    if (E.IdentifierString.Equals("&"))
                    {
                        ssdexp[ix].Operator = 1;
                    }
                    else if (E.IdentifierString.Equals("|"))
                    {
                        ssdexp[ix].Operator = 2;
                    }
                    else if (E.IdentifierString.Equals("!"))
                    {
                        ssdexp[ix].Operator = 3;
                    }
                }
                else
                {
                    // An operand stores its constant, and when the very next element is an
                    // operator that operator is folded into the same record and skipped; if the
                    // parser yields a b & for a & b, slot 0 holds a, and slot 1 holds b with
                    // operator 1.
                    ssdexp[ix].Identifier = (byte)E.SSDConstant;
                    if (i + 1 < L.Count)
                    {
                        Identifier NE = L[i + 1];
                        if (NE.IdentifierString.Equals("&"))
                        {
                            ssdexp[ix].Operator = 1;
                            i = i + 1;
                        }
                        else if (NE.IdentifierString.Equals("|"))
                        {
                            ssdexp[ix].Operator = 2;
                            i = i + 1;
                        }
                        else if (NE.IdentifierString.Equals("!"))
                        {
                            ssdexp[ix].Operator = 3;
                            i = i + 1;
                        }
                    }
                    
                    // Up to five parameters are copied, the first three as 16-bit values and the
                    // last two as bytes; Parse throws if a parameter text is not a number that
                    // fits the target type.
                    if (E.NumberOfParameters > 0)
                    {
                        ssdexp[ix].Parameter0 = UInt16.Parse(E.Parameters[0]);
                    }
                    if (E.NumberOfParameters > 1)
                    {
                        ssdexp[ix].Parameter1 = UInt16.Parse(E.Parameters[1]);
                    }
                    if (E.NumberOfParameters > 2)
                    {
                        ssdexp[ix].Parameter2 = UInt16.Parse(E.Parameters[2]);
                    }
                    if (E.NumberOfParameters > 3)
                    {
                        ssdexp[ix].Parameter3 = byte.Parse(E.Parameters[3]);
                    }
                    if (E.NumberOfParameters > 4)
                    {
                        ssdexp[ix].Parameter4 = byte.Parse(E.Parameters[4]);
                    }
                }
                // Each loop pass uses exactly one slot, whether it held an operand, an operand
                // with a folded operator, or a lone operator.
                ix = ix + 1;
            }
            N = ix - I;
            // The result is the count of records written plus one, so the next expression starts
            // one slot after this one ends; in the a & b example two records are written and 3 is
            // returned.
            return N + 1;
        }
        /// <summary>
        /// Writes outputs in list order into consecutive slots. Outputs with neither a group nor a
        /// control expression are skipped and take no slot. The value n numbers the written expressions
        /// from 1; grouped outputs write none and take no number.
        /// </summary>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.ProgOutput[] ssdop, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.ControlExpression[] ssdexp)
        {
            // i is the next free expression slot, n the next expression number starting at 1, and
            // j the next output slot.
            uint i = 0;
            int n = 1;
            int j = 0;
            foreach (Output O in Outputs)
            {
                if (O.IsInOutputGroup)
                {
                    // Grouped outputs receive the current n without consuming it; PutOutput then
                    // clears that reference when the group Id is a real group.
                    PutOutput(O, n, ref ssdop[j++]);
                }
                else if (O.HasControlExpression)
                {
                    PutOutput(O, n++, ref ssdop[j++]);
                    // The expression is written after its output, starting at slot i, and i
                    // advances by the returned size.
                    i += PutControlExpression(O.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, i, ref ssdexp);
                }
            }
        }

        /// <summary>
        /// Smoke algorithms use type code 1; each setting is narrowed to a byte.
        /// </summary>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.Algorithm ssdalg)
        {
            ssdalg.Type = (ushort)1;

            ssdalg._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
        }
        /// <summary>
        /// Fixed heat algorithms use type code 2 and carry only three levels.
        /// </summary>
        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.Algorithm ssdalg)
        {
            ssdalg.Type = (ushort)2;

            ssdalg._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
        }
        /// <summary>
        /// Differential-fixed algorithms use type code 3; the rise time field is filled from
        /// DeltaValueForStepDown.
        /// </summary>
        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.Algorithm ssdalg)
        {
            ssdalg.Type = (ushort)3;

            ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            ssdalg._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
        }
        /// <summary>
        /// Combined decision algorithms use type code 4 and store both smoke offsets and heat
        /// levels.
        /// </summary>
        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.Algorithm ssdalg)
        {
            ssdalg.Type = (ushort)4;

            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;

        }
        /// <summary>
        /// Classic algorithms use type code 5 and add a sampling interval to the smoke offsets.
        /// </summary>
        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.Algorithm ssdalg)
        {
            ssdalg.Type = (ushort)5;

            ssdalg._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;

        }
        /// <summary>
        /// Writes algorithms in list order and records each slot as SSDIndex for loop units such as
        /// OPT4301 and the 4400i heat detector that reference algorithms by position.
        /// </summary>
        public void PutAlgorithms(List<Algorithm> Algorithms, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.Algorithm[] algs, StringConverter theStringConverter)
        {
            int i = 0;
            foreach (Algorithm Alg in Algorithms)
            {
                SmokeAlgorithm SmokeAlg = Alg as SmokeAlgorithm;
                FixedAlgorithm FixedAlg = Alg as FixedAlgorithm;
                DiffFixedAlgorithm DiffFixedAlg = Alg as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm CombinedDecAlg = Alg as CombinedDecisionAlgorithm;
                ClassicAlgorithm ClassicAlg = Alg as ClassicAlgorithm;

                // The first matching kind wins; an algorithm of none of these kinds gets no
                // SSDIndex and no kind-specific fields.
                if (SmokeAlg != null)
                {
                    Alg.SSDIndex = i;
                    PutSmokeAlgorithm(SmokeAlg, ref algs[i]);
                }
                else if (FixedAlg != null)
                {
                    Alg.SSDIndex = i;
                    PutFixedAlgorithm(FixedAlg, ref algs[i]);
                }
                else if (DiffFixedAlg != null)
                {
                    Alg.SSDIndex = i;
                    PutDiffFixedAlgorithm(DiffFixedAlg, ref algs[i]);
                }
                else if (CombinedDecAlg != null)
                {
                    Alg.SSDIndex = i;
                    PutCombinedDecisionAlgorithm(CombinedDecAlg, ref algs[i]);
                }
                else if (ClassicAlg != null)
                {
                    Alg.SSDIndex = i;
                    PutClassicAlgorithm(ClassicAlg, ref algs[i]);
                }
                // Only algorithms whose AlgorithmType is not 4 get an abbreviation and advance i;
                // for type 4 the slot is not advanced, so the next algorithm is written to the
                // same slot and receives the same index.
                if (Alg.AlgorithmType != 4)
                {
                    PutString(theStringConverter, Alg.Abbreviation, ref algs[i].Abbreviation, 6, true);
                    ++i;
                }
            }
        }
        /// <summary>
        /// Writes the intervals of one day into day row D, interval k going to position k of the on
        /// and off arrays.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.TimeChannel ssd, int D)
        {
            for (int i = 0; i < Intervals.Count; ++i)
            {
                Interval M = Intervals[i];
                // Interval bounds count 5-minute steps from midnight; for example F = 99 is 495
                // minutes, giving hour 8 and minute 15.
                ssd.Day[D].HourOn[i] = (byte)((M.F * 5) / 60);
                ssd.Day[D].MinuteOn[i] = (byte)((M.F * 5) % 60);
                ssd.Day[D].HourOff[i] = (byte)((M.T * 5) / 60);
                ssd.Day[D].MinuteOff[i] = (byte)((M.T * 5) % 60);
            }
        }
        /// <summary>
        /// Rows 0 to 6 hold Monday to Sunday and row 7 holds the NH intervals.
        /// </summary>
        public void PutTimeChannel(InternalTimeChannel T, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.TimeChannel ssd)
        {
            ssd.ManualActivationOnly = T.ManualActivationOnly;
            PutString(UTF8, T.Name, ref ssd.Text, 40, true);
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
        /// Null channels are skipped without using a slot, so later channels close up and slot
        /// numbers can differ from list positions.
        /// </summary>
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.TimeChannel[] ssd)
        {
            int i = 0;
            foreach (InternalTimeChannel T in InternalTimeChannels)
            {
                if (T == null)
                {
                    continue;
                }

                PutTimeChannel(T, ref ssd[i++]);

            }
        }


        /// <summary>
        /// Loop unit records are indexed by the unit's Id, which is also written as its address;
        /// the alarm point is referenced through its SSDIndex.
        /// </summary>
        public void PutMCP3333(MCP3333 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)2;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)(LU.AlarmPoint.SSDIndex);
        }
        /// <summary>
        /// Written with type code 36 into the ZoneInterface2335 part of the union.
        /// </summary>
        public void PutZI12821(ZI12821 theZI1, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[theZI1.Id].Type = (ushort)36;
            ssdlu[theZI1.Id].Address = (ushort)theZI1.Id;
            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)(theZI1.AlarmPoint.SSDIndex);
        }
        /// <summary>
        /// Algorithms are referenced by the SSDIndex that PutAlgorithms assigned, while the
        /// alternative-algorithm time channel is referenced by its Id.
        /// </summary>
        public void PutOPT4301(OPT4301 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)9;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort)(LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (ushort)(LU.AlgorithmData.RegularAlgorithm.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (ushort)(LU.AlgorithmData.AlternativeAlgorithm.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort)(LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
        }
        /// <summary>
        /// Unlike OPT4301, this unit stores an algorithm number derived from the algorithm Id
        /// rather than a slot reference.
        /// </summary>
        public void PutAMD4400(AMD4400 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            int RegAlgTyp = 0;

            // Ids 21 to 25 map to 0 to 4; any other Id leaves 0, so for example Id 23 gives 2.
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 21:
                    RegAlgTyp = 0;
                    break;
                case 22:
                    RegAlgTyp = 1;
                    break;
                case 23:
                    RegAlgTyp = 2;
                    break;
                case 24:
                    RegAlgTyp = 3;
                    break;
                case 25:
                    RegAlgTyp = 4;
                    break;
            }

            int AltAlgTyp = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 21:
                    AltAlgTyp = 0;
                    break;
                case 22:
                    AltAlgTyp = 1;
                    break;
                case 23:
                    AltAlgTyp = 2;
                    break;
                case 24:
                    AltAlgTyp = 3;
                    break;
                case 25:
                    AltAlgTyp = 4;
                    break;
            }

            // Learning mode overrides both mappings, forcing the regular algorithm to 5 and the
            // alternative to 0.
            if (LU.AlgorithmData.LearningMode)
            {
                RegAlgTyp = 5;
                AltAlgTyp = 0;
            }



            // Written with type code 38, with a separate time channel Id that disables smoke
            // detection.
            ssdlu[LU.Id].Type = (ushort)38;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (ushort)(LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (ushort)RegAlgTyp;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (ushort)AltAlgTyp;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (ushort)(LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (ushort)(LU.SmokeDetectorDisableTimeChannel.Id);

        }
        public void PutAMD4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {



            // A heat-only 4400i is written as a heat detector record, type 60; otherwise it
            // becomes a multi-detector record, type 59.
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
        /// Same scheme as PutAMD4400 but with Ids 29 to 33 mapping to 0 to 4, plus the unit's
        /// sequence number.
        /// </summary>
        private static void PutMulti4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            int RegAlgTyp = 0;

            int AltAlgTyp = 0;

            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 29:
                    RegAlgTyp = 0;
                    break;
                case 30:
                    RegAlgTyp = 1;
                    break;
                case 31:
                    RegAlgTyp = 2;
                    break;
                case 32:
                    RegAlgTyp = 3;
                    break;
                case 33:
                    RegAlgTyp = 4;
                    break;
            }
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 29:
                    AltAlgTyp = 0;
                    break;
                case 30:
                    AltAlgTyp = 1;
                    break;
                case 31:
                    AltAlgTyp = 2;
                    break;
                case 32:
                    AltAlgTyp = 3;
                    break;
                case 33:
                    AltAlgTyp = 4;
                    break;
            }


            if (LU.AlgorithmData.LearningMode)
            {
                RegAlgTyp = 5;
                AltAlgTyp = 0;
            }


            ssdlu[LU.Id].Type = (ushort)59;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (ushort)(LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (ushort)RegAlgTyp;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (ushort)AltAlgTyp;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (ushort)(LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (ushort)(LU.SmokeDetectorDisableTimeChannel.Id);
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;

        }

        /// <summary>
        /// The heat variant references algorithms by their SSDIndex, so PutAlgorithms must already
        /// have run.
        /// </summary>
        private void PutHeat4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)60;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint = (ushort)(LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm = (ushort)(LU.AlgorithmData.RegularAlgorithm.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm = (ushort)(LU.AlgorithmData.AlternativeAlgorithm.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC = (ushort)(LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;

        }

        /// <summary>
        /// Written with type code 46; only the alarm point and the CO requirement flag are stored.
        /// </summary>
        public void PutCODetector(MultiDetectorWithCO4402 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)46;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (ushort)(LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;

        }
        /// <summary>
        /// Ids 26 to 28 map to 0 to 2 and any other Id leaves 0; learning mode again forces 5 and
        /// 0.
        /// </summary>
        public void PutOPT4401(OPT4401 LU, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.LoopUnit[] ssdlu)
        {
            int RegAlgTyp = 0;

            int AltAlgTyp = 0;

            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 26:
                    RegAlgTyp = 0;
                    break;
                case 27:
                    RegAlgTyp = 1;
                    break;
                case 28:
                    RegAlgTyp = 2;
                    break;
            }
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 26:
                    AltAlgTyp = 0;
                    break;
                case 27:
                    AltAlgTyp = 1;
                    break;
                case 28:
                    AltAlgTyp = 2;
                    break;
            }

            if (LU.AlgorithmData.LearningMode)
            {
                RegAlgTyp = 5;
                AltAlgTyp = 0;
            }


            ssdlu[LU.Id].Type = (ushort)39;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (ushort)(LU.AlarmPoint.SSDIndex);
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (ushort)RegAlgTyp;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (ushort)AltAlgTyp;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (ushort)(LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id);
        }
    }
}
