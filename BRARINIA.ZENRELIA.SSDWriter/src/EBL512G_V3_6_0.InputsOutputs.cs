/*
 * Fills the fixed-layout V3_6_0 SSD structures from the configuration model: inputs, output signal
 * periods, outputs with their control expressions, detection algorithms, time channels and several
 * loop unit kinds. Callers pass preallocated arrays, and each method writes into them by index
 * without resizing them. Some methods must run before others. PutOutputSignalPeriods and
 * PutAlgorithms store SSDIndex on the model objects. PutOutput then reads the signal period's
 * SSDIndex, and PutOPT4301 and PutHeat4400i read the algorithms' SSDIndex, so those values must
 * already be set.
 */
namespace BRARINIA.ZENRELIA.SSDWriter {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using BRARINIA.ZENRELIA.Data;
    using BRARINIA.ZENRELIA.Data.Units;
    using BRARINIA.ZENRELIA.Common;
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.Types;
    using BRARINIA.ZENRELIA.UnicodeCharacterTable;
    using BRARINIA.ZENRELIA.Formula;
    using BRARINIA.ZENRELIA.SSD;
    using BRARINIA.ZENRELIA.Compiling;
    using StringConverter = BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter;

    public partial class EBL512G_V3_6_0 : ISSDWriter {
        #region Public Functions
        /// <summary>
        /// Sets Type, Activation and, for SupervisedInput only, the two supervision flags; other
        /// inputs leave those flags as they were. The meaning of Parameter1 depends on the input
        /// type, and types not listed here leave it untouched. The alarm and pre-alarm point check
        /// comes first, so it wins over any Type.Id branch below.
        /// </summary>
        public void PutInput(Input theInput, ref SSD.V3_6_0.GeneralInput ssdinp) {
            ssdinp.Type = (ushort)theInput.Type.SSDValue;
            ssdinp.Activation = theInput.Activation;
            if (theInput is SupervisedInput) {
                ssdinp.Supervised   = ((SupervisedInput)theInput).IsSupervised();
                ssdinp.SupervisedEN5413 = ((SupervisedInput)theInput).IsSupervisedByEOL();
            }
            if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType) {
                // A missing trigger is written as 0 rather than an SSD index.
                if (theInput.Trigger != null)
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.SSDIndex;
                else
                    ssdinp.Parameter1 = 0;
            }
            else if (theInput.Type.Id == 10) {
                // Interlocking inputs carry the interlocking index instead of a trigger reference.
                ssdinp.Parameter1 = (ushort)theInput.InterlockingIndex;
            }
            else if (theInput.Type.Id == 6) { //Unit malfunction
                // Unlike the smoke and gas branches, the trigger Id is written without an offset.
                ssdinp.Parameter1 = (ushort)(theInput.Trigger?.Id ?? 0);
            }
            else if (theInput.Type.Id == 19) { //Activate output
                // Expects the trigger to be a TriggerActivateOutput whose selected output's parent
                // is a LoopUnit; otherwise the casts yield null and the dereferences below throw.
                TriggerActivateOutput triggerActivateOutput = theInput.Trigger as TriggerActivateOutput;

                Output outp = triggerActivateOutput.SelectedOutput;
                LoopUnit parentLoopUnit = outp.Parent as LoopUnit;

                // Parameter0 holds the output number within its loop unit.
                ssdinp.Parameter0 = (ushort)outp.Id;
                // Packs the loop unit Id from bit 0, its parent's Id from bit 8 and the control
                // unit Id from bit 10; e.g. unit 5, parent 1, control unit 2 gives 5 | 256 | 2048
                // = 2309. The fields stay apart only while the unit Id is below 256 and the parent
                // Id below 4.
                ssdinp.Parameter1 = (ushort)(parentLoopUnit.Id |
                    (parentLoopUnit.Parent.Id << 8) |
                    (parentLoopUnit.ParentControlUnit.Id << 10));
            }
            else if (theInput.Type.Id == 9) { //Smoke var
                // Writes Id + 1 so that 0 stays free to mean no trigger; trigger Id 0 is stored as
                // 1.
                if (theInput.Trigger != null)
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                else
                    ssdinp.Parameter1 = 0;
            }
            else if (theInput.Type.Id == 28) { //Gas var
                // Same +1 offset as the smoke branch, keeping 0 for no trigger.
                if (theInput.Trigger != null)
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                else
                    ssdinp.Parameter1 = 0;
            }
            else if (theInput.Type.Id == 33) { //Fan speed ind
                if (theInput.Trigger != null) {
                    // The fan control comes from the trigger's Tag, and its system-wide Id is
                    // stored, not the trigger's own Id.
                    FanControl fanControl = theInput.Trigger.Tag as FanControl;
                    ssdinp.Parameter1 = fanControl.SystemGlobalFanControlId;
                }
                else
                    ssdinp.Parameter1 = 0;
            }
            else if (theInput.Type.Id == 34) { //Fan USED
                // No +1 offset here, so trigger Id 0 and no trigger both come out as 0.
                if (theInput.Trigger != null)
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.Id;
                else
                    ssdinp.Parameter1 = 0;
            }
            else if (theInput.Type.Id == 36) { //Voice Alarm Signal
                // Only an AlarmPoint trigger supplies a zone; any other trigger type, or none,
                // gives 0.
                AlarmPoint ap = theInput.Trigger as AlarmPoint;

                if (ap != null)
                    ssdinp.Parameter1 = (ushort)ap.Zone;
                else
                    ssdinp.Parameter1 = 0;
            }
        }

