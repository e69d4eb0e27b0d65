/*
 * Converts the configuration's inputs, output signal periods, outputs with their control
 * expressions, detection algorithms, time channels and several loop unit kinds into the fixed
 * V3_4_0 SSD structures, writing into arrays the caller passes by ref. The list writers walk their
 * list in order and fill slots from index 0. Several of them also store the slot they used in the
 * source object's SSDIndex, and later writers read those numbers back: outputs read
 * SignalPeriod.SSDIndex, and detectors read AlarmPoint and algorithm SSDIndex. So
 * PutOutputSignalPeriods must run before PutOutputs, and PutAlgorithms before the loop unit
 * writers that read algorithm indices. Control expressions are rewritten from quoted names to
 * numbers, turned into reverse Polish by Parser, and packed into one shared expression array whose
 * running position PutOutputs keeps.
 */
namespace BRARINIA.ZENRELIA.SSDWriter
{
    using BRARINIA.ZENRELIA.Data;
    using BRARINIA.ZENRELIA.Data.Units;
    using BRARINIA.ZENRELIA.Types;
    using BRARINIA.ZENRELIA.UnicodeCharacterTable;
    using BRARINIA.ZENRELIA.SSD;
    using System;
    using System.Collections.Generic;
    using BRARINIA.ZENRELIA.SSD.V3_4_0;
    using BRARINIA.ZENRELIA.Compiling;
    using ClassicAlgorithm = BRARINIA.ZENRELIA.Data.Units.ClassicAlgorithm;
    using CombinedDecisionAlgorithm = BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm;
    using DiffFixedAlgorithm = BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm;
    using FixedAlgorithm = BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm;
    using SmokeAlgorithm = BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm;
    using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;

