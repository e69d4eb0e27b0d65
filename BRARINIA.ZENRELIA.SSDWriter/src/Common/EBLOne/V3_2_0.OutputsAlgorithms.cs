/*
 * Converts the document's output signal periods, outputs, control expressions, detection
 * algorithms, time channels and several loop-unit kinds into the fixed-layout records of the
 * EBLOne 3.2.0 SSD structures. Each collection writer walks its list and fills an array that the
 * caller passes by ref. Signal period and algorithm writers also store the slot they used back on
 * the source object as SSDIndex. PutOutput and some loop-unit writers read those SSDIndex values,
 * so periods and algorithms have to be written before the outputs and loop units that refer to
 * them. Control expressions are turned from infix text into a postfix table, and each output
 * refers to its expression by number.
 */
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using StringConverter = BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter;
using LoopUnit = BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.LoopUnit;
using OutputSignalPeriod = BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod;
using Algorithm = BRARINIA.ZENRELIA.Data.Units.Algorithm;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
    public partial class V3_2_0: ISSDWriter
    {
        /// <summary>
        /// Gives each period consecutive slots from 0 in list order. ssdosps needs at least
        /// OSPS.Count entries, otherwise indexing past its end throws.
        /// </summary>
        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS, ref SSD.Common.EBLOneV3_2_0.OutputSignalPeriod[] ssdosps)
        {
            int ix = 0;
            foreach (OutputSignalPeriod op in OSPS)
            {
                // The slot is recorded before writing so that PutOutput can later refer to this
                // period as SSDIndex + 1.
                op.SSDIndex = ix;
                PutOutputSignalPeriod(op, ref ssdosps[ix]);
                ix++;
            }
        }

        public void PutOutput(Output O, int ControlExpressionIndex, ref ProgOutput ssdop)
        {
            // The SSD type code is one higher than the model's, so an output with Type 0 is
            // written as 1.
            ssdop.Type = O.Type+1;
            ssdop.ControlExpression = (uint)ControlExpressionIndex;
            ssdop.InterlockingIndex = (uint)O.InterlockingIndex;
            // Period references are 1-based in the record: a period written at slot 0 is stored as
            // 1.
            ssdop.OutputSignalPeriod = (uint)(O.SignalPeriod.SSDIndex + 1);
            ssdop.Supervised = O.IsSupervised();
            ssdop.SupervisedByEOL = O.IsSupervisedByEOL();
            ssdop.VoltageOutput = (O is SupervisedVoltageOutput);
            ssdop.Activation = O.Activation;
            // A sounder or siren output is labelled with its parent loop unit's name plus the
            // output Id in parentheses. Other outputs use their own name.
            if (O.ParentLoopUnit is SounderOrSiren)
            {
                SounderOrSiren parent = (SounderOrSiren)O.ParentLoopUnit;
                // The name is cut to 37 characters before the suffix is added. For example, a
                // 50-character name with Id 3 becomes its first 37 characters plus "(3)", which is
                // 40 characters and matches the 40-character text limit.
                if (parent.Name.Length > 37)
                {
                    PutString(UTF8, parent.Name.Substring(0, 37) + string.Format("({0})", O.Id), ref ssdop.Text, 40, true);
                    ZENRELIA.Debug.WriteLine("Putting text " + parent.Name.Substring(0, 37) + string.Format("({0})", O.Id), "EBLOne SSDWriter", nameof(PutOutput));
                }
                else
                {
                    PutString(UTF8, parent.Name + string.Format("({0})", O.Id), ref ssdop.Text, 40, true);
                    ZENRELIA.Debug.WriteLine("Putting text " + parent.Name + string.Format("({0})", O.Id), "EBLOne SSDWriter", nameof(PutOutput));
                }
            }
            else
            {
                PutString(UTF8, O.Name, ref ssdop.Text, 40, true);
                ZENRELIA.Debug.WriteLine("Putting text " + O.Name, "EBLOne SSDWriter", nameof(PutOutput));
            }

            // For an output that belongs to a real group, the control expression number set above
            // is cleared to 0 and the group Id is written instead.
            if (O.Group.Id != OutputGroup.NoOutputGroupId)
            {
                ssdop.ControlExpression = 0;
                ssdop.ControlGroup = (ushort)O.Group.Id;
            }
        }

        /// <summary>
        /// Writes one expression into ssdexp starting at slot ix and returns how far the caller
        /// should advance ix.
        /// </summary>
        public uint PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, uint ix, ref ControlExpression[] ssdexp)
        {
            // Quoted object names are replaced with numbers before parsing. Time channels use
            // their Id as is. External faults, technical warnings and zone groups use Id + 1, so
            // 'X' with Id 2 becomes 3. Replacements are plain text substitutions done in list
            // order.
            string CE = theControlExpression;
            foreach (EBLObject EO in TimeChannels)
            {
                CE = CE.Replace("'" + EO.ToString() + "'", EO.Id.ToString());
            }
            foreach (EBLObject EO in ExternalFaults)
            {
                CE = CE.Replace("'" + EO.ToString() + "'", (EO.Id + 1).ToString());
            }
            foreach (EBLObject EO in TechnicalWarnings)
            {
                CE = CE.Replace("'" + EO.ToString() + "'", (EO.Id + 1).ToString());
            }
            // Zone groups come from the document field rather than from a parameter.
            foreach (EBLObject EO in _Document.ZoneGroups)
            {
                CE = CE.Replace("'" + EO.ToString() + "'", (EO.Id + 1).ToString());
            }

            // The parser returns the expression in reverse Polish order, with operands before the
            // operators that combine them.
            List<Identifier> result = new Parser().InfixToReversePolish(CE);
            uint oix = ix;
            // Each operand takes one slot. An operator that directly follows an operand is folded
            // into that operand's slot and skipped. Any other operator gets a slot of its own. For
            // "A & B" (postfix A B &), the result is 2 slots: A with no operator, then B with
            // operator 1.
            for (int i = 0; i < result.Count; i++)
            {
                Identifier I = result[i];
                if (!I.IsOperator)
                {
                    ssdexp[ix].Identifier = (byte)I.SSDConstant;
                    if (i + 1 < result.Count)
                    {
                        Identifier I2 = result[i + 1];
                        // Operator codes are 1 for &, 2 for | and 3 for !. The same codes are used
                        // below for operators that stand alone.
                        if (I2.IdentifierString == "&")
                        {
                            ssdexp[ix].Operator = 1;
                            i++;
                        }
                        else if (I2.IdentifierString == "|")
                        {
                            ssdexp[ix].Operator = 2;
                            i++;
                        }
                        else if (I2.IdentifierString == "!")
                        {
                            ssdexp[ix].Operator = 3;
                            i++;
                        }
                    }
                    // Parameters are copied in order. The first three are parsed as UInt16 and the
                    // last two as Byte. Parse throws on text that is not numeric or does not fit,
                    // for example "300" for Parameter3.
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
                        ssdexp[ix].Parameter3 = Byte.Parse(I.Parameters[3]);
                    }
                    if (I.NumberOfParameters > 4)
                    {
                        ssdexp[ix].Parameter4 = Byte.Parse(I.Parameters[4]);
                    }
                } else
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
                // The slot index advances once per written slot, whether an operand or an operator
                // was stored.
                ix++;
            }
            // Returns the number of slots written plus one. For "A & B" it returns 3, so the next
            // expression starts one slot later and the slot in between is left unwritten here.
            return ix - oix + 1;
        }

        /// <summary>
        /// Control expression numbers start at 1, while output records and expression slots start
        /// at 0.
        /// </summary>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, ref ProgOutput[] ssdop, ref ControlExpression[] ssdexp)
        {
            uint ix = 0;
            int CTIX = 1;
            int OPIX = 0;
            // Outputs that are neither in a group nor have a control expression get no record.
            // Later outputs then move up, so OPIX counts only the outputs that are written.
            foreach (Output O in Outputs)
            {
                if (O.IsInOutputGroup)
                {
                    // A grouped output receives the current CTIX without advancing it.
                    PutOutput(O, CTIX, ref ssdop[OPIX++]);
                }
                else
                {
                    if (O.HasControlExpression)
                    {
                        PutOutput(O, CTIX++, ref ssdop[OPIX++]);
                        // The expression is written only for outputs outside an output group,
                        // and only these use up a control expression number.
                        ix = ix + PutControlExpression(O.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, ix, ref ssdexp);
                    }
                }
            }
        }

        /// <summary>
        /// Each algorithm writer sets the union's type code (smoke 1, fixed 2, differential fixed
        /// 3, combined decision 4, classic 5) and narrows its settings to bytes. Under the default
        /// unchecked context, values outside 0–255 keep only their low 8 bits.
        /// </summary>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.Algorithm ssdalg)
        {
            ssdalg.Type = 1;
            ssdalg._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
        }

        /// <summary>
        /// Fixed heat thresholds go into the Fixed view of the union, which is tagged with type 2.
        /// </summary>
        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.Algorithm ssdalg)
        {
            ssdalg.Type = 2;
            ssdalg._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
        }

        /// <summary>
        /// Differential fixed heat, type 2, type 3: three levels plus RiseTime, taken from
        /// DeltaValueForStepDown, and the StepDown value.
        /// </summary>
        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.Algorithm ssdalg)
        {
            ssdalg.Type = 3;
            ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            // The rise time field is filled from the step-down delta setting.
            ssdalg._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown = (byte)(theAlgorithm.StepDown);
        }

        /// <summary>
        /// The combined-decision record holds smoke offsets and heat levels together. No
        /// heavy-smoke or heavy-heat level is written.
        /// </summary>
        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.Algorithm ssdalg)
        {
            ssdalg.Type = 4;
            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
        }

        /// <summary>
        /// The classic record adds a sampling interval in place of a smouldering offset or step
        /// value.
        /// </summary>
        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.Algorithm ssdalg)
        {
            ssdalg.Type = 5;
            ssdalg._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
        }

        /// <summary>
        /// Assigns slots in list order and records each slot as the algorithm's SSDIndex. The
        /// loop-unit writers later use that index to refer to the algorithm.
        /// </summary>
        public void PutAlgorithms(List<Algorithm> Algorithms, ref BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.Algorithm[] algs, StringConverter theStringConverter)
        {
            int ix = 0;
            foreach (Algorithm algorithm in Algorithms)
            {
                // The casts are tried in the order below and the first match decides which record
                // layout is written.
                SmokeAlgorithm SA = algorithm as SmokeAlgorithm;
                FixedAlgorithm FA = algorithm as FixedAlgorithm;
                DiffFixedAlgorithm DFA = algorithm as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm CDA = algorithm as CombinedDecisionAlgorithm;
                ClassicAlgorithm ClassicAlgorithm = algorithm as ClassicAlgorithm;

                // An algorithm that matches none of the five kinds gets no SSDIndex and no union
                // data. It still receives the abbreviation and advances the slot, unless its
                // AlgorithmType is 4.
                if (SA != null)
                {
                    algorithm.SSDIndex = ix;
                    PutSmokeAlgorithm(SA, ref algs[ix]);
                }
                else if (FA != null)
                {
                    algorithm.SSDIndex = ix;
                    PutFixedAlgorithm(FA, ref algs[ix]);
                }
                else if (DFA != null)
                {
                    algorithm.SSDIndex = ix;
                    PutDiffFixedAlgorithm(DFA, ref algs[ix]);
                } else if (CDA != null)
                {
                    algorithm.SSDIndex = ix;
                    PutCombinedDecisionAlgorithm(CDA, ref algs[ix]);
                }
                else if (ClassicAlgorithm != null)
                {
                    algorithm.SSDIndex = ix;
                    PutClassicAlgorithm(ClassicAlgorithm, ref algs[ix]);
                }

                // An algorithm whose AlgorithmType is 4 does not advance ix and gets no
                // abbreviation here. The next algorithm therefore writes into the same slot.
                if (algorithm.AlgorithmType != 4)
                {
                    PutString(theStringConverter, algorithm.Abbreviation, ref algs[ix].Abbreviation, 6, true);
                    ix++;
                }
            }
        }

        /// <summary>
        /// Interval bounds F and T count 5-minute steps from midnight. For example, F = 102 gives
        /// 510 minutes, stored as hour 8 and minute 30. Interval i goes into slot i, so more
        /// intervals than the day record holds makes the write go past the end of the array.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, ref TimeChannel ssd, int D )
        {
            for (int i=0; i<Intervals.Count; i++)
            {
                Interval interval = Intervals[i];
                ssd.Day[D].HourOn[i] = (byte)((interval.F * 5) / 60);
                ssd.Day[D].MinuteOn[i] = (byte)((interval.F * 5) % 60);
                ssd.Day[D].HourOff[i] = (byte)((interval.T * 5) / 60);
                ssd.Day[D].MinuteOff[i] = (byte)((interval.T * 5) % 60);
            }
        }

        public void PutTimeChannel(InternalTimeChannel T, ref TimeChannel ssd)
        {
            ssd.ManualActivationOnly = T.ManualActivationOnly;
            PutString(UTF8, T.Name, ref ssd.Text, 40, true);
            // DayOfWeek numbers Sunday as 0, so Monday - 1 through Saturday - 1 give days 0 to 5.
            // Sunday is placed explicitly at 6 and the NH intervals at 7, which gives eight
            // Monday-first day records.
            PutTimeChannelDay(T.MondayIntervals, ref ssd, (int)(DayOfWeek.Monday - 1));
            PutTimeChannelDay(T.TuesdayIntervals, ref ssd, (int)(DayOfWeek.Tuesday - 1));
            PutTimeChannelDay(T.WednesdayIntervals, ref ssd, (int)(DayOfWeek.Wednesday - 1));
            PutTimeChannelDay(T.ThursdayIntervals, ref ssd, (int)(DayOfWeek.Thursday - 1));
            PutTimeChannelDay(T.FridayIntervals, ref ssd, (int)(DayOfWeek.Friday - 1));
            PutTimeChannelDay(T.SaturdayIntervals, ref ssd, (int)(DayOfWeek.Saturday - 1));
            PutTimeChannelDay(T.SundayIntervals, ref ssd, 6);
            PutTimeChannelDay(T.NHIntervals, ref ssd, 7);
        }

        /// <summary>
        /// Null entries are skipped without using a slot, so later channels move up. Their position
        /// here can then differ from their position in the list.
        /// </summary>
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, ref TimeChannel[] ssd)
        {
            int ix = 0;
            foreach (InternalTimeChannel TC in InternalTimeChannels)
            {
                if (TC != null)
                {
                    PutTimeChannel(TC, ref ssd[ix++]);
                }
            }
        }

        /// <summary>
        /// Loop-unit records are indexed by the unit's Id, which is also written as the address.
        /// The array must therefore be longer than the highest Id, and slots for unused addresses
        /// are left untouched.
        /// </summary>
        public void PutMCP3333(MCP3333 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 2;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }
        /// <summary>
        /// Written with type code 36 into the ZoneInterface2335 view of the union, with only the
        /// alarm point reference.
        /// </summary>
        public void PutZI12821(ZI12821 theZI1, ref LoopUnit[] ssdlu)
        {
            ssdlu[theZI1.Id].Type = 36;
            ssdlu[theZI1.Id].Address = (ushort)theZI1.Id;
            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Type 9. The regular and alternative algorithms are referenced by the SSDIndex given in
        /// PutAlgorithms, while the alternative time channel is referenced by its Id.
        /// </summary>
        public void PutOPT4301(OPT4301 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 9;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;

        }

        public void PutAMD4400(AMD4400 LU, ref LoopUnit[] ssdlu)
        {
            int ALG = 0;
            // Algorithm Ids 21 to 25 map to local numbers 0 to 4, so Id 23 gives 2. Any other Id
            // leaves the number at 0.
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 21:
                    ALG = 0;
                    break;
                case 22:
                    ALG = 1;
                    break;
                case 23:
                    ALG = 2;
                    break;
                case 24:
                    ALG = 3;
                    break;
                case 25:
                    ALG = 4;
                    break;
            }

            int ALTALG = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 21:
                    ALTALG = 0;
                    break;
                case 22:
                    ALTALG = 1;
                    break;
                case 23:
                    ALTALG = 2;
                    break;
                case 24:
                    ALTALG = 3;
                    break;
                case 25:
                    ALTALG = 4;
                    break;
            }
            // In learning mode the regular algorithm is forced to 5 and the alternative to 0,
            // whatever was mapped above.
            if (LU.AlgorithmData.LearningMode)
            {
                ALG = 5;
                ALTALG = 0;
            }
            // Type 38. Unlike the 4301 writer, the algorithm fields hold the mapped numbers 0 to 5
            // rather than SSDIndex values, and a separate time channel can disable smoke
            // detection.
            ssdlu[LU.Id].Type = 38;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (ushort)ALG;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (ushort)ALTALG;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
        }
        /// <summary>
        /// A heat-only unit is written as type 60 and refers to algorithms by SSDIndex. Otherwise
        /// the unit is written as multi-detector type 59 with locally mapped algorithm numbers.
        /// </summary>
        public void PutAMD4400i(AMD4400i LU, ref LoopUnit[] ssdlu)
        {
            if (LU.OnlyHeatDetection)
            {
                PutHeat4400i(LU, ref ssdlu);
                return;
            }
            PutMulti4400i(LU, ref ssdlu);
        }

        private static void PutMulti4400i(AMD4400i LU, ref LoopUnit[] ssdlu)
        {
            int ALG = 0;
            // The same mapping as the 4400, but for Ids 29 to 33: Id 31 gives 2, and any other Id
            // gives 0.
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 29:
                    ALG = 0;
                    break;
                case 30:
                    ALG = 1;
                    break;
                case 31:
                    ALG = 2;
                    break;
                case 32:
                    ALG = 3;
                    break;
                case 33:
                    ALG = 4;
                    break;
            }

            int ALTALG = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 29:
                    ALTALG = 0;
                    break;
                case 30:
                    ALTALG = 1;
                    break;
                case 31:
                    ALTALG = 2;
                    break;
                case 32:
                    ALTALG = 3;
                    break;
                case 33:
                    ALTALG = 4;
                    break;
            }
            // Learning mode overrides the mapping with 5 for the regular algorithm and 0 for the
            // alternative.
            if (LU.AlgorithmData.LearningMode)
            {
                ALG = 5;
                ALTALG = 0;
            }
            ssdlu[LU.Id].Type = 59;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (ushort)ALG;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (ushort)ALTALG;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            // Unlike the 4400, the 4400i record also carries the unit's sequence number.
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Has no learning-mode override or smoke-disable time channel; the algorithm fields take
        /// the SSDIndex values assigned in PutAlgorithms.
        /// </summary>
        private void PutHeat4400i(AMD4400i LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 60;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;

        }


        /// <summary>
        /// Type 46 records only the alarm point and whether smoke alone requires CO; no algorithm
        /// fields are written.
        /// </summary>
        public void PutCODetector(MultiDetectorWithCO4402 LU, ref LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 46;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
        }

        public void PutOPT4401(OPT4401 LU, ref LoopUnit[] ssdlu)
        {
            int ALG = 0;
            // Algorithm Ids 26 to 28 map to 0 to 2, so Id 28 gives 2. Any other Id, including the
            // 4400 ranges, gives 0.
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 26:
                    ALG = 0;
                    break;
                case 27:
                    ALG = 1;
                    break;
                case 28:
                    ALG = 2;
                    break;
            }

            int ALTALG = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 26:
                    ALTALG = 0;
                    break;
                case 27:
                    ALTALG = 1;
                    break;
                case 28:
                    ALTALG = 2;
                    break;
            }

            // Learning mode sets the regular algorithm to 5, outside the 0–2 range used by the
            // mapping, and the alternative to 0.
            if (LU.AlgorithmData.LearningMode)
            {
                ALG = 5;
                ALTALG = 0;
            }
            // Type 39. Only the alarm point, both algorithm numbers and the alternative-algorithm
            // time channel are written.
            ssdlu[LU.Id].Type = 39;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (ushort)ALG;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (ushort)ALTALG;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;

         }

    }
}
