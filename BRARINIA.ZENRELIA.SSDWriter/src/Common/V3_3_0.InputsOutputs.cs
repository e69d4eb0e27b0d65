/*
 * Fills fixed-layout SSD V3_3_0 records from the configuration model: inputs, output signal
 * periods, outputs with their control expressions, detection algorithms, weekly time channels and
 * several loop unit kinds. Each Put method writes into a struct or array slot the caller passes by
 * ref, and the list forms walk a list while advancing their own slot index. Some list methods
 * store an SSDIndex back on the model objects, and later writers read it. So
 * PutOutputSignalPeriods must run before PutOutputs, and PutAlgorithms before the OPT4301 and
 * heat-only AMD4400i writers. Control expressions have their quoted names replaced by numbers, are
 * parsed into reverse Polish order and are packed into consecutive expression entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_3_0 : ISSDWriter
    {
        #region Inputs
        /// <summary>
        /// Copies the type code and activation, then picks one meaning for Parameter1 by input
        /// kind. Only the first matching branch runs, and the alarm or pre-alarm check comes before
        /// any Type.Id test. Kinds that match no branch leave Parameter1 as the caller's struct
        /// already held it. The trigger reference is encoded differently per kind: SSDIndex for
        /// alarm points, the raw Id for control and mode inputs, and Id + 1 for the delay kinds.
        /// </summary>
        public void PutInput(Input theInput, ref SSD.V3_3_0.GeneralInput ssdinp)
        {
            ssdinp.Type = (ushort)theInput.Type.SSDValue;
            ssdinp.Activation = theInput.Activation;
            // The supervision flags are written only for SupervisedInput instances; for other
            // inputs they keep whatever the struct already held.
            if (theInput is SupervisedInput)
            {
                ssdinp.Supervised = ((SupervisedInput)theInput).IsSupervised();
                ssdinp.SupervisedEN5413 = ((SupervisedInput)theInput).IsSupervisedByEOL();
            }
            if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType)
            {
                if (theInput.Trigger != null)
                {
                    // This uses the trigger's SSDIndex, its position in the written output, not
                    // its model Id.
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.SSDIndex;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            else if (theInput.Type.Id == 10) // InterlockingInput
            {
                ssdinp.Parameter1 = (ushort)theInput.InterlockingIndex;
            }
            else if (theInput.Type.Id == 6) // ControlInput
            {
                // Uses the raw trigger Id; 0 when no trigger is set.
                ssdinp.Parameter1 = (ushort)(theInput.Trigger?.Id ?? 0);
            }
            else if (theInput.Type.Id == 19) // SupervisedControlInput
            {
                // This branch alone also sets Parameter0. It assumes the trigger is a
                // TriggerActivateOutput whose selected output sits under a LoopUnit.
                var control = (theInput.Trigger as TriggerActivateOutput);
                var LoopUnit = control.SelectedOutput.Parent as LoopUnit;
                ssdinp.Parameter0 = (ushort)control.SelectedOutput.Id;
                // Shift binds tighter than OR, so the loop unit Id fills the low bits, the parent
                // Id starts at bit 8 and the control unit Id starts at bit 10. Example: loop unit
                // 5, parent 1, control unit 2 gives 5 | 256 | 2048 = 2309. The ushort cast drops
                // anything above bit 15.
                ssdinp.Parameter1 = (ushort)(LoopUnit.Id | LoopUnit.Parent.Id << 8 | LoopUnit.ParentControlUnit.Id << 10);
            }
            else if (theInput.Type.Id == 9) //Delay
            {
                if (theInput.Trigger != null)
                {
                    // The stored value is shifted up by one so that 0 can mean no trigger. Trigger
                    // Id 0 is written as 1, and Id 7 as 8.
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            else if (theInput.Type.Id == 28) //ExitDelay
            {
                if (theInput.Trigger != null)
                {
                    // Same Id + 1 encoding as the Delay branch, with 0 reserved for no trigger.
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            else if (theInput.Type.Id == 33) //ReturnFanControl
            {
                if (theInput.Trigger != null)
                {
                    // The trigger's Tag must hold a FanControl; its system-wide fan control Id is
                    // stored, not the trigger's own Id.
                    var FanControl = theInput.Trigger.Tag as FanControl;
                    ssdinp.Parameter1 = FanControl.SystemGlobalFanControlId;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            else if (theInput.Type.Id == 34) // ModeSelectionRetInput
            {
                if (theInput.Trigger != null)
                {
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.Id;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
            else if (theInput.Type.Id == 36) // ZoneInput
            {
                // Only AlarmPoint triggers give a zone. A missing trigger or one of another type
                // falls to 0.
                var AP = theInput.Trigger as AlarmPoint;
                if (AP != null)
                {
                    ssdinp.Parameter1 = (ushort)AP.Zone;
                }
                else
                {
                    ssdinp.Parameter1 = 0;
                }
            }
        }

        /// <summary>
        /// Inputs map one to one onto array slots in list order, so ssdinp must have at least
        /// Inputs.Count entries or the indexer throws.
        /// </summary>
        public void PutInputs(List<Input> Inputs, ref SSD.V3_3_0.GeneralInput[] ssdinp)
        {
            uint ix = 0;

            foreach (var inp in Inputs)
            {
                PutInput(inp, ref ssdinp[ix++]);
            }
        }
        #endregion Inputs

        #region Outputs
        /// <summary>
        /// All four timing values are copied first. The switch then zeroes the ones that the
        /// period's Type does not use. Type values outside 0 to 6 keep all four. Example: Type 2
        /// keeps only PulseWidth, Type 6 keeps only OffDelayTime, and Type 0 clears everything.
        /// </summary>
        public void PutOutputSignalPeriod(OutputSignalPeriod osp, ref SSD.V3_3_0.OutputSignalPeriod ssdosp)
        {
            ssdosp.DelayTime = (ushort)osp.DelayTime;
            ssdosp.PulseWidth = (ushort)osp.PulseLength;
            ssdosp.RepeatTime = (ushort)osp.PulseOff;
            ssdosp.OffDelayTime = (ushort)osp.DeActivation;
            switch (osp.Type)
            {
                default:
                    break;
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

        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS, ref SSD.V3_3_0.OutputSignalPeriod[] ssdosps)
        {
            int ix = 0;
            foreach (var osp in OSPS)
            {
                // The slot number is stored on the model object so that PutOutput can refer to
                // this period later. PutOutput writes SSDIndex + 1, so slot 0 is written as 1.
                osp.SSDIndex = ix;
                PutOutputSignalPeriod(osp, ref ssdosps[ix]);
                ix++;
            }
        }

        /// <summary>
        /// The type is stored one above the model value. When the output belongs to a real group,
        /// the control expression reference is cleared to 0 and the group Id is written instead.
        /// That replaces whatever index the caller passed.
        /// </summary>
        public void PutOutput(Output theOutput, int ControlExpressionIndex, ref SSD.V3_3_0.ProgOutput ssdop)
        {
            ssdop.Type = theOutput.Type + 1;
            ssdop.ControlExpression = (uint)ControlExpressionIndex;
            ssdop.InterlockingIndex = (uint)theOutput.InterlockingIndex;
            // This depends on PutOutputSignalPeriods having already set SSDIndex on this period
            // object.
            ssdop.OutputSignalPeriod = (uint)(theOutput.SignalPeriod.SSDIndex + 1);
            ssdop.Supervised = theOutput.IsSupervised();
            ssdop.SupervisedByEOL = theOutput.IsSupervisedByEOL();
            ssdop.VoltageOutput = theOutput is SupervisedVoltageOutput;
            ssdop.Activation = theOutput.Activation;
            if (theOutput.Group.Id != OutputGroup.NoOutputGroupId)
            {
                ssdop.ControlExpression = 0;
                ssdop.ControlGroup = (ushort)theOutput.Group.Id;
            }
        }

        /// <summary>
        /// Replaces each quoted name with a number: time channels become their Id, while external
        /// faults, technical warnings and zone groups become Id + 1. The result is parsed into
        /// reverse Polish order and written starting at ssdexp[ix]. Each operand takes one entry,
        /// and if the token right after it is &amp;, | or ! that operator is folded into the same
        /// entry and skipped. Operators that cannot be folded get an entry of their own.
        /// </summary>
        public UInt32 PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, UInt32 ix, ref SSD.V3_3_0.ControlExpression[] ssdexp)
        {
            // Comment lines are stripped before the name replacement, so text inside them is never
            // replaced.
            var s = _Document.RemoveCommentLines(theControlExpression);
            foreach (var tc in TimeChannels)
            {
                // Replacements run in list order: time channels, then faults, then warnings, then
                // zone groups. If a quoted name occurs in more than one list, the earliest list
                // decides its number.
                s = s.Replace("'" + tc.ToString() + "'", tc.Id.ToString());
            }

            foreach (var ef in ExternalFaults)
            {
                s = s.Replace("'" + ef.ToString() + "'", (ef.Id + 1).ToString());
            }

            foreach (var tw in TechnicalWarnings)
            {
                s = s.Replace("'" + tw.ToString() + "'", (tw.Id + 1).ToString());
            }

            foreach (var zi1 in _Document.ZoneGroups)
            {
                s = s.Replace("'" + zi1.ToString() + "'", (zi1.Id + 1).ToString());
            }

            // Example: "A & B | C" gives A B & C |, which packs into three entries: A alone, B
            // with operator 1, and C with operator 2. "!A" gives A ! and packs into one entry, A
            // with operator 3.
            var ior = new Parser().InfixToReversePolish(s);

            UInt32 oix = ix;
            for (int i = 0; i < ior.Count; i++)
            {
                var op = ior[i];
                if (op.IsOperator)
                {
                    // Operator codes are 1 for AND, 2 for OR and 3 for NOT. Any other operator
                    // string leaves the entry's Operator field unchanged.
                    if (op.IdentifierString == "&")
                    {
                        ssdexp[ix].Operator = 1;
                    }
                    else if (op.IdentifierString == "|")
                    {
                        ssdexp[ix].Operator = 2;
                    }
                    else if (op.IdentifierString == "!")
                    {
                        ssdexp[ix].Operator = 3;
                    }
                }
                else
                {
                    // The operand's constant is narrowed to a byte, so only its low 8 bits are
                    // kept.
                    ssdexp[ix].Identifier = (byte)op.SSDConstant;
                    if (i + 1 < ior.Count)
                    {
                        var op_ = ior[i + 1];
                        if (op_.IdentifierString == "&")
                        {
                            ssdexp[ix].Operator = 1;
                            // Skipping the next token makes the loop counter run faster than the
                            // entry index ix, so the number of entries written can be smaller than
                            // ior.Count.
                            i++;
                        }
                        else if (op_.IdentifierString == "|")
                        {
                            ssdexp[ix].Operator = 2;
                            i++;
                        }
                        else if (op_.IdentifierString == "!")
                        {
                            ssdexp[ix].Operator = 3;
                            i++;
                        }
                    }

                    if (op.NumberOfParameters > 0)
                    {
                        // The first three parameters are parsed as ushort and the last two as
                        // byte. A parameter that is not numeric throws FormatException, and one
                        // out of range throws OverflowException. Fields for parameters the operand
                        // lacks are not touched.
                        ssdexp[ix].Parameter0 = ushort.Parse(op.Parameters[0]);
                    }
                    if (op.NumberOfParameters > 1)
                    {
                        ssdexp[ix].Parameter1 = ushort.Parse(op.Parameters[1]);
                    }
                    if (op.NumberOfParameters > 2)
                    {
                        ssdexp[ix].Parameter2 = ushort.Parse(op.Parameters[2]);
                    }
                    if (op.NumberOfParameters > 3)
                    {
                        ssdexp[ix].Parameter3 = byte.Parse(op.Parameters[3]);
                    }
                    if (op.NumberOfParameters > 4)
                    {
                        ssdexp[ix].Parameter4 = byte.Parse(op.Parameters[4]);
                    }
                }
                ix++;
            }

            // Returns the entries written plus one. PutOutputs adds this to its running offset, so
            // one slot is left unwritten between consecutive expressions. Example: "A & B" written
            // at 0 fills entries 0 and 1 and returns 3, and the next expression starts at 3.
            return ix - oix + 1;
        }

        /// <summary>
        /// Grouped outputs get a record with no expression. Ungrouped outputs get a record only
        /// when they have a control expression, and ungrouped outputs without one are left out of
        /// ssdop entirely.
        /// </summary>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, ref SSD.V3_3_0.ProgOutput[] ssdop, ref SSD.V3_3_0.ControlExpression[] ssdexp)
        {
            uint oix = 0;
            // The ControlExpression field gets a running ordinal starting at 1, counting only
            // outputs that have an expression. It is not the offset of the expression in ssdexp,
            // which oix tracks separately.
            int iOutputIndex = 1;
            int ix = 0;
            foreach (var theOutput in Outputs)
            {
                if (theOutput.IsInOutputGroup)
                {
                    PutOutput(theOutput, 0, ref ssdop[ix++]);
                }
                else
                {
                    if (theOutput.HasControlExpression)
                    {
                        PutOutput(theOutput, iOutputIndex++, ref ssdop[ix++]);
                        oix += PutControlExpression(theOutput.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, oix, ref ssdexp);
                    }
                }
            }
        }
        #endregion Outputs

        #region Algorithms

        /// <summary>
        /// Each algorithm writer sets its own Type code (Smoke 1, Fixed 2, DiffFixed 3, Combined 4,
        /// Classic 5) and fills only the matching union member. Every value is narrowed to a byte.
        /// </summary>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, ref SSD.V3_3_0.Algorithm ssdalg)
        {
            ssdalg.Type = 1;
            ssdalg._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;

        }

        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref SSD.V3_3_0.Algorithm ssdalg)
        {
            ssdalg.Type = 2;
            ssdalg._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning; ;
            ssdalg._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
        }

        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref SSD.V3_3_0.Algorithm ssdalg)
        {
            ssdalg.Type = 3;
            ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            // The model's DeltaValueForStepDown is stored in the RiseTime field.
            ssdalg._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
        }

        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref SSD.V3_3_0.Algorithm ssdalg)
        {
            ssdalg.Type = 4;
            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
        }

        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref SSD.V3_3_0.Algorithm ssdalg)
        {
            ssdalg.Type = 5;
            ssdalg._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
        }

        /// <summary>
        /// The first matching algorithm type claims slot ix and gets ix as its SSDIndex. An
        /// algorithm of none of the five types writes no algorithm data and sets no SSDIndex, but
        /// its abbreviation is still written.
        /// </summary>
        public void PutAlgorithms(List<Algorithm> Algorithms, ref SSD.V3_3_0.Algorithm[] algs, StringConverter theStringConverter)
        {
            int ix = 0;
            foreach (var al in Algorithms)
            {
                var SmokeAlgorithm = al as SmokeAlgorithm;
                var FixedAlgorithm = al as FixedAlgorithm;
                var DiffFixedAlgorithm = al as DiffFixedAlgorithm;
                var CombinedDecisionAlgorithm = al as CombinedDecisionAlgorithm;
                var ClassicAlgorithm = al as ClassicAlgorithm;
                if (SmokeAlgorithm != null)
                {
                    SmokeAlgorithm.SSDIndex = ix;
                    PutSmokeAlgorithm(SmokeAlgorithm, ref algs[ix]);
                }
                else if (FixedAlgorithm != null)
                {
                    FixedAlgorithm.SSDIndex = ix;
                    PutFixedAlgorithm(FixedAlgorithm, ref algs[ix]);
                }
                else if (DiffFixedAlgorithm != null)
                {
                    DiffFixedAlgorithm.SSDIndex = ix;
                    PutDiffFixedAlgorithm(DiffFixedAlgorithm, ref algs[ix]);
                }
                else if (CombinedDecisionAlgorithm != null)
                {
                    CombinedDecisionAlgorithm.SSDIndex = ix;
                    PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm, ref algs[ix]);
                }
                else if (ClassicAlgorithm != null)
                {
                    ClassicAlgorithm.SSDIndex = ix;
                    PutClassicAlgorithm(ClassicAlgorithm, ref algs[ix]);
                }
                // When AlgorithmType is 4, the algorithm has already been written into algs[ix]
                // and given that SSDIndex, but ix does not advance. The next algorithm overwrites
                // that slot and gets the same SSDIndex. The abbreviation is written only for
                // algorithms that keep their slot.
                if (al.AlgorithmType != 4)
                { // Exclude "AMD Zero"
                    PutString(theStringConverter, al.Abbreviation, ref algs[ix].Abbreviation, 6, true);
                    ix++;
                }
            }
        }
        #endregion Algorithms

        #region TimeChannels
        /// <summary>
        /// Interval bounds count in 5-minute steps from midnight. Interval i fills on and off slot
        /// i of day D, so the day's arrays must hold at least Intervals.Count entries. Example: F =
        /// 102 gives 510 minutes, which is 8:30, and T = 288 gives 1440 minutes, which is hour 24,
        /// minute 0.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, ref SSD.V3_3_0.TimeChannel ssd, int D)
        {
            for (int i = 0; i < Intervals.Count; i++)
            {
                var interval = Intervals[i];
                ssd.Day[D].HourOn[i] = (byte)((interval.F * 5 / 60));
                ssd.Day[D].MinuteOn[i] = (byte)((interval.F * 5) % 60);
                ssd.Day[D].HourOff[i] = (byte)((interval.T * 5) / 60);
                ssd.Day[D].MinuteOff[i] = (byte)((interval.T * 5) % 60);
            }
        }

        /// <summary>
        /// Day slots 0 to 6 run Monday to Sunday, and the NHIntervals list goes into slot 7.
        /// </summary>
        public void PutTimeChannel(InternalTimeChannel T, ref SSD.V3_3_0.TimeChannel ssd)
        {
            ssd.ManualActivationOnly = T.ManualActivationOnly;
            // Monday
            PutTimeChannelDay(T.MondayIntervals, ref ssd, 0);
            PutTimeChannelDay(T.TuesdayIntervals, ref ssd, 1);
            PutTimeChannelDay(T.WednesdayIntervals, ref ssd, 2);
            PutTimeChannelDay(T.ThursdayIntervals, ref ssd, 3);
            PutTimeChannelDay(T.FridayIntervals, ref ssd, 4);
            PutTimeChannelDay(T.SaturdayIntervals, ref ssd, 5);
            PutTimeChannelDay(T.SundayIntervals, ref ssd, 6);
            PutTimeChannelDay(T.NHIntervals, ref ssd, 7);
        }

        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, ref SSD.V3_3_0.TimeChannel[] ssd)
        {
            int ix = 0;
            foreach (var tc in InternalTimeChannels)
            {
                // Null entries are skipped without using a slot, so the list position and the
                // written position drift apart after the first null.
                if (tc != null)
                {
                    PutTimeChannel(tc, ref ssd[ix]);
                    ix++;
                }
            }
        }

        #endregion TimeChannels

        #region LoopUnits
        /// <summary>
        /// Every loop unit writer uses the unit's Id both as its array slot and as its Address, so
        /// ssdlu must be indexed by address. Alarm point references use the alarm point's SSDIndex.
        /// </summary>
        public void PutMCP3333(MCP3333 LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 2;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        public void PutZI12821(ZI12821 theZI1, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[theZI1.Id].Type = 36;
            ssdlu[theZI1.Id].Address = (ushort)theZI1.Id;
            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// The algorithm references are SSDIndex values set by PutAlgorithms, which therefore must
        /// run first. The alternative time channel is referenced by its Id.
        /// </summary>
        public void PutOPT4301(OPT4301 LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 9;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }
 
        /// <summary>
        /// Algorithm Ids 21 to 25 map to codes 0 to 4, and any other Id stays 0, the same as Smoke.
        /// Learning mode overrides both, giving regular code 5 and alternative code 0. Unlike the
        /// OPT4301 writer, these codes do not depend on any SSDIndex.
        /// </summary>
        public void PutAMD4400(AMD4400 LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            int regAlg = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 21: regAlg = 0; break; // Smoke
                case 22: regAlg = 1; break; // Fixed
                case 23: regAlg = 2; break; // DiffFixed
                case 24: regAlg = 3; break; // Combined
                case 25: regAlg = 4; break; //Classic
            }

            int altAlg = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 21: altAlg = 0; break; // Smoke
                case 22: altAlg = 1; break; // Fixed
                case 23: altAlg = 2; break; // DiffFixed
                case 24: altAlg = 3; break; // Combined
                case 25: altAlg = 4; break; //Classic
            }
            if (LU.AlgorithmData.LearningMode)
            {
                regAlg = 5;
                altAlg = 0;
            }

            ssdlu[LU.Id].Type = 38;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (UInt32)regAlg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (UInt32)altAlg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
        }

        /// <summary>
        /// A heat-only unit is written as the heat detector record, type 60, which uses SSDIndex
        /// algorithm references. Any other unit is written as the multi-detector record, type 59,
        /// which uses fixed codes.
        /// </summary>
        public void PutAMD4400i(AMD4400i LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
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

        private void PutHeat4400i(AMD4400i LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 60;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
			ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
			ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
			// The sequence number is narrowed to 16 bits.
			ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (UInt16)LU.SequenceNumber;
        }

        /// <summary>
        /// This works like PutAMD4400 but recognizes algorithm Ids 29 to 33 and also writes the
        /// sequence number. Any other Id maps to 0, the same as Smoke. It reads no instance state,
        /// so it is static.
        /// </summary>
        private static void PutMulti4400i(AMD4400i LU, ref SSD.V3_3_0.LoopUnit[] ssdlu)
        {
            int regAlg = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 29: regAlg = 0; break; // Smoke
                case 30: regAlg = 1; break; // Fixed
                case 31: regAlg = 2; break; // DiffFixed
                case 32: regAlg = 3; break; // Combined
                case 33: regAlg = 4; break; //Classic
            }

            int altAlg = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 29: altAlg = 0; break; // Smoke
                case 30: altAlg = 1; break; // Fixed
                case 31: altAlg = 2; break; // DiffFixed
                case 32: altAlg = 3; break; // Combined
                case 33: altAlg = 4; break; //Classic
            }
            if (LU.AlgorithmData.LearningMode)
            {
                regAlg = 5;
                altAlg = 0;
            }

            ssdlu[LU.Id].Type = 59;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (UInt32)regAlg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (UInt32)altAlg;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (UInt16)LU.SequenceNumber;
        }
        #endregion LoopUnits
    }
}