    public partial class EBL512G_V3_4_0 : ISSDWriter
    {
        /// <summary>
        /// Copies Type and Activation, sets the supervision flags only for a SupervisedInput, then
        /// fills Parameter0/Parameter1 from the first branch whose type test matches, returning at
        /// once. Types with no branch keep whatever parameters the slot already held.
        /// </summary>
        public void PutInput(Input theInput, ref GeneralInput ssdinp)
        {
            ssdinp.Type = (ushort)theInput.Type.SSDValue;
            ssdinp.Activation = theInput.Activation;
            if (theInput is SupervisedInput)
            {
                ssdinp.Supervised = (theInput as SupervisedInput).IsSupervised();
                ssdinp.SupervisedEN5413 = (theInput as SupervisedInput).IsSupervisedByEOL();
            }
            // The trigger's SSDIndex is written as is, so the trigger must already have been given
            // its slot number; a missing trigger writes 0.
            if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType)   // Alarm point, pre alarm point input
            {
                if (theInput.Trigger != null)
                {
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.SSDIndex;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
                return;
            }
            // Type 10 carries the input's own interlocking index, not anything from the trigger.
            if (theInput.Type.Id == 10)   // Interlock output
            {
                ssdinp.Parameter1 = (ushort)theInput.InterlockingIndex;
                return;
            }
            if (theInput.Type.Id == 6)  // From time channel
            {
                // The time channel Id is written with no +1 offset, unlike the tampering and reset
                // group branches below, so a missing trigger and a channel with Id 0 both write 0.
                ssdinp.Parameter1 = (ushort)(theInput.Trigger?.Id ?? 0);
                return;
            }
            if (theInput.Type.Id == 19)  // Trigger reset
            {
                // The trigger is taken as a TriggerActivateOutput, and the loop unit that owns its
                // selected output supplies the address written below.
                TriggerActivateOutput theTrigger = theInput.Trigger as TriggerActivateOutput;
                BRARINIA.ZENRELIA.Data.Units.LoopUnit parentLU = theTrigger.SelectedOutput.Parent as BRARINIA.ZENRELIA.Data.Units.LoopUnit;

                // Parameter0 holds the output number within the loop unit; Parameter1 holds where
                // that loop unit sits.
                ssdinp.Parameter0 = (ushort)theTrigger.SelectedOutput.Id;
                // Packs loop unit Id into the low bits, Parent.Id from bit 8 and the control unit
                // Id from bit 10. For example, unit 5 on parent 1 under control unit 2 gives 5 |
                // 256 | 2048 = 2309. The fields only stay apart while the loop unit Id is below
                // 256 and Parent.Id below 4; the ushort cast drops anything above bit 15.
                ssdinp.Parameter1 = (ushort)(parentLU.Id | parentLU.Parent.Id << 8 | parentLU.ParentControlUnit.Id << 10);
                return;
            }
            if (theInput.Type.Id == 9)   // Primary tampering
            {
                if (theInput.Trigger != null)
                {
                    // Id + 1 keeps 0 free to mean "no trigger", so a trigger with Id 0 is written
                    // as 1.
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
                return;
            }
            if (theInput.Type.Id == 28)   // Reset group
            {
                if (theInput.Trigger != null)
                {
                    // Same +1 offset as tampering, with 0 reserved for a missing reset group.
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
                return;
            }

            if (theInput.Type.Id == 33)   // Fan control external
            {
                if (theInput.Trigger != null)
                {
                    // The fan control is reached through the trigger's Tag, and its system-wide id
                    // is written rather than the trigger's own Id.
                    var theFanControl = theInput.Trigger.Tag as FanControl;
                    ssdinp.Parameter1 = theFanControl.SystemGlobalFanControlId;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
                return;
            }
            if (theInput.Type.Id == 34)   // Disable Algorithm
            {
                if (theInput.Trigger != null)
                {
                    // Written without an offset, as in the time channel branch.
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id);
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
                return;
            }
            if (theInput.Type.Id == 36)   // Zone activation
            {
                // Only an AlarmPoint trigger yields a zone number; a null trigger or one of any
                // other type writes 0.
                var triggerZone = theInput.Trigger as AlarmPoint;
                if (triggerZone != null)
                {
                    ssdinp.Parameter1 = (ushort)triggerZone.Zone;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
                return;
            }
        }

        /// <summary>
        /// Fills ssdinp[0..Count-1] in list order and sets no SSDIndex. The array must have at
        /// least Inputs.Count slots, or the indexer throws IndexOutOfRangeException.
        /// </summary>
        public void PutInputs(List<Input> Inputs, ref GeneralInput[] ssdinp)
        {
            uint i = 0;
            foreach (Input theInput in Inputs)
            {
                this.PutInput(theInput, ref ssdinp[i++]);
            }
        }

        /// <summary>
        /// Copies all four timings, each cut to ushort so values above 65535 wrap, then the switch
        /// zeroes the ones the chosen type does not use. Types other than 0–6 keep all four values.
        /// </summary>
        public void PutOutputSignalPeriod(BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod osp, ref ZENRELIA.SSD.V3_4_0.OutputSignalPeriod ssdosp)
        {
            ssdosp.DelayTime = (ushort)osp.DelayTime;
            ssdosp.PulseWidth = (ushort)osp.PulseLength;
            ssdosp.RepeatTime = (ushort)osp.PulseOff;
            ssdosp.OffDelayTime = (ushort)osp.DeActivation;
            // For example, type 4 keeps DelayTime, PulseWidth and RepeatTime and clears only
            // OffDelayTime, while type 6 keeps only OffDelayTime.
            switch (osp.Type)
            {
                case 0://Constant
                    ssdosp.DelayTime = 0;
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 1://Delayed
                    ssdosp.DelayTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 2://Impulse pause
                    ssdosp.DelayTime = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 3://Impulse cycle
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 4://Impulse pause delayed
                    ssdosp.OffDelayTime = 0;
                    break;
                case 5://Impulse cycle delayed
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 6://Impulse Infinite
                    ssdosp.DelayTime = 0;
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    break;
            }
        }

        /// <summary>
        /// Each period's SSDIndex becomes its array slot. PutOutput later writes SSDIndex + 1, so
        /// slot 0 is referenced as 1.
        /// </summary>
        public void PutOutputSignalPeriods(List<BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod> OSPS, ref ZENRELIA.SSD.V3_4_0.OutputSignalPeriod[] ssdosps)
        {
            int i = 0;
            foreach (BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod osp in OSPS)
            {
                osp.SSDIndex = i;
                PutOutputSignalPeriod(osp, ref ssdosps[i]);
                i++;
            }
        }

        /// <summary>
        /// ControlExpression receives the 1-based number handed in by PutOutputs. Type is stored
        /// one higher than the model value, and the signal period reference is SSDIndex + 1, so
        /// SignalPeriod must already be indexed.
        /// </summary>
        public void PutOutput(Output theOutput, int ControlExpressionIndex, ref ZENRELIA.SSD.V3_4_0.ProgOutput ssdop)
        {
            ssdop.Type = (theOutput.Type + 1);
            ssdop.ControlExpression = (uint)ControlExpressionIndex;
            ssdop.InterlockingIndex = (uint)theOutput.InterlockingIndex;
            ssdop.OutputSignalPeriod = (uint)(theOutput.SignalPeriod.SSDIndex + 1);
            ssdop.Supervised = theOutput.IsSupervised();
            ssdop.SupervisedByEOL = theOutput.IsSupervisedByEOL();
            ssdop.VoltageOutput = (theOutput is SupervisedVoltageOutput);
            ssdop.Activation = theOutput.Activation;

            // Group must not be null. Group membership wins over any expression: ControlExpression
            // is forced back to 0 and ControlGroup carries the group Id instead.
            if (theOutput.Group.Id != OutputGroup.NoOutputGroupId)  // In Output Group thus there is no control expression
            {
                ssdop.ControlExpression = 0;
                ssdop.ControlGroup = (ushort)theOutput.Group.Id;
            }
        }

        /// <summary>
        /// Writes one entry per operand, plus one per operator that does not directly follow an
        /// operand, starting at ssdexp[ix]. The return value is one more than the number of entries
        /// written, so PutOutputs leaves one slot unwritten after each expression.
        /// </summary>
        public uint PutControlExpression(string theControlExpression,
            List<EBLObject> TimeChannels,
            List<EBLObject> ExternalFaults,
            List<EBLObject> TechnicalWarnings,
            uint ix,
            ref ControlExpression[] ssdexp)
        {
            // Comment lines are stripped first so that quoted names inside them are not rewritten.
            string ce = this._Document.RemoveCommentLines(theControlExpression);

            // Replace the time channel name with the index
            foreach (EBLObject TC in TimeChannels)
            {
                // Each quoted time channel name becomes its bare Id with no offset. The external
                // fault, technical warning and zone group loops below add 1 instead.
                ce = ce.Replace("'" + TC.ToString() + "'", TC.Id.ToString());
            }

            // Replace the external fau lt name with the index + new offset of 1
            foreach (EBLObject EF in ExternalFaults)
            {
                ce = ce.Replace("'" + EF.ToString() + "'", (EF.Id + 1).ToString());
            }

            // Replace the technical Warning fau lt name with the index + new offset of 1
            foreach (EBLObject TW in TechnicalWarnings)
            {
                ce = ce.Replace("'" + TW.ToString() + "'", (TW.Id + 1).ToString());
            }


            // Replace the Zone groups  reference with the index + new offset of 1
            foreach (EBLObject ZI in this._Document.ZoneGroups)
            {
                ce = ce.Replace("'" + ZI.ToString() + "'", (ZI.Id + 1).ToString());
            }

            var parser = new Parser();
            // Operands come before their operators in the returned list. For example, A & B
            // becomes A, B, &.
            List<Identifier> CERP = parser.InfixToReversePolish(ce);

            uint CEStartIndex = ix;

            for (int i = 0; i < CERP.Count; i++)
            {
                var id = CERP[i];
                // An operator is written as its own entry: & as 1, | as 2, ! as 3. Any other
                // operator string leaves Operator untouched but still takes a slot.
                if (id.IsOperator)
                {
                    if (id.IdentifierString == "&")
                    {
                        ssdexp[ix].Operator = 1;
                    }
                    else if (id.IdentifierString == "|")
                    {
                        ssdexp[ix].Operator = 2;
                    }
                    else if (id.IdentifierString == "!")
                    {
                        ssdexp[ix].Operator = 3;
                    }
                }
                else
                {
                    // SSDConstant is cut to a byte. If the next token is an operator, it is folded
                    // into this entry and skipped by i++. For A & B, A gets an entry with no
                    // operator and B gets an entry with Operator 1: two entries, ix goes from 0 to
                    // 2, and the method returns 3.
                    ssdexp[ix].Identifier = (byte)id.SSDConstant;
                    if (i + 1 < CERP.Count)
                    {
                        var nextID = CERP[i + 1];
                        if (nextID.IdentifierString == "&")
                        {
                            ssdexp[ix].Operator = 1;
                            i++;
                        }
                        else if (nextID.IdentifierString == "|")
                        {
                            ssdexp[ix].Operator = 2;
                            i++;
                        }
                        else if (nextID.IdentifierString == "!")
                        {
                            ssdexp[ix].Operator = 3;
                            i++;
                        }
                    }

                    // Up to five parameters are read from text: the first three as ushort, the
                    // last two as byte. Text that is not a number, or is out of range, makes Parse
                    // throw FormatException or OverflowException.
                    if (id.NumberOfParameters > 0)
                    {
                        ssdexp[ix].Parameter0 = ushort.Parse(id.Parameters[0]);
                    }
                    if (id.NumberOfParameters > 1)
                    {
                        ssdexp[ix].Parameter1 = ushort.Parse(id.Parameters[1]);
                    }
                    if (id.NumberOfParameters > 2)
                    {
                        ssdexp[ix].Parameter2 = ushort.Parse(id.Parameters[2]);
                    }
                    if (id.NumberOfParameters > 3)
                    {
                        ssdexp[ix].Parameter3 = byte.Parse(id.Parameters[3]);
                    }
                    if (id.NumberOfParameters > 4)
                    {
                        ssdexp[ix].Parameter4 = byte.Parse(id.Parameters[4]);
                    }
                }
                // Advances once per entry; a folded operator shares its operand's entry.
                ix++;   // Next control expression
            }
            return ix - CEStartIndex + 1;        // The number of control expression parameters for the output.
        }


        /// <summary>
        /// Only outputs in a group or with a control expression get an ssdop slot, and the others
        /// are skipped without leaving a gap. ce numbers expressions from 1 in output order, so the
        /// nth output with an expression references expression n. ixCE is where the next expression
        /// starts.
        /// </summary>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings,
                               ref ProgOutput[] ssdop, ref ControlExpression[] ssdexp)
        {
            uint ixCE = 0;
            int ce = 1;
            int ixSSDOP = 0;
            foreach (Output theOutput in Outputs)
            {
                // Grouped outputs are handled before HasControlExpression is checked, so an
                // expression on a grouped output is never written and takes no number.
                if (theOutput.IsInOutputGroup)
                {
                    // There is no control expression.
                    PutOutput(theOutput, 0, ref ssdop[ixSSDOP++]);
                    continue;
                }
                if (theOutput.HasControlExpression)
                {
                    // There is a control expression.
                    PutOutput(theOutput, ce++, ref ssdop[ixSSDOP++]);
                    // Put the control expression in SSD.
                    ixCE += PutControlExpression(theOutput.ControlExpression,
                                                  TimeChannels,
                                                  ExternalFaults,
                                                  TechnicalWarnings,
                                                  ixCE,
                                                  ref ssdexp);
                }
            }
        }

        /// <summary>
        /// Each algorithm writer sets Type 1–5 and fills the matching member of the _Algorithm
        /// union, so the two must stay in step. Every value is cut to a byte, so anything above 255
        /// wraps.
        /// </summary>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_4_0.Algorithm ssdalg)
        {
            ssdalg.Type = 1;
            ssdalg._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
        }

        /// <summary>
        /// Type 2 fills only the three fixed heat levels.
        /// </summary>
        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_4_0.Algorithm ssdalg)
        {
            ssdalg.Type = 2;
            ssdalg._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
        }

        /// <summary>
        /// Type 3: RiseTime is taken from DeltaValueForStepDown, alongside the three levels and
        /// StepDown.
        /// </summary>
        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_4_0.Algorithm ssdalg)
        {
            ssdalg.Type = 3;
            ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            ssdalg._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
        }

        /// <summary>
        /// Type 4 combines the smoke offsets with the heat levels, and has no heavy-alarm or step
        /// field.
        /// </summary>
        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_4_0.Algorithm ssdalg)
        {
            ssdalg.Type = 4;
            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
        }

