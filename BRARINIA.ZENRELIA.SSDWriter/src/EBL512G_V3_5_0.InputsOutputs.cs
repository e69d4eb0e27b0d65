/*
 * Fills the version 3.5.0 SSD record structs from the configuration's inputs, output signal
 * periods, outputs with their control expressions, detection algorithms, time channels and several
 * loop unit kinds. Each plural Put method walks a source list and hands one array slot by ref to a
 * single-item method, which writes the struct in place. Several list methods store the slot
 * position back into the source object's SSDIndex, and other writers read it. PutOutput reads
 * SignalPeriod.SSDIndex, which PutOutputSignalPeriods assigns, so periods must be written before
 * outputs. The heat 4400i and optical writers read algorithm SSDIndex values, which PutAlgorithms
 * assigns.
 */
using System.Collections.Generic;
using System.Linq;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Types;
using ssd = BRARINIA.ZENRELIA.SSD;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_5_0 : ISSDWriter
    {
        #region inputs
        public void PutInput(Input theInput, ref ssd.V3_5_0.GeneralInput ssdinp)
        {
            // Type and Activation are copied for every input. Parameter fields are set only in the
            // branch that matches the type, so a field no branch touches keeps whatever the struct
            // already held.
            ssdinp.Type = (ushort)theInput.Type.SSDValue;
            ssdinp.Activation = theInput.Activation;
            // Only supervised inputs get the two supervision flags; for other inputs these fields
            // are left as they were.
            if (theInput is SupervisedInput)
            {
                ssdinp.Supervised = ((Input)theInput).IsSupervised();
                ssdinp.SupervisedEN5413 = ((Input)theInput).IsSupervisedByEOL();
            }
            // Alarm and pre-alarm point inputs store the trigger's SSDIndex, so the trigger must
            // already have been given its slot. A missing trigger is written as 0.
            if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType)
            {
                if (theInput.Trigger != null)
                {
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.SSDIndex;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            else if (theInput.Type.Id == 10) // INTERLOCKING_INPUT
            {
                ssdinp.Parameter1 = (ushort)theInput.InterlockingIndex;
            }
            else if (theInput.Type.Id == 6) // EXTERNAL_EVAC_INPUT
            {
                // The null-conditional gives 0 when there is no trigger. Unlike types 9 and 28,
                // the trigger Id is stored without adding 1.
                ssdinp.Parameter1 = (ushort)(theInput.Trigger?.Id ?? 0);
            }
            else if (theInput.Type.Id == 19) // OUTPUT_MONITOR
            {
                // This branch expects the trigger to be a TriggerActivateOutput whose selected
                // output has a LoopUnit parent. Any other trigger leaves tgt or lu null, and the
                // next lines then throw.
                TriggerActivateOutput tgt = theInput.Trigger as TriggerActivateOutput;
                LoopUnit lu = tgt.SelectedOutput.Parent as LoopUnit;
                ssdinp.Parameter0 = (ushort)tgt.SelectedOutput.Id;
                // Packs three ids into one 16-bit word: the loop unit Id in the low bits, the
                // parent Id from bit 8 and the control unit Id from bit 10. For example, loop unit
                // 5, parent 2 and control unit 1 give 5 | 512 | 1024 = 1541. The fields only stay
                // apart while the loop unit Id is below 256 and the parent Id is below 4.
                ssdinp.Parameter1 = (ushort)(lu.Id | (lu.Parent.Id << 8) | (lu.ParentControlUnit.Id << 10));
            }
            else if (theInput.Type.Id == 9) // TCH_ACTIVATE_OUTPUTS
            {
                if (theInput.Trigger != null)
                {
                    // Adding 1 keeps 0 for the no-trigger case, so trigger Id 0 is written as 1.
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            else if (theInput.Type.Id == 28) // TCH_DISABLE_CONTROL_OUTPUTS
            {
                if (theInput.Trigger != null)
                {
                    // Uses the same Id + 1 rule as type 9, so 0 still means no trigger.
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            else if (theInput.Type.Id == 33) // Global Fan Control
            {
                if (theInput.Trigger != null)
                {
                    // The trigger's Tag must hold a FanControl. The stored value is that control's
                    // system-wide id, not the trigger's own Id.
                    FanControl global = theInput.Trigger.Tag as FanControl;
                    ssdinp.Parameter1 = global.SystemGlobalFanControlId;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            else if (theInput.Type.Id == 34) // external ezs
            {
                if (theInput.Trigger != null)
                {
                    // The trigger Id is stored as is, with 0 for no trigger, so a trigger with Id
                    // 0 gives the same value as a missing one.
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.Id;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            else if (theInput.Type.Id == 36)
            {
                // The type pattern also fails on a null trigger, so both a missing trigger and a
                // trigger of another type write 0. Because this is the last branch, the early
                // return has the same effect as falling through.
                if (!(theInput.Trigger is AlarmPoint alarmPoint))
                {
                    ssdinp.Parameter1 = 0;
                    return;
                }

                // The zone of the triggering alarm point is stored, not its index.
                ssdinp.Parameter1 = (ushort)alarmPoint.Zone;
            }
        }

        public void PutInputs(List<Input> Inputs, ref ssd.V3_5_0.GeneralInput[] ssdinp)
        {
            // Inputs fill consecutive slots from 0, so the array needs at least Inputs.Count
            // entries, or the indexing throws.
            uint ix = 0;
            foreach (Input theInput in Inputs)
            {
                PutInput(theInput, ref ssdinp[ix++]);
            }
        }
        #endregion

        #region OSP
        public void PutOutputSignalPeriod(OutputSignalPeriod osp, ref ssd.V3_5_0.OutputSignalPeriod ssdosp)
        {
            // All four times are copied first. The switch then zeroes the ones the period's type
            // does not use, and any type value outside 0–6 keeps all four.
            ssdosp.DelayTime = (ushort)osp.DelayTime;
            ssdosp.PulseWidth = (ushort)osp.PulseLength;
            ssdosp.RepeatTime = (ushort)osp.PulseOff;
            ssdosp.OffDelayTime = (ushort)osp.DeActivation;
            switch (osp.Type)
            {
                // Kept per type: 0 keeps none, 1 keeps pulse width and repeat time, 2 keeps only
                // pulse width, 3 keeps only delay, 4 keeps everything except the off delay, 5
                // keeps delay and pulse width, and 6 keeps only the off delay.
                case 0:
                    ssdosp.DelayTime = 0;
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 1:
                    ssdosp.DelayTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 2:
                    ssdosp.DelayTime = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 3:
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 4:
                    ssdosp.OffDelayTime = 0;
                    break;
                case 5:
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                case 6:
                    ssdosp.DelayTime = 0;
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    break;
            }
        }

        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS, ref ssd.V3_5_0.OutputSignalPeriod[] ssdosps)
        {
            int index = 0;
            foreach (OutputSignalPeriod osp in OSPS)
            {
                // The slot position is recorded on the period so that PutOutput can refer to it
                // later.
                osp.SSDIndex = index;
                PutOutputSignalPeriod(osp, ref ssdosps[index]);
                index++;
            }
        }
        #endregion

        #region outputs
        public void PutOutput(Output theOutput, int ControlExpressionIndex, ref ssd.V3_5_0.ProgOutput ssdop)
        {
            ssdop.Type = theOutput.Type + 1;        // Plus 1 so it can match definition in SSD
            ssdop.ControlExpression = (uint)ControlExpressionIndex;
            ssdop.InterlockingIndex = (uint)theOutput.InterlockingIndex;
            // The stored reference is the period's slot plus one, so a period written to slot 0
            // appears as 1. The period must therefore have been numbered by PutOutputSignalPeriods
            // first.
            ssdop.OutputSignalPeriod = (uint)(theOutput.SignalPeriod.SSDIndex + 1);
            ssdop.Supervised = theOutput.IsSupervised();
            ssdop.SupervisedByEOL = theOutput.IsSupervisedByEOL();
            ssdop.VoltageOutput = theOutput is SupervisedVoltageOutput;
            ssdop.Activation = theOutput.Activation;
            // For an output that belongs to a group, the control expression number passed in is
            // replaced by 0 and the group id is written instead. Outputs outside a group leave
            // ControlGroup untouched.
            if (theOutput.Group.Id != OutputGroup.NoOutputGroupId)
            {
                ssdop.ControlExpression = 0;
                ssdop.ControlGroup = (ushort)theOutput.Group.Id;
            }
        }
        public uint PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, uint ix, ref ssd.V3_5_0.ControlExpression[] ssdexp)
        {
            // Comment lines are removed first. Each quoted object name is then replaced with its
            // number: time channels use their Id, while external faults, technical warnings and
            // zone groups use Id + 1. String.Replace swaps every occurrence, so if two lists share
            // a name, the list handled first decides the number.
            string SearchText = _Document.RemoveCommentLines(theControlExpression);
            foreach (EBLObject TimeChannel in TimeChannels)
            {
                SearchText = SearchText.Replace("'" + TimeChannel.ToString() + "'", TimeChannel.Id.ToString());
            }
            foreach (EBLObject ExternalFault in ExternalFaults)
            {
                SearchText = SearchText.Replace("'" + ExternalFault.ToString() + "'", (ExternalFault.Id + 1).ToString());
            }
            foreach (EBLObject TechnicalWarning in TechnicalWarnings)
            {
                SearchText = SearchText.Replace("'" + TechnicalWarning.ToString() + "'", (TechnicalWarning.Id + 1).ToString());
            }
            foreach (EBLObject ZoneGroup in _Document.ZoneGroups)
            {
                SearchText = SearchText.Replace("'" + ZoneGroup.ToString() + "'", (ZoneGroup.Id + 1).ToString());
            }
            Parser Analyser = new Parser();
            // The infix text becomes a postfix list. Each operand gets one record starting at ix,
            // and an operator that directly follows an operand is folded into that operand's
            // record.
            List<Identifier> Identifiers = Analyser.InfixToReversePolish(SearchText);
            uint StartIndex = ix;
            for (int i = 0; i < Identifiers.Count; i++)
            {
                Identifier CurrentIdentifier = Identifiers[i];
                // An operator that does not directly follow an operand, for example the second of
                // two operators in a row, gets a record of its own with only Operator set.
                // Operator strings other than &, | and ! leave Operator unchanged.
                if (CurrentIdentifier.IsOperator)
                {
                    if (CurrentIdentifier.IdentifierString == "&")
                    {
                        ssdexp[ix].Operator = 1;
                    }
                    else if (CurrentIdentifier.IdentifierString == "|")
                    {
                        ssdexp[ix].Operator = 2;
                    }
                    else if (CurrentIdentifier.IdentifierString == "!")
                    {
                        ssdexp[ix].Operator = 3;
                    }
                }
                else
                {
                    // The operand's constant is truncated to a byte.
                    ssdexp[ix].Identifier = (byte)CurrentIdentifier.SSDConstant;
                    // For example, "A & B" becomes A B &. A gets a record with no operator, B
                    // takes the & and i skips past it, so two records are written.
                    if (i + 1 < Identifiers.Count)
                    {
                        Identifier NextIdentifier = Identifiers[i + 1];
                        if (NextIdentifier.IdentifierString == "&")
                        {
                            ssdexp[ix].Operator = 1;
                            i++;
                        }
                        else if (NextIdentifier.IdentifierString == "|")
                        {
                            ssdexp[ix].Operator = 2;
                            i++;
                        }
                        else if (NextIdentifier.IdentifierString == "!")
                        {
                            ssdexp[ix].Operator = 3;
                            i++;
                        }
                    }
                    if (CurrentIdentifier.NumberOfParameters > 0)
                    {
                        // Parameters must be decimal text. ushort.Parse and byte.Parse throw on
                        // other text or on values out of range, and Parameter3 and Parameter4
                        // accept only 0–255.
                        ssdexp[ix].Parameter0 = ushort.Parse(CurrentIdentifier.Parameters[0]);
                    }
                    if (CurrentIdentifier.NumberOfParameters > 1)
                    {
                        ssdexp[ix].Parameter1 = ushort.Parse(CurrentIdentifier.Parameters[1]);
                    }
                    if (CurrentIdentifier.NumberOfParameters > 2)
                    {
                        ssdexp[ix].Parameter2 = ushort.Parse(CurrentIdentifier.Parameters[2]);
                    }
                    if (CurrentIdentifier.NumberOfParameters > 3)
                    {
                        ssdexp[ix].Parameter3 = byte.Parse(CurrentIdentifier.Parameters[3]);
                    }
                    if (CurrentIdentifier.NumberOfParameters > 4)
                    {
                        ssdexp[ix].Parameter4 = byte.Parse(CurrentIdentifier.Parameters[4]);
                    }
                }
                ix++;
            }
            // Returns the records written plus one. In the "A & B" example it returns 3, so
            // PutOutputs starts the next expression one slot past the end and leaves one slot
            // untouched between expressions.
            return ix - StartIndex + 1;
        }
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, ref ssd.V3_5_0.ProgOutput[] ssdop, ref ssd.V3_5_0.ControlExpression[] ssdexp)
        {
            // ControlExpressionIx is the next free slot in ssdexp. ControlExpressionCounter is the
            // 1-based number stored in each output record, and it counts expressions rather than
            // slots.
            uint ControlExpressionIx = 0;
            int ControlExpressionCounter = 1;
            int ix = 0;
            foreach (Output theOutput in Outputs)
            {
                // Grouped outputs are written with expression number 0 and add nothing to ssdexp.
                // Outputs with neither a group nor an expression are skipped and take no slot, so
                // ssdop slots follow written outputs rather than list positions.
                if (theOutput.IsInOutputGroup)
                {
                    PutOutput(theOutput, 0, ref ssdop[ix++]);
                }
                else if (theOutput.HasControlExpression)
                {
                    PutOutput(theOutput, ControlExpressionCounter++, ref ssdop[ix++]);
                    ControlExpressionIx += PutControlExpression(theOutput.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, ControlExpressionIx, ref ssdexp);
                }
            }
        }
        #endregion

        #region algorithms
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, ref ssd.V3_5_0.Algorithm ssdalg)
        {
            // Type codes 1 to 5 name the union member in use: smoke, fixed, diff-fixed, combined
            // and classic. Every level is cast to byte, so values above 255 wrap.
            ssdalg.Type = (ushort)1;
            ssdalg._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
        }

        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref ssd.V3_5_0.Algorithm ssdalg)
        {
            ssdalg.Type = (ushort)2;
            ssdalg._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
        }

        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref ssd.V3_5_0.Algorithm ssdalg)
        {
            ssdalg.Type = (ushort)3;
            ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            // The diff-fixed rise time is taken from DeltaValueForStepDown.
            ssdalg._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
        }

        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref ssd.V3_5_0.Algorithm ssdalg)
        {
            ssdalg.Type = (ushort)4;
            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
        }

        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref ssd.V3_5_0.Algorithm ssdalg)
        {
            ssdalg.Type = (ushort)5;
            ssdalg._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
        }

        public void PutAlgorithms(List<Algorithm> Algorithms, ref ssd.V3_5_0.Algorithm[] algs, StringConverter theStringConverter)
        {
            int index = 0;
            // Each algorithm is matched against the five classes in this order. The first match
            // writes the current slot and records the slot on the algorithm as SSDIndex.
            foreach (Algorithm a in Algorithms)
            {
                SmokeAlgorithm sa = a as SmokeAlgorithm;
                FixedAlgorithm fa = a as FixedAlgorithm;
                DiffFixedAlgorithm dfa = a as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm cda = a as CombinedDecisionAlgorithm;
                ClassicAlgorithm ca = a as ClassicAlgorithm;
                if (sa != null)
                {
                    a.SSDIndex = index;
                    PutSmokeAlgorithm(sa, ref algs[index]);
                }
                else if (fa != null)
                {
                    a.SSDIndex = index;
                    PutFixedAlgorithm(fa, ref algs[index]);
                }
                else if (dfa != null)
                {
                    a.SSDIndex = index;
                    PutDiffFixedAlgorithm(dfa, ref algs[index]);
                }
                else if (cda != null)
                {
                    a.SSDIndex = index;
                    PutCombinedDecisionAlgorithm(cda, ref algs[index]);
                }
                else if (ca != null)
                {
                    a.SSDIndex = index;
                    PutClassicAlgorithm(ca, ref algs[index]);
                }
                // Only algorithms whose AlgorithmType is not 4 get an abbreviation and advance the
                // slot. A type 4 algorithm that matched a class has its SSDIndex set and its data
                // written, but the next algorithm overwrites the same slot. An algorithm that
                // matches no class but is not type 4 still takes a slot, holding only the
                // abbreviation, and its SSDIndex is not set.
                if (a.AlgorithmType != 4)
                {
                    PutString(theStringConverter, a.Abbreviation, ref algs[index].Abbreviation, 6, true);
                    index++;
                }
            }
        }
        #endregion

        #region time channels
        public void PutTimeChannelDay(List<Interval> Intervals, ref ssd.V3_5_0.TimeChannel ssd, int D)
        {
            // Interval F and T count 5-minute steps from midnight. For example, F = 102 gives 510
            // minutes, which is stored as hour 8, minute 30. Intervals fill slots 0 up to Count −
            // 1, and later slots keep their prior contents.
            for (int ix = 0; ix < Intervals.Count; ix++)
            {
                Interval currentInterval = (Interval)Intervals[ix];
                ssd.Day[D].HourOn[ix] = (byte)(currentInterval.F * 5 / 60);
                ssd.Day[D].MinuteOn[ix] = (byte)(currentInterval.F * 5 % 60);
                ssd.Day[D].HourOff[ix] = (byte)(currentInterval.T * 5 / 60);
                ssd.Day[D].MinuteOff[ix] = (byte)(currentInterval.T * 5 % 60);
            }
        }

        public void PutTimeChannel(InternalTimeChannel T, ref ssd.V3_5_0.TimeChannel ssd)
        {
            // Day slots 0–6 hold Monday to Sunday, and slot 7 holds NHIntervals.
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

        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, ref ssd.V3_5_0.TimeChannel[] ssd)
        {
            int index = 0;
            foreach (InternalTimeChannel TimeChannel in InternalTimeChannels)
            {
                // Null entries are skipped without using a slot, so the channels after them move
                // down.
                if (TimeChannel != null)
                    PutTimeChannel(TimeChannel, ref ssd[index++]);
            }
        }
        #endregion

        #region LUs        

        public void PutMCP3333(MCP3333 LU, ref ssd.V3_5_0.LoopUnit[] ssdlu)
        {
            // Loop unit records are placed by the unit's Id, not by list position, and the Address
            // field repeats that Id.
            ssdlu[LU.Id].Type = (ushort)2;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // The alarm point must already have been numbered, because its SSDIndex is stored.
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        public void PutZI12821(ZI12821 theZI1, ref ssd.V3_5_0.LoopUnit[] ssdlu)
        {
            ssdlu[theZI1.Id].Type = (ushort)36;
            ssdlu[theZI1.Id].Address = (ushort)theZI1.Id;
            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;
        }

        public void PutOPT4301(OPT4301 LU, ref ssd.V3_5_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)9;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Both algorithms are referenced by the SSDIndex that PutAlgorithms assigned. The
            // alternative time channel is referenced by its Id.
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        public void PutAMD4400(AMD4400 LU, ref ssd.V3_5_0.LoopUnit[] ssdlu)
        {
            int regularAlgorithmIndex = 0;
            // Algorithm Ids 21–25 map to positions 0–4. For example, Id 23 becomes 2, and any
            // other Id stays at 0.
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 21:
                    regularAlgorithmIndex = 0;
                    break;
                case 22:
                    regularAlgorithmIndex = 1;
                    break;
                case 23:
                    regularAlgorithmIndex = 2;
                    break;
                case 24:
                    regularAlgorithmIndex = 3;
                    break;
                case 25:
                    regularAlgorithmIndex = 4;
                    break;
            }

            int alternativeAlgorithmIndex = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 21:
                    alternativeAlgorithmIndex = 0;
                    break;
                case 22:
                    alternativeAlgorithmIndex = 1;
                    break;
                case 23:
                    alternativeAlgorithmIndex = 2;
                    break;
                case 24:
                    alternativeAlgorithmIndex = 3;
                    break;
                case 25:
                    alternativeAlgorithmIndex = 4;
                    break;
            }

            // Learning mode overrides both choices: the regular algorithm becomes 5 and the
            // alternative becomes 0.
            if (LU.AlgorithmData.LearningMode)
            {
                regularAlgorithmIndex = 5;
                alternativeAlgorithmIndex = 0;
            }

            ssdlu[LU.Id].Type = (ushort)38;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (ushort)regularAlgorithmIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (ushort)alternativeAlgorithmIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
        }

        public void PutAMD4400i(AMD4400i LU, ref ssd.V3_5_0.LoopUnit[] ssdlu)
        {
            // A heat-only unit is written as record type 60 using algorithm SSDIndex values.
            // Otherwise it is written as type 59 using the fixed Id mapping.
            if (LU.OnlyHeatDetection)
            {
                PutHeat4400i(LU, ref ssdlu);
            }
            else
            {
                PutMulti4400i(LU, ref ssdlu);
            }
        }

        private static void PutMulti4400i(AMD4400i LU, ref ssd.V3_5_0.LoopUnit[] ssdlu)
        {
            int regularAlgorithmIndex = 0;
            int alternativeAlgorithmIndex = 0;
            // This uses the same mapping as PutAMD4400, but over algorithm Ids 29–33. For example,
            // Id 31 becomes 2, and unmatched Ids stay 0.
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 29:
                    regularAlgorithmIndex = 0;
                    break;
                case 30:
                    regularAlgorithmIndex = 1;
                    break;
                case 31:
                    regularAlgorithmIndex = 2;
                    break;
                case 32:
                    regularAlgorithmIndex = 3;
                    break;
                case 33:
                    regularAlgorithmIndex = 4;
                    break;
            }
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 29:
                    alternativeAlgorithmIndex = 0;
                    break;
                case 30:
                    alternativeAlgorithmIndex = 1;
                    break;
                case 31:
                    alternativeAlgorithmIndex = 2;
                    break;
                case 32:
                    alternativeAlgorithmIndex = 3;
                    break;
                case 33:
                    alternativeAlgorithmIndex = 4;
                    break;
            }

            // Learning mode again forces the regular algorithm to 5 and the alternative to 0.
            if (LU.AlgorithmData.LearningMode)
            {
                regularAlgorithmIndex = 5;
                alternativeAlgorithmIndex = 0;
            }

            ssdlu[LU.Id].Type = (ushort)59;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (ushort)regularAlgorithmIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (ushort)alternativeAlgorithmIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            // Unlike the 4400 record, the 4400i record also carries the unit's sequence number.
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        private void PutHeat4400i(AMD4400i LU, ref ssd.V3_5_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)60;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // The heat variant has no smoke-disable channel. It refers to algorithms by SSDIndex,
            // so PutAlgorithms must have run first.
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }
        #endregion
    }

}