        /// <summary>
        /// Writes inputs in list order into consecutive slots starting at 0, so the array needs at
        /// least Inputs.Count elements.
        /// </summary>
        public void PutInputs(List<Input> Inputs, ref SSD.V3_6_0.GeneralInput[] ssdinp) {
            uint i = 0;
            foreach (var theInput in Inputs)
                PutInput(theInput, ref ssdinp[i++]);
        }

        /// <summary>
        /// Copies all four timings, then zeroes the ones the period type does not use. Type 0
        /// clears all of them, type 6 keeps only OffDelayTime, and a type outside 0–6 keeps all
        /// four. Values are truncated to 16 bits.
        /// </summary>
        public void PutOutputSignalPeriod(OutputSignalPeriod osp, ref SSD.V3_6_0.OutputSignalPeriod ssdosp) {
            ssdosp.DelayTime = (UInt16)osp.DelayTime;
            ssdosp.PulseWidth = (UInt16)osp.PulseLength;
            ssdosp.RepeatTime = (UInt16)osp.PulseOff;
            ssdosp.OffDelayTime = (UInt16)osp.DeActivation;
            switch (osp.Type) {
                case 0:
                    ssdosp.DelayTime = 0;
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                // Keeps PulseWidth and RepeatTime.
                case 1: //On delay
                    ssdosp.DelayTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                // Keeps only PulseWidth.
                case 2: //Continous on
                    ssdosp.DelayTime = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                // Keeps only DelayTime.
                case 3: //Pulse
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                // Keeps DelayTime, PulseWidth and RepeatTime.
                case 4: //Pulse on delay
                    ssdosp.OffDelayTime = 0;
                    break;
                // Keeps DelayTime and PulseWidth.
                case 5: //Pulse off delay
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;
                    break;
                // Keeps only OffDelayTime.
                case 6: //Two phase delay
                    ssdosp.DelayTime = 0;
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    break;
            }
        }