        /// <summary>
        /// Type 5: SampleInterval is stored as SamplingsInterval next to the smoke-style offsets.
        /// </summary>
        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_4_0.Algorithm ssdalg)
        {
            ssdalg.Type = 5;
            ssdalg._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
        }

        /// <summary>
        /// Checks the runtime type against the five algorithm classes in turn, writes the first
        /// match into slot i and records i in SSDIndex. An object of none of these classes gets no
        /// SSDIndex and no type data, but still gets an abbreviation and advances i.
        /// </summary>
        public void PutAlgorithms(List<BRARINIA.ZENRELIA.Data.Units.Algorithm> Algorithms, ref BRARINIA.ZENRELIA.SSD.V3_4_0.Algorithm[] algs, StringConverter theStringConverter)
        {
            int i = 0;
            foreach (BRARINIA.ZENRELIA.Data.Units.Algorithm alg in Algorithms)
            {
                var type = alg as SmokeAlgorithm;
                if (type != null)
                {
                    alg.SSDIndex = i;
                    PutSmokeAlgorithm(type, ref algs[i]);
                }
                else
                {
                    var type1 = alg as FixedAlgorithm;
                    if (type1 != null)
                    {
                        alg.SSDIndex = i;
                        PutFixedAlgorithm(type1, ref algs[i]);
                    }
                    else
                    {
                        var type2 = alg as DiffFixedAlgorithm;
                        if (type2 != null)
                        {
                            alg.SSDIndex = i;
                            PutDiffFixedAlgorithm(type2, ref algs[i]);
                        }
                        else
                        {
                            var type3 = alg as CombinedDecisionAlgorithm;
                            if (type3 != null)
                            {
                                alg.SSDIndex = i;
                                PutCombinedDecisionAlgorithm(type3, ref algs[i]);
                            }
                            else
                            {
                                var type4 = alg as ClassicAlgorithm;
                                if (type4 != null)
                                {
                                    alg.SSDIndex = i;
                                    PutClassicAlgorithm(type4, ref algs[i]);
                                }
                            }
                        }
                    }
                }
                // When AlgorithmType is 4, i does not advance. That algorithm is still written to
                // slot i and given SSDIndex i, so the next algorithm overwrites the slot and
                // receives the same SSDIndex. The abbreviation is passed to PutString with a
                // length of 6.
                if (alg.AlgorithmType != 4)
                {
                    // Not include Classic
                    PutString(theStringConverter, alg.Abbreviation, ref algs[i].Abbreviation, 6, true);
                    i++;
                }
            }
        }

