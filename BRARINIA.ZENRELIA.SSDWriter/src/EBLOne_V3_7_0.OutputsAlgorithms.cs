/*
 * Converts in-memory fire-panel configuration objects into fixed-layout V3_7_0 records: output
 * signal periods, outputs with their control expressions, detection algorithms, time channels and
 * several loop-unit kinds. The list writers fill consecutive array slots and store each object's
 * slot number in its SSDIndex. Later writers read those SSDIndex values, so signal periods must be
 * written before outputs, and algorithms before the detectors that refer to them. Control
 * expressions are rewritten from quoted names to numbers, parsed into reverse Polish order and
 * packed into a shared expression array. Loop units are stored at the array position equal to
 * their Id.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using V3_7_0 = BRARINIA.ZENRELIA.SSD.V3_7_0;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_7_0 : ISSDWriter
    {
        /// <summary>
        /// All four timings are copied first, and then the switch zeroes the ones the period type
        /// does not use. For example, type 3 keeps only DelayTime, and type 4 keeps all but
        /// OffDelayTime. A type outside 0 to 6 matches no case and keeps all four values.
        /// </summary>
        public void PutOutputSignalPeriod(OutputSignalPeriod osp, ref V3_7_0.OutputSignalPeriod ssdosp)
        {
            ssdosp.DelayTime = (ushort)osp.DelayTime;
            ssdosp.PulseWidth = (ushort)osp.PulseLength;
            ssdosp.RepeatTime = (ushort)osp.PulseOff;
            ssdosp.OffDelayTime = (ushort)osp.DeActivation;
            switch (osp.Type)
            {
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

        /// <summary>
        /// Slots are given in list order, and each period's SSDIndex is set to its slot before it
        /// is written. PutOutput later stores SSDIndex + 1, so this must run before PutOutputs.
        /// ssdosps needs at least OSPS.Count entries, or the indexing throws.
        /// </summary>
        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS, ref V3_7_0.OutputSignalPeriod[] ssdosps)
        {
            int ix = 0;
            foreach (OutputSignalPeriod osp in OSPS)
            {
                osp.SSDIndex = ix;
                this.PutOutputSignalPeriod(osp, ref ssdosps[ix]);
                ix++;
            }
        }

        /// <summary>
        /// ControlExpressionIndex is the 1-based expression number chosen by PutOutputs. Type is
        /// stored one higher than O.Type. The signal period is stored as SSDIndex + 1, which relies
        /// on PutOutputSignalPeriods having already numbered the period.
        /// </summary>
        public void PutOutput(Output O, int ControlExpressionIndex, ref V3_7_0.ProgOutputEBLOne ssdop)
        {
            ssdop.Type = O.Type + 1u;
            ssdop.ControlExpression = (uint)ControlExpressionIndex;
            ssdop.InterlockingIndex = (uint)O.InterlockingIndex;
            ssdop.OutputSignalPeriod = (uint)(O.SignalPeriod.SSDIndex + 1);
            ssdop.Supervised = O.IsSupervised();
            ssdop.SupervisedByEOL = O.IsSupervisedByEOL();
            ssdop.VoltageOutput = (O is SupervisedVoltageOutput);
            ssdop.Activation = O.Activation;
            // A grouped output is driven by its group rather than by an expression. The expression
            // number is therefore cleared to 0 and the group Id is stored instead.
            if (O.Group.Id != OutputGroup.NoOutputGroupId)
            {
                ssdop.ControlExpression = 0;
                ssdop.ControlGroup = (ushort)O.Group.Id;
            }
            // For a sounder or siren, the text is the sounder's name followed by the output Id in
            // parentheses, so that several outputs of one unit can be told apart.
            if (O.ParentLoopUnit is SounderOrSiren sounder)
	        {
                // Long names are cut to 37 characters before the suffix is added. For example, a
                // 50-character name on output 12 becomes 37 characters plus "(12)", which is 41
                // characters before PutString applies its limit of 40.
                if (sounder.Name.Length > 37)
                {
                    this.PutString(UTF8, sounder.Name.Substring(0, 37) + string.Format("({0})", O.Id), ref ssdop.Text, 40, true);
                    ZENRELIA.Debug.WriteLine("Putting text " + sounder.Name.Substring(0, 37) + string.Format("({0})", O.Id), "EBLOne SSDWriter", "PutOutput");
                }
                else
                {
                    this.PutString(UTF8, sounder.Name + string.Format("({0})", O.Id), ref ssdop.Text, 40, true);
                    ZENRELIA.Debug.WriteLine("Putting text " + sounder.Name + string.Format("({0})", O.Id), "EBLOne SSDWriter", "PutOutput");
                }
	        }
            else
            {
                this.PutString(UTF8, O.Name, ref ssdop.Text, 40, true);
                ZENRELIA.Debug.WriteLine("Putting text " + O.Name, "EBLOne SSDWriter", "PutOutput");
            }
            if (O.Group.Id != OutputGroup.NoOutputGroupId)
            {
                ssdop.ControlExpression = 0;
                ssdop.ControlGroup = (ushort)O.Group.Id;
            }
        }

        /// <summary>
        /// Returns how far the caller should advance its expression cursor, which is the number of
        /// entries written plus one. ix is the first free slot in ssdexp.
        /// </summary>
        public uint PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, uint ix, ref V3_7_0.ControlExpression[] ssdexp)
        {
            string expression = theControlExpression;
            // Quoted object names are swapped for numbers before parsing. Time channels use their
            // Id as it is, while external faults, technical warnings and zone groups use Id + 1.
            // For example, a time channel with Id 3 becomes 3, and an external fault with Id 3
            // becomes 4.
            foreach (EBLObject TC in TimeChannels)
            {
                expression = expression.Replace("'" + TC.ToString() + "'", TC.Id.ToString());
            }
            foreach (EBLObject ExF in ExternalFaults)
            {
                expression = expression.Replace("'" + ExF.ToString() + "'", (ExF.Id + 1).ToString());
            }

            foreach (EBLObject TW in TechnicalWarnings)
            {
                expression = expression.Replace("'" + TW.ToString() + "'", (TW.Id + 1).ToString());
            }
            foreach (EBLObject output in this._Document.ZoneGroups)
            {
                expression = expression.Replace("'" + output.ToString() + "'", (output.Id + 1).ToString());
            }
            // The parser returns the tokens in reverse Polish order. For "A & B" that order is A,
            // B, &.
            BRARINIA.ZENRELIA.Compiling.Parser parser = new BRARINIA.ZENRELIA.Compiling.Parser();
            var identifiers = parser.InfixToReversePolish(expression);

            // startIndex is kept so the number of entries written can be worked out at the end.
            uint startIndex = ix;

            for (int i = 0; i < identifiers.Count; i++)
            {
                var identifier = identifiers[i];
                // An operator that was not folded into the operand before it gets an entry of its
                // own with an empty identifier. The codes are 1 for &, 2 for | and 3 for !.
                if (identifier.IsOperator)
                {
                        if (identifier.IdentifierString == "&")
                            ssdexp[ix].Operator = 1;
                        else if (identifier.IdentifierString == "|")
                            ssdexp[ix].Operator = 2;
                        else if (identifier.IdentifierString == "!")
                            ssdexp[ix].Operator = 3;
                }
                else
                {
                    // The identifier code is narrowed to a byte.
                    ssdexp[ix].Identifier = (byte)identifier.SSDConstant;
                    // If the next token is an operator, it is stored in this operand's entry and
                    // skipped. This packs "operand then operator" into one record. Tracing A, B,
                    // &: A takes slot 0, B takes slot 1 with Operator 1, and the & token is used
                    // up.
                    if (i + 1 < identifiers.Count)
                    { 
                        var nextIdentifier = identifiers[i + 1];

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
                    // Up to five parameters are parsed from text. The first three are parsed as
                    // UInt16 and the last two as Byte. Text that is not a number, or that is out
                    // of range, makes Parse throw.
                    if (identifier.NumberOfParameters > 0)
                        ssdexp[ix].Parameter0 = UInt16.Parse(identifier.Parameters[0]);
                    if (identifier.NumberOfParameters > 1)
                        ssdexp[ix].Parameter1 = UInt16.Parse(identifier.Parameters[1]);
                    if (identifier.NumberOfParameters > 2)
                        ssdexp[ix].Parameter2 = UInt16.Parse(identifier.Parameters[2]);
                    if (identifier.NumberOfParameters > 3)
                        ssdexp[ix].Parameter3 = Byte.Parse(identifier.Parameters[3]);
                    if (identifier.NumberOfParameters > 4)
                        ssdexp[ix].Parameter4 = Byte.Parse(identifier.Parameters[4]);
                }
                // ix advances once per entry written, not once per token, because folded operators
                // are skipped through i.
                ix++;
            }
           // In the A & B trace, two entries are written from startIndex 0, so the method returns
           // 3. The next expression then starts one slot after the last entry of this one.
           return ix - startIndex + 1;
        }

        /// <summary>
        /// ce_ix is the next free slot in ssdexp. cei is the 1-based number handed to the next
        /// output that has an expression. oi is the next output slot.
        /// </summary>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, ref V3_7_0.ProgOutputEBLOne[] ssdop, ref V3_7_0.ControlExpression[] ssdexp)
        {
            uint ce_ix = 0;
            int cei = 1;  // Control Expression Index
            int oi = 0;   // Output Index
            foreach (Output output in Outputs)
            {
                // Grouped outputs write no expression, because PutOutput clears ControlExpression
                // and uses ControlGroup instead; cei does not advance, so numbering stays aligned
                // with the written expressions.
                if (output.IsInOutputGroup)
                {
                    this.PutOutput(output, cei, ref ssdop[oi++]);
                }
                else
                { 
                    // An output that is neither grouped nor has an expression is skipped entirely
                    // and takes no slot in ssdop. ssdop therefore holds only the outputs that were
                    // written, packed together.
                    if (output.HasControlExpression)
                    {
                        // The output is written first, with the current expression number. Its
                        // expression is then packed at ce_ix, and the cursor moves by the returned
                        // count.
                        this.PutOutput(output, cei++, ref ssdop[oi++]);
                        ce_ix +=  this.PutControlExpression(output.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, ce_ix, ref ssdexp);
                    }
                }
            }
        }

        /// <summary>
        /// Each Put*Algorithm method sets a kind code in Type and fills the matching variant of the
        /// _Algorithm union. Every setting is narrowed to a byte. The smoke variant is kind 1,
        /// fixed is 2, differential-fixed is 3, combined is 4 and classic is 5.
        /// </summary>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, ref V3_7_0.Algorithm ssdalg)
        {
            ssdalg.Type = (ushort)1;
            ssdalg._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
        }

        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref V3_7_0.Algorithm ssdalg)
        {
            ssdalg.Type = (ushort)2;
            ssdalg._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
        }

        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref V3_7_0.Algorithm ssdalg)
        {
            ssdalg.Type = (ushort)3;
            ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            // RiseTime is taken from DeltaValueForStepDown.
            ssdalg._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
        }

        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref V3_7_0.Algorithm ssdalg)
        {
            ssdalg.Type = (ushort)4;
            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
        }

        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref V3_7_0.Algorithm ssdalg)
        {
            ssdalg.Type = (ushort)5;
            ssdalg._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
        }

        /// <summary>
        /// Each recognised algorithm kind is written into slot ix, and its SSDIndex records that
        /// slot for the detectors that refer to it.
        /// </summary>
        public void PutAlgorithms(List<Algorithm> Algorithms, ref V3_7_0.Algorithm[] algs, StringConverter theStringConverter)
        {
            int ix = 0;
            foreach (Algorithm alg in Algorithms)
            {
                if (alg is SmokeAlgorithm smokeAlgorithm)
                {
                    alg.SSDIndex = ix;
                    this.PutSmokeAlgorithm(smokeAlgorithm, ref algs[ix]);
                }
                else if (alg is FixedAlgorithm fixedAlgorithm)
                {
                    alg.SSDIndex = ix;
                    this.PutFixedAlgorithm(fixedAlgorithm, ref algs[ix]);
                }
                else if (alg is DiffFixedAlgorithm diffFixedAlgorithm)
                {
                    alg.SSDIndex = ix;
                    this.PutDiffFixedAlgorithm(diffFixedAlgorithm, ref algs[ix]);
                }
                else if (alg is CombinedDecisionAlgorithm combinedDecisionAlgorithm)
                {
                    alg.SSDIndex = ix;
                    this.PutCombinedDecisionAlgorithm(combinedDecisionAlgorithm, ref algs[ix]);
                }
                else if (alg is ClassicAlgorithm classicAlgorithm)
                {
                    alg.SSDIndex = ix;
                    this.PutClassicAlgorithm(classicAlgorithm, ref algs[ix]);
                }
                // The slot only advances, and an abbreviation of up to 6 characters is only
                // written, when AlgorithmType is not 4. If AlgorithmType is 4, the next algorithm
                // in the list is written into the same slot index. An object of none of the five
                // kinds sets no SSDIndex, but it can still receive an abbreviation and take a
                // slot.
                if (alg.AlgorithmType != 4)
                {
                    this.PutString(theStringConverter, alg.Abbreviation, ref algs[ix].Abbreviation, 6, true);
                    ix++;
                }
            }
        }

        /// <summary>
        /// Interval bounds F and T count five-minute steps. Each bound is multiplied by 5 to give
        /// minutes and then split into hour and minute. For example, F = 100 gives 500 minutes,
        /// which is hour 8 and minute 20. The list must not hold more intervals than the HourOn
        /// array has entries.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, ref V3_7_0.TimeChannelEBLOne ssd, int D)
        {
            for(int n=0; n<Intervals.Count; n++)
            { 
                Interval theInterval = Intervals[n];
                ssd.Day[D].HourOn[n] = (byte)(theInterval.F * 5 / 60);
                ssd.Day[D].MinuteOn[n] = (byte)(theInterval.F * 5 % 60);
                ssd.Day[D].HourOff[n]= (byte)(theInterval.T * 5 / 60);
                ssd.Day[D].MinuteOff[n] = (byte)(theInterval.T * 5 % 60);
            }
        }

        /// <summary>
        /// Day slots 0 to 6 run from Monday to Sunday. The NH intervals go in slot 7.
        /// </summary>
        public void PutTimeChannel(InternalTimeChannel T, ref V3_7_0.TimeChannelEBLOne ssd)
        {
            ssd.ManualActivationOnly = T.ManualActivationOnly;
            this.PutString(UTF8, T.Name, ref ssd.Text, 40, true);
            this.PutTimeChannelDay(T.MondayIntervals, ref ssd, 0);
            this.PutTimeChannelDay(T.TuesdayIntervals, ref ssd, 1);
            this.PutTimeChannelDay(T.WednesdayIntervals, ref ssd, 2);
            this.PutTimeChannelDay(T.ThursdayIntervals, ref ssd, 3);
            this.PutTimeChannelDay(T.FridayIntervals, ref ssd, 4);
            this.PutTimeChannelDay(T.SaturdayIntervals, ref ssd, 5);
            this.PutTimeChannelDay(T.SundayIntervals, ref ssd, 6);
            this.PutTimeChannelDay(T.NHIntervals, ref ssd, 7);
        }

        /// <summary>
        /// Null entries are skipped without using a slot, so the written channels stay packed
        /// together.
        /// </summary>
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, ref V3_7_0.TimeChannelEBLOne[] ssd)
        {
            int ix = 0;
            foreach(InternalTimeChannel TC in InternalTimeChannels)
            {
                if (TC != null)
                {
                    this.PutTimeChannel(TC, ref ssd[ix++]);
                }
            }
        }

        /// <summary>
        /// Every loop-unit writer stores the unit at index LU.Id, uses the Id as the address, and
        /// sets a type code for the union variant it fills. The alarm point's SSDIndex must already
        /// have been set before this call.
        /// </summary>
        public void PutMCP3333(MCP3333 LU, ref V3_7_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)2;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)(LU.AlarmPoint.SSDIndex);
        }

        public void PutZI12821(ZI12821 theZI1, ref V3_7_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[theZI1.Id].Type = (ushort)36; 
            ssdlu[theZI1.Id].Address = (ushort)theZI1.Id;
            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)(theZI1.AlarmPoint.SSDIndex);
        }

        public void PutOPT4301(OPT4301 LU, ref V3_7_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)9;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Both algorithm references use the SSDIndex values given by PutAlgorithms. The
            // alternative algorithm's time channel is stored by its Id.
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Unlike PutOPT4301, this method does not use SSDIndex. Regular algorithm Ids 21 to 25 map
        /// to positions 0 to 4, and any other Id maps to 0. The alternative algorithm is mapped the
        /// same way.
        /// </summary>
        public void PutAMD4400(AMD4400 LU, ref V3_7_0.LoopUnitEBLOne[] ssdlu)
        {
            int ix1;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 21: ix1 = 0; break;
                case 22: ix1 = 1; break;
                case 23: ix1 = 2; break;
                case 24: ix1 = 3; break;
                case 25: ix1 = 4; break;
                default: ix1 = 0; break;
            };
            int ix2;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 21: ix2 = 0; break;
                case 22: ix2 = 1; break;
                case 23: ix2 = 2; break;
                case 24: ix2 = 3; break;
                case 25: ix2 = 4; break;
                default: ix2 = 0; break;
            };
            // Learning mode overrides both mappings. The regular algorithm becomes 5 and the
            // alternative becomes 0, whatever Ids were chosen.
            if (LU.AlgorithmData.LearningMode)
            {
                ix1 = 5;
                ix2 = 0;
            }
            ssdlu[LU.Id].Type = (ushort)38;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (ushort)ix1;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (ushort)ix2;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
        }

        /// <summary>
        /// A unit set for heat detection only is written as the heat variant, with type 60. Every
        /// other unit is written as the multi-detector variant, with type 59.
        /// </summary>
        public void PutAMD4400i(AMD4400i LU, ref V3_7_0.LoopUnitEBLOne[] ssdlu)
        {
            if (LU.OnlyHeatDetection)
                this.PutHeat4400i(LU, ref ssdlu);
            else
                PutMulti4400i(LU, ref ssdlu);
        }

        /// <summary>
        /// This works like PutAMD4400, except that algorithm Ids 29 to 33 map to positions 0 to 4.
        /// It also stores the unit's sequence number.
        /// </summary>
        private static void PutMulti4400i(AMD4400i LU, ref V3_7_0.LoopUnitEBLOne[] ssdlu)
        {
            int ix1;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 29: ix1 = 0; break;
                case 30: ix1 = 1; break;
                case 31: ix1 = 2; break;
                case 32: ix1 = 3; break;
                case 33: ix1 = 4; break;
                default: ix1 = 0; break;
            };
            int ix2;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 29: ix2 = 0; break;
                case 30: ix2 = 1; break;
                case 31: ix2 = 2; break;
                case 32: ix2 = 3; break;
                case 33: ix2 = 4; break;
                default: ix2 = 0; break;
            };
            if (LU.AlgorithmData.LearningMode)
            {
                ix1 = 5;
                ix2 = 0;
            }
            ssdlu[LU.Id].Type = (ushort)59;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (ushort)ix1;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (ushort)ix2;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// The heat variant refers to its algorithms by SSDIndex rather than by a fixed position,
        /// and it has no smoke-disable time channel.
        /// </summary>
        private void PutHeat4400i(AMD4400i LU, ref V3_7_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)60;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        /// <summary>
        /// Only the first output's SSDIndex is stored. LightIntensity is taken from the unit's
        /// Coverage value.
        /// </summary>
        public void PutVAD4483(VAD4483 LU, ref V3_7_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = (ushort)71;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.LightIntensity = (ushort)LU.Coverage;
        }
    }    
}