        /// <summary>
        /// Stores each period's 0-based position in SSDIndex, which PutOutput later reads. This
        /// must run before outputs are written.
        /// </summary>
        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS, ref SSD.V3_6_0.OutputSignalPeriod[] ssdosps) {
            int index = 0;
            foreach (var osp in OSPS) {
                osp.SSDIndex = index;
                PutOutputSignalPeriod(osp, ref ssdosps[index]);
                index++;
            }
        }

        /// <summary>
        /// The output type is shifted by one, and the signal period reference is SSDIndex + 1, so
        /// the first period is stored as 1. SignalPeriod must be set, and its SSDIndex must already
        /// have been assigned.
        /// </summary>
        public void PutOutput(Output theOutput, int ControlExpressionIndex, ref SSD.V3_6_0.ProgOutput ssdop) {
            ssdop.Type = theOutput.Type + 1;
            ssdop.ControlExpression = (UInt32)ControlExpressionIndex;
            ssdop.InterlockingIndex = (UInt32)theOutput.InterlockingIndex;
            ssdop.OutputSignalPeriod = (UInt32)(theOutput.SignalPeriod.SSDIndex + 1);
            ssdop.Supervised = theOutput.IsSupervised();
            ssdop.SupervisedByEOL = theOutput.IsSupervisedByEOL();
            ssdop.VoltageOutput = theOutput is SupervisedVoltageOutput;
            ssdop.Activation = theOutput.Activation;
            // An output in a real group drops its control expression reference and uses the group
            // instead, whatever index the caller passed.
            if (theOutput.Group.Id != OutputGroup.NoOutputGroupId) {
                ssdop.ControlExpression = 0;
                ssdop.ControlGroup = (UInt16)theOutput.Group.Id;
            }
        }

        /// <summary>
        /// Turns one textual control expression into SSD entries starting at slot ix. Quoted names
        /// are replaced by numbers: time channels by Id, and external faults, technical warnings
        /// and zone groups by Id + 1. The text is then converted to reverse Polish order.
        /// </summary>
        public UInt32 PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels,
                List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings,
                UInt32 ix, ref SSD.V3_6_0.ControlExpression[] ssdexp) {
            string s = _Document.RemoveCommentLines(theControlExpression);
            foreach (EBLObject tc in TimeChannels)
                s = s.Replace("'" + tc.ToString() + "'", tc.Id.ToString());
            foreach (EBLObject ef in ExternalFaults)
                s = s.Replace("'" + ef.ToString() + "'", (ef.Id + 1).ToString());
            foreach (EBLObject tw in TechnicalWarnings)
                s = s.Replace("'" + tw.ToString() + "'", (tw.Id + 1).ToString());
            foreach (EBLObject cg in _Document.ZoneGroups)
                s = s.Replace("'" + cg.ToString() + "'", (cg.Id + 1).ToString());
            Parser p = new Parser();
            List<Identifier> Rp = p.InfixToReversePolish(s);
            UInt32 n = ix;
            // Each token takes one entry. An operand absorbs an operator that directly follows it
            // into the same entry and skips it. An operator that follows another operator gets an
            // entry of its own with only Operator set.
            for (int i = 0; i < Rp.Count; i++) {
                Identifier id = Rp[i];
                if (id.IsOperator) {
                    if (id.IdentifierString == "&")
                        ssdexp[ix].Operator = 1;
                    else if (id.IdentifierString == "|")
                        ssdexp[ix].Operator = 2;
                    else if (id.IdentifierString == "!")
                        ssdexp[ix].Operator = 3;
                }
                else {
                    // The identifier's SSD constant is truncated to a byte.
                    ssdexp[ix].Identifier = (Byte)id.SSDConstant;
                    if (i+1 < Rp.Count) {
                        Identifier ids = Rp[i+1];
                        if (ids.IdentifierString == "&") {
                            ssdexp[ix].Operator = 1;
                            i++;
                        }
                        else if (ids.IdentifierString == "|") {
                            ssdexp[ix].Operator = 2;
                            i++;
                        }
                        else if (ids.IdentifierString == "!") {
                            ssdexp[ix].Operator = 3;
                            i++;
                        }
                    }
                    // Parameters are parsed from text; a non-numeric or out-of-range value throws,
                    // leaving earlier entries already written.
                    if (id.NumberOfParameters > 0)
                        ssdexp[ix].Parameter0 = UInt16.Parse(id.Parameters[0]);
                    if (id.NumberOfParameters > 1)
                        ssdexp[ix].Parameter1 = UInt16.Parse(id.Parameters[1]);
                    if (id.NumberOfParameters > 2)
                        ssdexp[ix].Parameter2 = UInt16.Parse(id.Parameters[2]);
                    if (id.NumberOfParameters > 3)
                        ssdexp[ix].Parameter3 = Byte.Parse(id.Parameters[3]);
                    if (id.NumberOfParameters > 4)
                        ssdexp[ix].Parameter4 = Byte.Parse(id.Parameters[4]);
                }
                ix++;
            }
            // Returns the entries written plus one. E.g. "A & B" becomes [A, B, &]: A goes in slot
            // n, B with & in slot n+1, and 3 is returned. The caller's next expression therefore
            // starts after one untouched slot.
            return ix - n + 1;
        }

        /// <summary>
        /// Outputs are packed into consecutive slots, and control expressions are appended to
        /// ssdexp in the same order. An output that is neither grouped nor has an expression is
        /// skipped and takes no slot.
        /// </summary>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, ref SSD.V3_6_0.ProgOutput[] ssdop, ref SSD.V3_6_0.ControlExpression[] ssdexp) {
            UInt32 NumberOfCE = 0;
            // Expressions are numbered 1, 2, 3… in output order; this ordinal, not the entry
            // offset in ssdexp, is stored on the output.
            int c = 1;
            int ix = 0;
            foreach (Output o in Outputs) {
                if (o.IsInOutputGroup) {
                    PutOutput(o, 0, ref ssdop[ix++]);
                }
                else if (o.HasControlExpression) {
                    PutOutput(o, c++, ref ssdop[ix++]);
                    // NumberOfCE is both the start slot for the next expression and the running
                    // total, including the spare slot after each expression.
                    NumberOfCE += PutControlExpression(o.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, NumberOfCE, ref ssdexp);
                }
            }
        }

        /// <summary>
        /// Type codes 1–5 identify the algorithm variants in the union; each variant fills only its
        /// own fields, truncated to bytes.
        /// </summary>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, ref SSD.V3_6_0.Algorithm ssdalg) {
            ssdalg.Type = 1;
            ssdalg._Algorithm.Smoke.PreAlarmOffset = (Byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset = (Byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (Byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset = (Byte)theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep = (Byte)theAlgorithm.Step;
        }
        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref SSD.V3_6_0.Algorithm ssdalg) {
            ssdalg.Type = 2;
            ssdalg._Algorithm.Fixed.PreAlarmLevel = (Byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Fixed.AlarmLevel = (Byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (Byte)theAlgorithm.LevelHeavyHeat;
        }
        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref SSD.V3_6_0.Algorithm ssdalg) {
            ssdalg.Type = 3;
            ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (Byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel = (Byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (Byte)theAlgorithm.LevelHeavyHeat;
            ssdalg._Algorithm.DiffFixed.RiseTime = (Byte)theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown = (Byte)theAlgorithm.StepDown;
        }
        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref SSD.V3_6_0.Algorithm ssdalg) {
            ssdalg.Type = 4;
            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (Byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset = (Byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (Byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel = (Byte)theAlgorithm.LevelAlarm;
        }
        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref SSD.V3_6_0.Algorithm ssdalg) {
            ssdalg.Type = 5;
            ssdalg._Algorithm.Classic.PreAlarmOffset = (Byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset = (Byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (Byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval = (Byte)theAlgorithm.SampleInterval;
        }

        /// <summary>
        /// Each algorithm's SSDIndex is set to the slot it is written into, and the loop unit
        /// writers read that index later. The first matching class wins.
        /// </summary>
        public void PutAlgorithms(List<Algorithm> Algorithms, ref SSD.V3_6_0.Algorithm[] algs, StringConverter theStringConverter) {
            int ix = 0;
            foreach (Algorithm a in Algorithms) {
                SmokeAlgorithm smokeAlgorithm = a as SmokeAlgorithm;
                FixedAlgorithm fixedAlgorithm = a as FixedAlgorithm;
                DiffFixedAlgorithm diffFixedAlgorithm = a as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm combinedDecisionAlgorithm = a as CombinedDecisionAlgorithm;
                ClassicAlgorithm classicAlgorithm = a as ClassicAlgorithm;

                if (smokeAlgorithm != null) {
                    smokeAlgorithm.SSDIndex = ix;
                    PutSmokeAlgorithm(smokeAlgorithm, ref algs[ix]);
                }
                else if (fixedAlgorithm != null) {
                    fixedAlgorithm.SSDIndex = ix;
                    PutFixedAlgorithm(fixedAlgorithm, ref algs[ix]);
                }
                else if (diffFixedAlgorithm != null) {
                    diffFixedAlgorithm.SSDIndex = ix;
                    PutDiffFixedAlgorithm(diffFixedAlgorithm, ref algs[ix]);
                }
                else if (combinedDecisionAlgorithm != null) {
                    combinedDecisionAlgorithm.SSDIndex = ix;
                    PutCombinedDecisionAlgorithm(combinedDecisionAlgorithm, ref algs[ix]);
                }
                else if (classicAlgorithm != null) {
                    classicAlgorithm.SSDIndex = ix;
                    PutClassicAlgorithm(classicAlgorithm, ref algs[ix]);
                }
                // An algorithm with AlgorithmType 4 gets no abbreviation and does not advance ix.
                // The next algorithm therefore writes into the same slot and receives the same
                // SSDIndex. An algorithm of none of the five classes still gets an abbreviation
                // and advances ix, but its Type is not set here.
                if (a.AlgorithmType != 4) { // No abbreviation on user defined algorithms
                    PutString(theStringConverter, a.Abbreviation, ref algs[ix].Abbreviation, 6, true);
                    ix++;
                }
            }
        }

        /// <summary>
        /// Interval bounds F and T count 5-minute steps from midnight. E.g. F = 99 is 495 minutes,
        /// stored as hour 8, minute 15. Interval i goes into position i of the day's arrays.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, ref SSD.V3_6_0.TimeChannel ssd, int D) {
            for (int i = 0; i < Intervals.Count; i++) {
                var interv = Intervals[i];

                ssd.Day[D].HourOn[i] = (Byte)(interv.F * 5 / 60);
                ssd.Day[D].MinuteOn[i] = (Byte)(interv.F * 5 - (ssd.Day[D].HourOn[i] * 60));

                ssd.Day[D].HourOff[i] = (Byte)(interv.T * 5 / 60);
                ssd.Day[D].MinuteOff[i] = (Byte)(interv.T * 5 - (ssd.Day[D].HourOff[i] * 60));
            }
        }

        /// <summary>
        /// Days 0–6 run Monday to Sunday, and day 7 takes NHIntervals.
        /// </summary>
        public void PutTimeChannel(InternalTimeChannel T, ref SSD.V3_6_0.TimeChannel ssd) {
            ssd.ManualActivationOnly = T.ManualActivationOnly;
            PutTimeChannelDay(T.MondayIntervals,    ref ssd, 0);
            PutTimeChannelDay(T.TuesdayIntervals,   ref ssd, 1);
            PutTimeChannelDay(T.WednesdayIntervals, ref ssd, 2);
            PutTimeChannelDay(T.ThursdayIntervals,  ref ssd, 3);
            PutTimeChannelDay(T.FridayIntervals,    ref ssd, 4);
            PutTimeChannelDay(T.SaturdayIntervals,  ref ssd, 5);
            PutTimeChannelDay(T.SundayIntervals,    ref ssd, 6);
            PutTimeChannelDay(T.NHIntervals,        ref ssd, 7);
        }
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, ref SSD.V3_6_0.TimeChannel[] ssd) {
            int ix = 0;
            foreach (var tc in InternalTimeChannels) {
                // Null entries are skipped without using a slot, so after a null the SSD position
                // is lower than the list position.
                if (tc != null)
                    PutTimeChannel(tc, ref ssd[ix++]);
            }
        }

        /// <summary>
        /// Loop unit records are indexed by the unit's Id, which also becomes its address, so the
        /// array must reach the highest Id in use.
        /// </summary>
        public void PutMCP3333(MCP3333 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu) {
            ssdlu[LU.Id].Type = (UInt16)EBLLogicalDevice.MCP_3333;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
        }

        public void PutZI12821(ZI12821 theZI1, ref SSD.V3_6_0.LoopUnit[] ssdlu) {
            ssdlu[theZI1.Id].Type = (UInt16)EBLLogicalDevice.ZI1_2821;
            ssdlu[theZI1.Id].Address = (UInt16)theZI1.Id;
            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (UInt16)theZI1.AlarmPoint.SSDIndex;
        }

        public void PutOPT4301(OPT4301 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu) {
            ssdlu[LU.Id].Type = (UInt16)EBLLogicalDevice.OPT_4301;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            // Reads the algorithms' SSDIndex, so PutAlgorithms must already have run; the time
            // channel is referenced by Id.
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (UInt16)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (UInt16)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        public void PutAMD4400(AMD4400 LU, ref SSD.V3_6_0.LoopUnit[] ssdlu) {
            int AlarmAlgo = 0, AltAlarmAlgo = 0;
            // Maps algorithm Ids 21–25 to 0–4. Any other Id leaves 0, the same as Id 21.
            switch (LU.AlgorithmData.RegularAlgorithm.Id) {
                case 21: AlarmAlgo = 0; break;
                case 22: AlarmAlgo = 1; break;
                case 23: AlarmAlgo = 2; break;
                case 24: AlarmAlgo = 3; break;
                case 25: AlarmAlgo = 4; break;
            }
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id) {
                case 21: AltAlarmAlgo = 0; break;
                case 22: AltAlarmAlgo = 1; break;
                case 23: AltAlarmAlgo = 2; break;
                case 24: AltAlarmAlgo = 3; break;
                case 25: AltAlarmAlgo = 4; break;
            }
            // Learning mode overrides both choices: algorithm 5 with alternative 0.
            if (LU.AlgorithmData.LearningMode) {
                AlarmAlgo = 5;
                AltAlarmAlgo = 0;
            }

            ssdlu[LU.Id].Type = (UInt16)EBLLogicalDevice.AMD_4400;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (UInt16)AlarmAlgo;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (UInt16)AltAlarmAlgo;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (UInt16)LU.SmokeDetectorDisableTimeChannel.Id;
        }

        /// <summary>
        /// Heat-only units use a different device type and record layout from multi-sensor units.
        /// </summary>
        public void PutAMD4400i(AMD4400i LU, ref SSD.V3_6_0.LoopUnit[] ssdlu) {
            if (LU.OnlyHeatDetection)
                PutHeat4400i(LU, ref ssdlu);
            else
                PutMulti4400i(LU, ref ssdlu);
        }

        private static void PutMulti4400i(AMD4400i LU, ref SSD.V3_6_0.LoopUnit[] ssdlu) {
            int AlarmAlgo = 0, AltAlarmAlgo = 0;
            // Same mapping as the 4400, but for algorithm Ids 29–33; other Ids give 0.
            switch (LU.AlgorithmData.RegularAlgorithm.Id) {
                case 29: AlarmAlgo = 0; break;
                case 30: AlarmAlgo = 1; break;
                case 31: AlarmAlgo = 2; break;
                case 32: AlarmAlgo = 3; break;
                case 33: AlarmAlgo = 4; break;
            }
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id) {
                case 29: AltAlarmAlgo = 0; break;
                case 30: AltAlarmAlgo = 1; break;
                case 31: AltAlarmAlgo = 2; break;
                case 32: AltAlarmAlgo = 3; break;
                case 33: AltAlarmAlgo = 4; break;
            }
            if (LU.AlgorithmData.LearningMode) {
                AlarmAlgo = 5;
                AltAlarmAlgo = 0;
            }

            ssdlu[LU.Id].Type = (UInt16)EBLLogicalDevice.AMD_4400_I;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (UInt16)AlarmAlgo;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (UInt16)AltAlarmAlgo;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (UInt16)LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (UInt16)LU.SequenceNumber;
        }

        /// <summary>
        /// Unlike the multi-sensor variant, this refers to algorithms by SSDIndex rather than by a
        /// fixed Id mapping, and it has no smoke-disable time channel.
        /// </summary>
        private void PutHeat4400i(AMD4400i LU, ref SSD.V3_6_0.LoopUnit[] ssdlu) {
            ssdlu[LU.Id].Type = (UInt16)EBLLogicalDevice.AMD_4400_I_HEAT;
            ssdlu[LU.Id].Address = (UInt16)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint = (UInt16)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm = (UInt16)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm = (UInt16)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC = (UInt16)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (UInt16)LU.SequenceNumber;
        }
        #endregion
    }
}