        /// <summary>
        /// F and T count 5-minute steps from midnight. For example, F = 100 is 500 minutes, which
        /// gives HourOn 8 and MinuteOn 20. Interval i goes to position i of day D, so a day must
        /// not hold more intervals than the HourOn/MinuteOn arrays.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, ref BRARINIA.ZENRELIA.SSD.V3_4_0.TimeChannel ssd, int D)
        {
            for (int i = 0; i < Intervals.Count; i++)
            {
                Interval interval = Intervals[i];

                ssd.Day[D].HourOn[i] = (byte)(interval.F * 5 / 60);
                ssd.Day[D].MinuteOn[i] = (byte)(interval.F * 5 % 60);
                ssd.Day[D].HourOff[i] = (byte)(interval.T * 5 / 60);
                ssd.Day[D].MinuteOff[i] = (byte)(interval.T * 5 % 60);
            }
        }

        /// <summary>
        /// Days 0–6 are Monday to Sunday in that order; slot 7 holds the NH intervals.
        /// </summary>
        public void PutTimeChannel(InternalTimeChannel T, ref ZENRELIA.SSD.V3_4_0.TimeChannel ssd)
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
        /// Null entries are skipped without using up a slot, so the channels after them move down,
        /// and an array position need not equal a channel's place in the list.
        /// </summary>
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, ref ZENRELIA.SSD.V3_4_0.TimeChannel[] ssd)
        {
            int i = 0;
            foreach (InternalTimeChannel t in InternalTimeChannels)
            {
                if (t != null)
                {
                    PutTimeChannel(t, ref ssd[i++]);
                }
            }
        }

        /// <summary>
        /// Loop units are placed at the array index equal to their Id, and that Id is also written
        /// as the address, so the array must be longer than the highest Id. Type 2 refers to the
        /// alarm point by its SSDIndex.
        /// </summary>
        public void PutMCP3333(MCP3333 LU, ref BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 2;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Type 36 is written through the ZoneInterface2335 member of the loop unit union.
        /// </summary>
        public void PutZI12821(ZI12821 theZI1, ref BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[theZI1.Id].Type = 36;
            ssdlu[theZI1.Id].Address = (ushort)theZI1.Id;
            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Type 9: both algorithm references are SSDIndex values set by PutAlgorithms, while the
        /// alternative time channel is referenced by Id.
        /// </summary>
        public void PutOPT4301(OPT4301 LU, ref BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 9;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Regular and alternative algorithm Ids 21–25 map to 0–4, and any other Id leaves 0; for
        /// example, Id 23 gives 2. Learning mode overrides both, forcing algorithm 5 and
        /// alternative 0. The type written is 38.
        /// </summary>
        public void PutAMD4400(AMD4400 LU, ref BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            int alg = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 21: alg = 0; break;
                case 22: alg = 1; break;
                case 23: alg = 2; break;
                case 24: alg = 3; break;
                case 25: alg = 4; break;
            }
            int alt = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 21: alt = 0; break;
                case 22: alt = 1; break;
                case 23: alt = 2; break;
                case 24: alt = 3; break;
                case 25: alt = 4; break;
            }
            if (LU.AlgorithmData.LearningMode)
            {
                alg = 5;
                alt = 0;
            }
            ssdlu[LU.Id].Type = 38;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (ushort)alg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (ushort)alt;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
        }

        /// <summary>
        /// OnlyHeatDetection chooses between the heat-only record (type 60) and the multi-detector
        /// record (type 59).
        /// </summary>
        public void PutAMD4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit[] ssdlu)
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
        /// Same scheme as PutAMD4400, but over algorithm Ids 29–33, with learning mode again
        /// forcing 5 and 0. It also writes the sequence number and uses type 59.
        /// </summary>
        private static void PutMulti4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            int alg = 0;
            int alt = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 29: alg = 0; break;
                case 30: alg = 1; break;
                case 31: alg = 2; break;
                case 32: alg = 3; break;
                case 33: alg = 4; break;
            }
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 29: alt = 0; break;
                case 30: alt = 1; break;
                case 31: alt = 2; break;
                case 32: alt = 3; break;
                case 33: alt = 4; break;
            }
            if (LU.AlgorithmData.LearningMode)
            {
                alg = 5;
                alt = 0;
            }
            ssdlu[LU.Id].Type = 59;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (ushort)alg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (ushort)alt;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Unlike the multi-detector, the algorithms are referenced by their SSDIndex instead of a
        /// fixed Id table, there is no smoke-disable time channel, and the type is 60.
        /// </summary>
        private void PutHeat4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.V3_4_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 60;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }
    }
}
