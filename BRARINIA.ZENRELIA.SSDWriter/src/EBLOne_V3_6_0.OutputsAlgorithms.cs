/*
 * Copies the configuration model into the fixed-layout records of the SSD image: output signal
 * periods, outputs with their control expressions, detection algorithms, time channels and a set
 * of loop-unit types. Each singular Put method fills one record passed by ref, and each plural
 * method walks a list and fills consecutive array slots. Some methods store the slot they used in
 * the model object's SSDIndex, and later writers read those indexes back as references. PutOutput
 * reads the signal period's SSDIndex, and the OPT4301 and 4400i heat writers read algorithm
 * SSDIndex values, so PutOutputSignalPeriods and PutAlgorithms must run first. Loop units are
 * stored at the slot given by their own Id, which is also written as their address.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_6_0;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using AMD4400 = BRARINIA.ZENRELIA.Data.Units.AMD4400;
using AMD4400i = BRARINIA.ZENRELIA.Data.Units.AMD4400i;
using CombinedDecisionAlgorithm = BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm;
using Algorithm = BRARINIA.ZENRELIA.Data.Units.Algorithm;
using OutputSignalPeriod = BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod;
using SSDAlgorithm = BRARINIA.ZENRELIA.SSD.V3_6_0.Algorithm;
using SSDOutputSignalPeriod = BRARINIA.ZENRELIA.SSD.V3_6_0.OutputSignalPeriod;
using ClassicAlgorithm = BRARINIA.ZENRELIA.Data.Units.ClassicAlgorithm;
using DiffFixedAlgorithm = BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm;
using FixedAlgorithm = BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm;
using SmokeAlgorithm = BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_6_0 : ISSDWriter
    {
        #region Public Methods

        public void PutOutputSignalPeriod(OutputSignalPeriod osp, ref SSDOutputSignalPeriod ssdosp)
        {
            // All four timing values are copied first, and the switch below then zeroes the ones
            // the period type does not use. A Type outside 0 to 6 keeps all four copied values.
            ssdosp.DelayTime      = (ushort) osp.DelayTime;
            ssdosp.PulseWidth     = (ushort) osp.PulseLength;
            ssdosp.RepeatTime     = (ushort) osp.PulseOff;
            ssdosp.OffDelayTime   = (ushort) osp.DeActivation;

            switch (osp.Type)
            {
                // Type 0 clears every timing value.
                case 0:
                    ssdosp.DelayTime      = 0;
                    ssdosp.PulseWidth     = 0;
                    ssdosp.RepeatTime     = 0;
                    ssdosp.OffDelayTime   = 0;
                    break;

                // Type 1 keeps only PulseWidth and RepeatTime.
                case 1:
                    ssdosp.DelayTime      = 0;
                    ssdosp.OffDelayTime   = 0;
                    break;

                // Type 2 keeps only PulseWidth.
                case 2:
                    ssdosp.DelayTime      = 0;
                    ssdosp.RepeatTime     = 0;
                    ssdosp.OffDelayTime   = 0;
                    break;

                // Type 3 keeps only DelayTime.
                case 3:
                    ssdosp.PulseWidth     = 0;
                    ssdosp.RepeatTime     = 0;
                    ssdosp.OffDelayTime   = 0;
                    break;

                // Type 4 keeps everything except OffDelayTime.
                case 4:
                    ssdosp.OffDelayTime   = 0;
                    break;

                // Type 5 keeps DelayTime and PulseWidth.
                case 5:
                    ssdosp.RepeatTime     = 0;
                    ssdosp.OffDelayTime   = 0;
                    break;

                // Type 6 keeps only OffDelayTime.
                case 6:
                    ssdosp.DelayTime      = 0;
                    ssdosp.PulseWidth     = 0;
                    ssdosp.RepeatTime     = 0;
                    break;
            }
        }

        /// <summary>
        /// Writes the periods in list order into ssdosps from slot 0. The array must hold at least
        /// OSPS.Count records, or indexing throws. The slot of each period is remembered, because
        /// PutOutput later refers to a period by that slot.
        /// </summary>
        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS, ref SSDOutputSignalPeriod[] ssdosps)
        {
            int ix = 0;

            foreach (OutputSignalPeriod o in OSPS)
            {
                /* Save output id */
                o.SSDIndex = ix;

                // ix is both the array slot and the stored SSDIndex, so the two stay equal for
                // every period.
                PutOutputSignalPeriod(o, ref ssdosps[ix]);
                ix++;
            }
        }

        /// <summary>
        /// Fills one output record. ControlExpressionIndex is the number PutOutputs gives this
        /// output's expression, and it is overridden with zero when the output belongs to a group.
        /// </summary>
        public void PutOutput(Output       O,
                                          int          ControlExpressionIndex,
                                          ref ProgOutputEBLOne ssdop)
        {
            // Both the type and the signal-period reference are written one-based. For example, a
            // period stored at SSDIndex 0 is referenced as 1.
            ssdop.Type                 = O.Type + 1;
            ssdop.ControlExpression    = (uint) ControlExpressionIndex;
            ssdop.InterlockingIndex    = (uint) O.InterlockingIndex;
            // Requires PutOutputSignalPeriods to have run already, so that SSDIndex holds the
            // period's slot.
            ssdop.OutputSignalPeriod   = (uint) (O.SignalPeriod.SSDIndex + 1);
            ssdop.Supervised           = O.IsSupervised();
            ssdop.SupervisedByEOL      = O.IsSupervisedByEOL();
            ssdop.VoltageOutput        = O is SupervisedVoltageOutput;
            ssdop.Activation           = O.Activation;

            // A grouped output is driven by its group, so the expression reference is cleared and
            // the group id is written instead.
            if (O.Group.Id != OutputGroup.NoOutputGroupId)
            {
                ssdop.ControlExpression            = 0;
                ssdop.ControlGroup                 = (ushort) O.Group.Id;
            }

            // Outputs on a sounder or siren are labelled with the parent unit's name followed by
            // the output id in parentheses, so that several outputs of one unit can be told apart.
            if (O.ParentLoopUnit is SounderOrSiren sirenOrSounder)
            {
                // Names longer than 37 characters are cut to 37 before the suffix is appended. For
                // example, a 50-character name on output 7 becomes its first 37 characters plus
                // "(7)", which is exactly 40 characters.
                if (sirenOrSounder.Name.Length > 37)
                {
                    PutString(UTF8,
                        sirenOrSounder.Name.Substring(0, 37) + $"({O.Id})",
                        ref ssdop.Text,
                        40,
                        true);

                    ZENRELIA.Debug.WriteLine("Putting text " + sirenOrSounder.Name.Substring(0, 37) + $"({O.Id})", "EBLOne SSDWriter", $"{nameof(PutOutput)}");
                }
                else
                {
                    PutString(UTF8, sirenOrSounder.Name + $"({O.Id})", ref ssdop.Text, 40, true);
                    ZENRELIA.Debug.WriteLine("Putting text " + sirenOrSounder.Name + $"({O.Id})", "EBLOne SSDWriter", $"{nameof(PutOutput)}");
                }
            }
            else
            {
                PutString(UTF8, O.Name, ref ssdop.Text, 40, true);
                ZENRELIA.Debug.WriteLine("Putting text " + O.Name, "EBLOne SSDWriter", $"{nameof(PutOutput)}");
            }

            if (O.Group.Id != OutputGroup.NoOutputGroupId)
            {
                ssdop.ControlExpression = 0;
                ssdop.ControlGroup      = (ushort) O.Group.Id;
            }
        }

        /// <summary>
        /// Writes one control expression as a run of records starting at slot ix and returns how
        /// far the caller should advance ix. Object names quoted in the expression are first
        /// replaced by their numeric ids, then the text is converted to reverse Polish notation and
        /// each token is encoded.
        /// </summary>
        public uint PutControlExpression(string            theControlExpression,
                                                         List<EBLObject> TimeChannels,
                                                         List<EBLObject> ExternalFaults,
                                                         List<EBLObject> TechnicalWarnings,
                                                         uint            ix,
                                                         ref ControlExpression[]   ssdexp)
        {
            var predicate = theControlExpression;
            List<Identifier> thePolishNotation;

            // Time channels are replaced by their Id unchanged, while external faults, technical
            // warnings and zone groups below are replaced by Id + 1. Each match is on the object's
            // string form wrapped in single quotes.
            foreach (EBLObject TimeChannel in TimeChannels)
            {
                predicate = predicate.Replace($"'{TimeChannel}'", TimeChannel.Id.ToString());
            }

            foreach (EBLObject ExternalFault in ExternalFaults)
            {
                predicate = predicate.Replace($"'{ExternalFault}'", (ExternalFault.Id + 1).ToString());
            }

            foreach (EBLObject TechnicalWarning in TechnicalWarnings)
            {
                predicate = predicate.Replace($"'{TechnicalWarning}'",
                    (TechnicalWarning.Id + 1).ToString());
            }

            // Zone groups come from the document itself rather than from a parameter.
            foreach (EBLObject ZoneGroup in _Document.ZoneGroups)
            {
                predicate = predicate.Replace($"'{ZoneGroup}'", (ZoneGroup.Id + 1).ToString());
            }

            Parser thePredicateParser = new Parser();

            thePolishNotation = thePredicateParser.InfixToReversePolish(predicate);

            uint ixStart = ix;

            // Each operand gets one record. An operator that directly follows an operand is merged
            // into that operand's record and skipped by the extra i++. An operator that follows
            // another operator gets a record of its own. For example, "a & b" gives "a b &", which
            // becomes record 0 for a with no operator and record 1 for b with operator 1.
            for (var i = 0; i < thePolishNotation.Count; i++)
            {
                var I = thePolishNotation[i];
                // Operator codes are 1 for &, 2 for | and 0 for !. Any other operator string
                // leaves Operator unset but still takes a record, because ix advances anyway.
                if (I.IsOperator)
                {
                    if (I.IdentifierString == "&")
                    {
                        ssdexp[ix].Operator = 1;
                    }
                    else if (I.IdentifierString == "|")
                    {
                        ssdexp[ix].Operator = 2;
                    }
                    else if (I.IdentifierString == "!")
                    {
                        ssdexp[ix].Operator = 3;
                    }
                }
                else
                {
                    // The identifier code is truncated to a byte.
                    ssdexp[ix].Identifier = (byte) I.SSDConstant;
                    if (i + 1 < thePolishNotation.Count)
                    {
                        var nextIdentifier = thePolishNotation[i + 1];
                        if (nextIdentifier.IdentifierString == "&")
                        {
                            ssdexp[ix].Operator = 1;
                            i++;
                        }
                        else if (nextIdentifier.IdentifierString == "|")
                        {
                            ssdexp[ix].Operator = 2;
                            i++;
                        }
                        else if (nextIdentifier.IdentifierString == "!")
                        {
                            ssdexp[ix].Operator = 3;
                            i++;
                        }
                    }

                    // Up to five parameters are parsed from text. The first three must fit in a
                    // ushort and the last two in a byte, or Parse throws.
                    if (I.NumberOfParameters > 0)
                    {
                        ssdexp[ix].Parameter0 = ushort.Parse(I.Parameters[0]);
                    }

                    if (I.NumberOfParameters > 1)
                    {
                        ssdexp[ix].Parameter1 = ushort.Parse(I.Parameters[1]);
                    }

                    if (I.NumberOfParameters > 2)
                    {
                        ssdexp[ix].Parameter2 = ushort.Parse(I.Parameters[2]);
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

                ix++;
            }

            // The result is one more than the number of records written. For example, "a & b"
            // writes 2 records and returns 3, so the next expression starts one slot after the end
            // of this one.
            return ix - ixStart + 1;
        }

        /// <summary>
        /// Writes output records in list order into consecutive ssdop slots, together with their
        /// expressions in ssdexp. An output that is neither grouped nor has a control expression
        /// gets no record at all, so ssdop slots do not line up with positions in Outputs.
        /// </summary>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels,
                                          List<EBLObject> ExternalFaults, List<EBLObject>
                                              TechnicalWarnings, ref ProgOutputEBLOne[] ssdop,
                                          ref ControlExpression[] ssdexp)
        {
            uint ix = 0;
            // Expression numbering starts at 1 and counts the written expressions only; grouped
            // outputs write none and consume no number (PutOutput clears their reference to zero).
            int ExpressionCount = 1;
            // ix2 is the next free output record. ix is the next free expression record.
            int ix2 = 0;

            foreach (Output O in Outputs)
            {
                if (O.IsInOutputGroup)
                {
                    // The current ExpressionCount is passed but not consumed, because PutOutput
                    // replaces it with zero for grouped outputs.
                    PutOutput(O, ExpressionCount, ref ssdop[ix2++]);
                }
                else
                {
                    if (O.HasControlExpression)
                    {
                        // The expression number given to the output and the records written into
                        // ssdexp advance together, so the Nth written expression is numbered N.
                        PutOutput(O, ExpressionCount++, ref ssdop[ix2++]);
                        ix += PutControlExpression(O.ControlExpression, TimeChannels,
                            ExternalFaults, TechnicalWarnings, ix, ref ssdexp);
                    }
                }
            }
        }

        /// <summary>
        /// Type 1. The model values are cast to byte, so each must lie between 0 and 255 to be
        /// stored unchanged.
        /// </summary>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, ref SSDAlgorithm ssdalg)
        {
            ssdalg.Type                         = 1;
            ssdalg._Algorithm.Smoke.PreAlarmOffset        = (byte) theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset           = (byte) theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset  = (byte) theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset     = (byte) theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep               = (byte) theAlgorithm.Step;
        }

        /// <summary>
        /// Type 2, with three heat levels stored as bytes.
        /// </summary>
        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref SSDAlgorithm ssdalg)
        {
            ssdalg.Type                         = 2;
            ssdalg._Algorithm.Fixed.PreAlarmLevel         = (byte) theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Fixed.AlarmLevel            = (byte) theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel       = (byte) theAlgorithm.LevelHeavyHeat;
        }

        /// <summary>
        /// Type 3. It stores the fixed levels plus RiseTime, taken from DeltaValueForStepDown, and
        /// StepDown.
        /// </summary>
        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref SSDAlgorithm ssdalg)
        {
            ssdalg.Type                         = 3;
            ssdalg._Algorithm.DiffFixed.PreAlarmLevel    = (byte) theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel       = (byte) theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel  = (byte) theAlgorithm.LevelHeavyHeat;
            ssdalg._Algorithm.DiffFixed.RiseTime         = (byte) theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown         = (byte) theAlgorithm.StepDown;
        }

        /// <summary>
        /// Type 4. It combines the smoke offsets and the heat levels in one record.
        /// </summary>
        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref SSDAlgorithm ssdalg)
        {
            ssdalg.Type                         = 4;
            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (byte) theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset    = (byte) theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel   = (byte) theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel      = (byte) theAlgorithm.LevelAlarm;
        }

        /// <summary>
        /// Type 5.
        /// </summary>
        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref SSDAlgorithm ssdalg)
        {
            ssdalg.Type                         = 5;
            ssdalg._Algorithm.Classic.PreAlarmOffset       = (byte) theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset          = (byte) theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (byte) theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval    = (byte) theAlgorithm.SampleInterval;
        }

        /// <summary>
        /// Writes algorithms into consecutive slots and records each slot in SSDIndex for the
        /// loop-unit writers. An algorithm of none of the five handled classes gets no record
        /// fields and no SSDIndex, but it still receives an abbreviation and uses up a slot.
        /// </summary>
        public void PutAlgorithms(List<Algorithm> Algorithms, ref SSDAlgorithm[] algs,
            StringConverter theStringConverter)
        {
            int ix = 0;

            foreach (Algorithm A in Algorithms)
            {
                if (A is SmokeAlgorithm smokeAlg)
                {
                    A.SSDIndex = ix;
                    PutSmokeAlgorithm(smokeAlg, ref algs[ix]);
                }
                else if (A is FixedAlgorithm fixedAlg)
                {
                    A.SSDIndex = ix;
                    PutFixedAlgorithm(fixedAlg, ref algs[ix]);
                }
                else if (A is DiffFixedAlgorithm diffFixAlg)
                {
                    A.SSDIndex = ix;
                    PutDiffFixedAlgorithm(diffFixAlg, ref algs[ix]);
                }
                else if (A is CombinedDecisionAlgorithm combinedAlg)
                {
                    A.SSDIndex = ix;
                    PutCombinedDecisionAlgorithm(combinedAlg, ref algs[ix]);
                }
                else if (A is ClassicAlgorithm classicAlg)
                {
                    A.SSDIndex = ix;
                    PutClassicAlgorithm(classicAlg, ref algs[ix]);
                }

                // An algorithm whose AlgorithmType is 4 does not advance ix. The next algorithm is
                // therefore written into the same slot, and its fields and abbreviation replace
                // the ones just written there.
                if (A.AlgorithmType != 4) // Algorithm 4 must not be exported!
                {
                    // The abbreviation is limited to 6 characters.
                    PutString(theStringConverter, A.Abbreviation, ref algs[ix].Abbreviation, 6, true);
                    ix++;
                }
            }
        }

        /// <summary>
        /// Fills day D of the time channel, using one on/off pair per interval. Interval H goes
        /// into position H of the hour and minute arrays, so Intervals.Count must not exceed their
        /// length, or indexing throws.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, ref TimeChannelEBLOne ssd,
                                      int             D)
        {

            for (int H = 0; H < Intervals.Count; H++)
            {
                Interval I = Intervals[H];

                // F and T count 5-minute steps from midnight. For example, F = 102 is 510 minutes,
                // which gives HourOn 8 and MinuteOn 30.
                ssd.Day[D].HourOn[H]    = (byte) ((I.F * 5) / 60);
                ssd.Day[D].MinuteOn[H]  = (byte) ((I.F * 5) % 60);
                ssd.Day[D].HourOff[H]   = (byte) ((I.T * 5) / 60);
                ssd.Day[D].MinuteOff[H] = (byte) ((I.T * 5) % 60);
            }
        }

        public void PutTimeChannel(InternalTimeChannel  T,
                                          ref TimeChannelEBLOne ssd)
        {
            // The channel name is limited to 40 characters.
            ssd.ManualActivationOnly = T.ManualActivationOnly;
            PutString(UTF8, T.Name, ref ssd.Text, 40, true);
            // Days go into slots 0 to 6 from Monday to Sunday, and NHIntervals goes into slot 7.
            PutTimeChannelDay(T.MondayIntervals,    ref ssd, 0);
            PutTimeChannelDay(T.TuesdayIntervals,   ref ssd, 1);
            PutTimeChannelDay(T.WednesdayIntervals, ref ssd, 2);
            PutTimeChannelDay(T.ThursdayIntervals,  ref ssd, 3);
            PutTimeChannelDay(T.FridayIntervals,    ref ssd, 4);
            PutTimeChannelDay(T.SaturdayIntervals,  ref ssd, 5);
            PutTimeChannelDay(T.SundayIntervals,    ref ssd, 6);
            PutTimeChannelDay(T.NHIntervals,        ref ssd, 7);
        }

        /// <summary>
        /// Null entries are skipped without using a slot, so written channels are packed from slot
        /// 0 in list order.
        /// </summary>
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels,
                                               ref TimeChannelEBLOne[]   ssd)
        {
            var ssdIndex = 0;

            foreach (InternalTimeChannel internalTimeChannel in InternalTimeChannels)
            {
                if (internalTimeChannel != null)
                {
                    PutTimeChannel(internalTimeChannel, ref ssd[ssdIndex++]);
                }
            }
        }

        /* #################### ELEMENTBUS LOOP UNITS ######################## */

        public void PutMCP3333(MCP3333             LU,
                                          ref LoopUnitEBLOne[] ssdlu)
        {
            // The unit's Id is both its array slot and its address, so ssdlu must be longer than
            // the highest Id. The alarm point is referenced by its SSDIndex.
            ssdlu[LU.Id].Type                                     = 2;
            ssdlu[LU.Id].Address                                  = (ushort) LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort) LU.AlarmPoint.SSDIndex;
        }

        public void PutZI12821(ZI12821 theZI1, ref LoopUnitEBLOne[] ssdlu)
        {
            // Type 36. It is laid out like the manual call point, with the unit's Id as slot and
            // address and the alarm point referenced by SSDIndex.
            ssdlu[theZI1.Id].Type                           = 36;
            ssdlu[theZI1.Id].Address                        = (ushort) theZI1.Id;
            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort) theZI1.AlarmPoint.SSDIndex;
        }

        public void PutOPT4301(OPT4301            LU,
                                          ref LoopUnitEBLOne[] ssdlu)
        {
            // Type 9. The regular and alternative algorithms are referenced by the slots
            // PutAlgorithms recorded, while the time channel that switches to the alternative
            // algorithm is referenced by its Id.
            ssdlu[LU.Id].Type                                    = 9;
            ssdlu[LU.Id].Address                                 = (ushort) LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort) LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm  = (ushort) LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm   = (ushort) LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort) LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// The 4400 stores its algorithms as a position within a fixed range of algorithm ids
        /// rather than as an SSDIndex.
        /// </summary>
        public void PutAMD4400(AMD4400             LU,
                                          ref LoopUnitEBLOne[] ssdlu)
        {
            int alg = 0;

            // Ids 21 to 25 map to 0 to 4. For example, Id 23 gives 2. Any other id leaves 0.
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 21:
                    alg = 0;
                    break;

                case 22:
                    alg = 1;
                    break;

                case 23:
                    alg = 2;
                    break;

                case 24:
                    alg = 3;
                    break;

                case 25:
                    alg = 4;
                    break;
            }

            var altAlg = 0;

            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 21:
                    altAlg = 0;
                    break;

                case 22:
                    altAlg = 1;
                    break;

                case 23:
                    altAlg = 2;
                    break;

                case 24:
                    altAlg = 3;
                    break;

                case 25:
                    altAlg = 4;
                    break;
            }

            // Learning mode overrides both choices, with the regular algorithm set to 5 and the
            // alternative to 0.
            if (LU.AlgorithmData.LearningMode)
            {
                alg    = 5;
                altAlg = 0;
            }

            // Type 38. It also carries a time channel that disables smoke detection.
            ssdlu[LU.Id].Type                                     = 38;
            ssdlu[LU.Id].Address                                  = (ushort) LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint    = (ushort) LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm     = (ushort) alg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm  = (ushort) altAlg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC     = (ushort) LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (ushort) LU.SmokeDetectorDisableTimeChannel.Id;
        }

        /// <summary>
        /// Units with OnlyHeatDetection set are written as the heat record, type 60. All others are
        /// written as the multi-detector record, type 59.
        /// </summary>
        public void PutAMD4400i(AMD4400i           LU,
                                           ref LoopUnitEBLOne[] ssdlu)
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

        private static void PutMulti4400i(AMD4400i LU, ref LoopUnitEBLOne[] ssdlu)
        {
            var alg = 0;

            // Same scheme as the 4400 but over ids 29 to 33. For example, Id 31 gives 2, and any
            // other id leaves 0.
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 29:
                    alg = 0;
                    break;

                case 30:
                    alg = 1;
                    break;

                case 31:
                    alg = 2;
                    break;

                case 32:
                    alg = 3;
                    break;

                case 33:
                    alg = 4;
                    break;
            }

            var altAlg = 0;

            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 29:
                    altAlg = 0;
                    break;

                case 30:
                    altAlg = 1;
                    break;

                case 31:
                    altAlg = 2;
                    break;

                case 32:
                    altAlg = 3;
                    break;

                case 33:
                    altAlg = 4;
                    break;
            }

            // As with the 4400, learning mode forces the regular algorithm to 5 and the
            // alternative to 0.
            if (LU.AlgorithmData.LearningMode)
            {
                alg = 5;
                altAlg = 0;
            }

            ssdlu[LU.Id].Type                  = 59;
            ssdlu[LU.Id].Address               = (ushort) LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (ushort) LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm  = (ushort) alg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm =
                (ushort) altAlg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC =
                (ushort) LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC =
                (ushort) LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (ushort) LU.SequenceNumber;
        }

        /// <summary>
        /// Unlike the multi-detector path, the heat record references algorithms by their SSDIndex,
        /// so PutAlgorithms must have run first.
        /// </summary>
        private void PutHeat4400i(AMD4400i LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type                       = 60;
            ssdlu[LU.Id].Address                    = (ushort) LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint    = (ushort) LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm     = (ushort) LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm  = (ushort) LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC     = (ushort) LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (ushort) LU.SequenceNumber;
        }

        /// <summary>
        /// Type 71. Only the first entry of Outputs is referenced, and Coverage is stored as the
        /// light intensity.
        /// </summary>
        public void PutVAD4483(VAD4483 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type                          = 71;
            ssdlu[LU.Id].Address                       = (ushort) LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.Output = (ushort) LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.LightIntensity = (ushort) LU.Coverage;
        }

        #endregion
    }
}
