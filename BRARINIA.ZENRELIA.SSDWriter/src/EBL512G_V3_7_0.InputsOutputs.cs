/*
 * Fills the fixed-layout V3_7_0 SSD records of the EBL512G_V3_7_0 writer from the configuration
 * model: inputs, output signal periods, program outputs with their control expressions, detector
 * algorithms, time channels and several kinds of loop unit. Each list method walks its model list
 * in order and passes one array slot by ref to a per-item method, which sets that struct's fields
 * in place. PutOutputSignalPeriods and PutAlgorithms store the slot each item took in its
 * SSDIndex, and later writers read those indexes. Signal periods must therefore be written before
 * outputs, and algorithms before the detectors that refer to them. Control expressions become
 * reverse Polish entries packed one after another into a single shared array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Debug = BRARINIA.ZENRELIA.Debug;

using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;

using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;

using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Formula;


namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBL512G_V3_7_0 : ISSDWriter
    {
        /// <summary>
        /// Copies one model input into its SSD record, then picks what Parameter1 holds from the
        /// input's kind. Alarm and pre-alarm point types are tested before any Type.Id value. Types
        /// not handled below leave Parameter0 and Parameter1 as the record already held them.
        /// </summary>
        public void PutInput(Input theInput, ref BRARINIA.ZENRELIA.SSD.V3_7_0.GeneralInput ssdinp)
        {
            ssdinp.Type = (ushort)theInput.Type.SSDValue;
            ssdinp.Activation = theInput.Activation;

            // Only SupervisedInput carries supervision data, so for any other input both
            // supervision flags keep their previous values in the record.
            if (theInput is SupervisedInput) {
                ssdinp.Supervised = ((SupervisedInput)theInput).IsSupervised();
                ssdinp.SupervisedEN5413 = ((SupervisedInput)theInput).IsSupervisedByEOL();
            }

            if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType) {
                // Parameter1 receives the trigger's SSDIndex, so triggers must already have their
                // SSD indexes assigned when inputs are written.
                if (theInput.Trigger != null) {
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.SSDIndex;
                }
                else {
                    ssdinp.Parameter1 = (ushort)0;
                }
            }
            else if (theInput.Type.Id == 10) {
                // For type 10 the input's own interlocking index is stored, and the trigger is not
                // consulted.
                ssdinp.Parameter1 = (ushort)theInput.InterlockingIndex;
            }
            else if (theInput.Type.Id == 6) {
                // For type 6 the trigger's Id is used as is; 0 when no trigger is set.
                ssdinp.Parameter1 = (ushort)(theInput.Trigger?.Id ?? 0);
            }
            else if (theInput.Type.Id == 19) {
                // For type 19 the trigger must be a TriggerActivateOutput whose selected output
                // belongs to a LoopUnit, because neither cast result is checked before use.
                TriggerActivateOutput trigger = theInput.Trigger as TriggerActivateOutput;
                LoopUnit LU = trigger.SelectedOutput.Parent as LoopUnit;

                ssdinp.Parameter0 = (ushort)trigger.SelectedOutput.Id; // Utgång (1-4/7)
                ssdinp.Parameter1 = (ushort)LU.Id;                             // Sl64/64IO/GDi
                // The loop unit Id goes in the low bits, the loop Id is shifted left by 8 and the
                // control unit Id by 10, combined with OR. Example: unit 5, loop 2, control unit 3
                // gives 5 | 512 | 3072 = 3589.
                ssdinp.Parameter1 |= (ushort)(LU.Parent.Id << 8);      // Slinga (0-8)
                ssdinp.Parameter1 |= (ushort)(LU.ParentControlUnit.Id << 10); // Kontrollenhet (0-26)
            }
            else if (theInput.Type.Id == 9) {
                if ( theInput.Trigger != null ) {
                    // Types 9 and 28 store the trigger Id plus one, so a trigger with Id 0 becomes
                    // 1 and 0 is left to mean that no trigger is set.
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                }
                else {
                    ssdinp.Parameter1 = (ushort)0;
                }
            }
            else if (theInput.Type.Id == 28) {
                if ( theInput.Trigger != null ) {
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                }
                else {
                    ssdinp.Parameter1 = (ushort)0;
                }
            }
            else if (theInput.Type.Id == 33)
            {


                if (theInput.Trigger != null)
                {
                    FanControl currentFanControl;
                    // For type 33 the trigger's Tag must hold a FanControl, and its system-wide
                    // fan control id is stored rather than the trigger's own Id.
                    currentFanControl = theInput.Trigger.Tag as FanControl;
                    ssdinp.Parameter1 = currentFanControl.SystemGlobalFanControlId;
                }
                else
                {
                    ssdinp.Parameter1 = (ushort)0;
                }
            }
            else if (theInput.Type.Id == 34)
            {
                if (theInput.Trigger != null)
                {
                    // Type 34 stores the trigger Id without an offset, unlike types 9 and 28.
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.Id;
                }
                else
                {
                    ssdinp.Parameter1 = (ushort)0;
                }
            }
            else if (theInput.Type.Id == 36)
            {
                // For type 36 the zone of the triggering alarm point is stored. A trigger that is
                // null or not an AlarmPoint yields 0.
                AlarmPoint alarmedge = theInput.Trigger as AlarmPoint;

                if (alarmedge != null)
                {
                    ssdinp.Parameter1 = (ushort)(alarmedge.Zone);
                }
                else
                {
                    ssdinp.Parameter1 = (ushort)0;
                }
            }
        }

        /// <summary>
        /// Writes the inputs in list order into consecutive slots starting at 0. The array must
        /// hold at least Inputs.Count records, or the indexing throws IndexOutOfRangeException.
        /// </summary>
        public void PutInputs(List<Input> Inputs, ref BRARINIA.ZENRELIA.SSD.V3_7_0.GeneralInput[] ssdinp)
        {
            UInt32 ix = 0;
            foreach ( Input io in Inputs ) {
                PutInput(io, ref ssdinp[ix++]);
            }
        }

        public void PutOutputSignalPeriod(OutputSignalPeriod osp, ref BRARINIA.ZENRELIA.SSD.V3_7_0.OutputSignalPeriod ssdosp)
        {
            // All four timings are copied first. The switch below then zeroes the ones that the
            // period's Type does not use, and an unknown Type keeps all four.
            ssdosp.DelayTime = (ushort)osp.DelayTime;
            ssdosp.PulseWidth = (ushort)osp.PulseLength;
            ssdosp.RepeatTime = (ushort)osp.PulseOff;
            ssdosp.OffDelayTime = (ushort)osp.DeActivation; 

            switch ( osp.Type ) {
            default:
                break;
                
            case 0: // Impuls
                // Example: a type 1 period keeps only PulseWidth and RepeatTime, while type 6
                // keeps only OffDelayTime.
                ssdosp.DelayTime = 0;
                ssdosp.PulseWidth = 0;
                ssdosp.RepeatTime = 0;
                ssdosp.OffDelayTime = 0;
                break;

            case 1: // Impuls, pulsvidd
                ssdosp.DelayTime = 0;
                ssdosp.OffDelayTime = 0;
                break;

            case 2: // Impuls, upprepas
                ssdosp.DelayTime = 0;
                ssdosp.RepeatTime = 0;
                ssdosp.OffDelayTime = 0;
                break;
                
            case 3: // Impuls, pulsvidd, upprepas
                ssdosp.PulseWidth = 0;
                ssdosp.RepeatTime = 0;
                ssdosp.OffDelayTime = 0;
                break;
                
            case 4: // Ständig, pulsvidd
                ssdosp.OffDelayTime = 0;
                break;
                
            case 5: // Ständig, pulsvidd, upprepas
                ssdosp.RepeatTime = 0;
                ssdosp.OffDelayTime = 0;
                break;

            case 6: // Ständig
                ssdosp.DelayTime = 0;
                ssdosp.PulseWidth = 0;
                ssdosp.RepeatTime = 0;
                break;
            }
        }

        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS, ref BRARINIA.ZENRELIA.SSD.V3_7_0.OutputSignalPeriod[] ssdosps)
        {
            int ix = 0;

            foreach ( OutputSignalPeriod osp in OSPS ) {
                // Each period's SSDIndex is its list position. PutOutput later stores SSDIndex +
                // 1, so the third period gets SSDIndex 2 and outputs that use it record 3. This
                // method must therefore run before outputs are written.
                osp.SSDIndex = ix;
                PutOutputSignalPeriod(osp, ref ssdosps[ix]);
                ix++;
            }
        }
        
        /// <summary>
        /// Fills one program output record. ControlExpressionIndex is the output's ordinal among
        /// outputs that have expressions, with 0 for none, not an offset into the expression array.
        /// </summary>
        public void PutOutput(Output theOutput, Int32 ControlExpressionIndex, ref BRARINIA.ZENRELIA.SSD.V3_7_0.ProgOutput ssdop)
        {
            ssdop.Type = theOutput.Type + 1; // Delaktig utgång i Program
            
            // Utgångens kalender (0 eller x)
            ssdop.ControlExpression = (UInt32)ControlExpressionIndex;
            
            ssdop.InterlockingIndex = (UInt32)theOutput.InterlockingIndex;
            // The signal period's SSDIndex must already be set by PutOutputSignalPeriods. Adding
            // one makes the first period 1.
            ssdop.OutputSignalPeriod = (UInt32)theOutput.SignalPeriod.SSDIndex + 1; // index för vilken impuls som ska anslutas
            ssdop.Supervised = theOutput.IsSupervised();
            ssdop.SupervisedByEOL = theOutput.IsSupervisedByEOL();
            ssdop.VoltageOutput = theOutput is SupervisedVoltageOutput;
            ssdop.Activation = theOutput.Activation;

            // Utgången är i ett Control Group
            if (theOutput.Group.Id != OutputGroup.NoOutputGroupId) {
                ssdop.ControlExpression = 0; // Kommer inte att användas, indikeras med 0
                // A grouped output carries its group Id instead, and the expression index passed
                // in is overwritten with 0.
                ssdop.ControlGroup = (UInt16)theOutput.Group.Id;
            }
        }

        // return number of expressions used for this control expression
        public UInt32 PutControlExpression(String theControlExpression, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, uint ix, ref BRARINIA.ZENRELIA.SSD.V3_7_0.ControlExpression[] ssdexp)
        {
            // Comment lines are removed first, then every quoted object name in the text is
            // replaced by a number the parser can read as a plain value.
            String S = _Document.RemoveCommentLines(theControlExpression);
            
            foreach ( EBLObject o in TimeChannels ) {
                // Time channels use their Id unchanged. External faults, technical warnings and
                // zone groups below use Id + 1, so an external fault named X with Id 0 turns 'X'
                // into 1.
                S = S.Replace("'"+o.ToString()+"'", o.Id.ToString());
            }
            
            foreach ( EBLObject o in ExternalFaults ) {
                S = S.Replace("'"+o.ToString()+"'", (o.Id + 1).ToString());
            }
            
            foreach ( EBLObject o in TechnicalWarnings ) {
                S = S.Replace("'"+o.ToString()+"'", (o.Id + 1).ToString());
            }
            
            foreach ( EBLObject o in _Document.ZoneGroups ) {
                S = S.Replace("'"+o.ToString()+"'", (o.Id + 1).ToString());
            }

            // The parser returns the expression in reverse Polish order, with operands and
            // operators in one flat list.
            List<Identifier> ReversedPolish = new Parser().InfixToReversePolish(S);
            
            // Start is the first slot used by this expression, kept so the number of slots used
            // can be returned.
            uint Start = ix;

            for ( int i = 0; i < ReversedPolish.Count; ++i ) {
                Identifier ID = ReversedPolish[i];

                // An operator that does not directly follow an operand gets an entry of its own
                // with only Operator set. An operator symbol other than &, | or ! gets an entry
                // with no operator code.
                if ( ID.IsOperator ) {
                    if (ID.IdentifierString == "&") {
                        ssdexp[ix].Operator = 1; // utökade constanter
                    }
                    else if (ID.IdentifierString == "|") {
                        ssdexp[ix].Operator = 2; // utökade constanter
                    }
                    else if (ID.IdentifierString == "!") {
                        ssdexp[ix].Operator = 3; // utökade constanter
                    }
                }
                else {
                    // An operand takes the following operator into its own entry and skips it.
                    // Example: A B & writes A alone, then B with Operator 1, so two entries are
                    // used for three tokens.
                    ssdexp[ix].Identifier = (Byte)ID.SSDConstant;

                    if ( i+1 < ReversedPolish.Count ) {
                        Identifier ID2 = ReversedPolish[i+1];

                        if ( ID2.IdentifierString == "&" ) {
                            ssdexp[ix].Operator = 1; // utökade constanter
                            ++i;
                        }
                        else if ( ID2.IdentifierString == "|" ) {
                            ssdexp[ix].Operator = 2; // utökade constanter
                            ++i;
                        }
                        else if ( ID2.IdentifierString == "!" ) {
                            ssdexp[ix].Operator = 3; // utökade constanter
                            ++i;
                        }
                    }
                    // Up to five parameters are parsed: the first three as UInt16, the last two as
                    // Byte. Text that is not a number, or that exceeds 65535 or 255, makes Parse
                    // throw.
                    if (ID.NumberOfParameters > 0) {
                        ssdexp[ix].Parameter0 = UInt16.Parse(ID.Parameters[0]);
                    }
                    if (ID.NumberOfParameters > 1) {
                        ssdexp[ix].Parameter1 = UInt16.Parse(ID.Parameters[1]);
                    }
                    if (ID.NumberOfParameters > 2) {
                        ssdexp[ix].Parameter2 = UInt16.Parse(ID.Parameters[2]);
                    }
                    if (ID.NumberOfParameters > 3) {
                        ssdexp[ix].Parameter3 = Byte.Parse(ID.Parameters[3]);
                    }
                    if (ID.NumberOfParameters > 4) {
                        ssdexp[ix].Parameter4 = Byte.Parse(ID.Parameters[4]);
                    }
                }
                // Each pass of the loop writes exactly one entry, whether or not it took an
                // operator.
                ++ix;
            }

            // Returns one more than the number of entries written. The caller advances by this
            // count, which leaves one slot that this method does not write after each expression:
            // two entries return 3.
            return ix-Start + 1;
        }

        /// <summary>
        /// ix is the next free slot in the shared expression array, and ControlExpressionCounter
        /// numbers expressions from 1. Example: A has a 2-entry expression, B is grouped and C has
        /// an expression. A gets 1 with entries at 0–1, B gets 0, and C gets 2 with entries
        /// starting at slot 3.
        /// </summary>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, ref BRARINIA.ZENRELIA.SSD.V3_7_0.ProgOutput[] ssdop, ref BRARINIA.ZENRELIA.SSD.V3_7_0.ControlExpression[] ssdexp)
        {
            uint ix = 0;
            int ControlExpressionCounter = 1;
            int outputsCounter = 0;

            foreach (Output o in Outputs)
            {
                // Outputs that are neither grouped nor have an expression are not written and take
                // no slot in ssdop, so output records are packed.
                if (o.IsInOutputGroup)
                {
                    // Utgången tillhör styrgrupp 1-16
                    this.PutOutput(o, 0, ref ssdop[outputsCounter++]);
                }
                else if (o.HasControlExpression)
                {
                    this.PutOutput(o, ControlExpressionCounter++, ref ssdop[outputsCounter++]);
                    // This comes after PutOutput, which only receives the ordinal, so the entries'
                    // position in ssdexp is tracked solely by ix here.
                    ix += PutControlExpression(o.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, ix, ref ssdexp);
                }
            }
        }

        /// <summary>
        /// Each algorithm writer sets a Type tag from 1 to 5 and fills only the matching member of
        /// the algorithm union, so the tag and the member written must agree. Every setting is
        /// narrowed to a byte, so source values must lie in 0–255 to be stored unchanged.
        /// </summary>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_7_0.Algorithm ssdalg)
        {
            ssdalg.Type = (UInt16)1;
            ssdalg._Algorithm.Smoke.PreAlarmOffset = (Byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset = (Byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (Byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset = (Byte)theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep = (Byte)theAlgorithm.Step;
        }
        
        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_7_0.Algorithm ssdalg)
        {
            ssdalg.Type = (UInt16)2;
            ssdalg._Algorithm.Fixed.PreAlarmLevel = (Byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Fixed.AlarmLevel = (Byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (Byte)theAlgorithm.LevelHeavyHeat;
        }
        
        /// <summary>
        /// RiseTime is taken from DeltaValueForStepDown, and StepDown is taken from the algorithm's
        /// own StepDown.
        /// </summary>
        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_7_0.Algorithm ssdalg)
        {
            ssdalg.Type = (UInt16)3;
            ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (Byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel = (Byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (Byte)theAlgorithm.LevelHeavyHeat;
            ssdalg._Algorithm.DiffFixed.RiseTime = (Byte)theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown = (Byte)theAlgorithm.StepDown;
        }

        /// <summary>
        /// The combined record holds smoke offsets and heat levels side by side, taken from one
        /// model object.
        /// </summary>
        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_7_0.Algorithm ssdalg)
        {
            ssdalg.Type = (UInt16)4;
            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (Byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset = (Byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (Byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel = (Byte)theAlgorithm.LevelAlarm;
        }
        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_7_0.Algorithm ssdalg)
        {
            ssdalg.Type = (UInt16)5;
            ssdalg._Algorithm.Classic.PreAlarmOffset = (Byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset = (Byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (Byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval = (Byte)theAlgorithm.SampleInterval;
        }
        

        /// <summary>
        /// The type tests run in the listed order. An algorithm matching none of them gets no
        /// SSDIndex and no settings, yet still gets its abbreviation and a slot.
        /// </summary>
        public void PutAlgorithms(List<Algorithm> Algorithms, ref BRARINIA.ZENRELIA.SSD.V3_7_0.Algorithm[] algs, StringConverter theStringConverter)
        {
            int ix = 0;

            foreach ( Algorithm alg in Algorithms ) {
                if ( alg is SmokeAlgorithm ) {
                    alg.SSDIndex = ix;
                    PutSmokeAlgorithm((SmokeAlgorithm)alg, ref algs[ix]);
                }
                else if ( alg is FixedAlgorithm ) {
                    alg.SSDIndex = ix;
                    PutFixedAlgorithm((FixedAlgorithm)alg, ref algs[ix]);
                }
                else if ( alg is DiffFixedAlgorithm ) {
                    alg.SSDIndex = ix;
                    PutDiffFixedAlgorithm((DiffFixedAlgorithm)alg, ref algs[ix]);
                }
                else if ( alg is CombinedDecisionAlgorithm ){
                    alg.SSDIndex = ix;
                    PutCombinedDecisionAlgorithm((CombinedDecisionAlgorithm)alg, ref algs[ix]);
                }
                else if ( alg is ClassicAlgorithm ) {
                    alg.SSDIndex = ix;
                    PutClassicAlgorithm((ClassicAlgorithm)alg, ref algs[ix]);
                }

                // An algorithm whose AlgorithmType is 4 gets no abbreviation and does not advance
                // ix, so the next algorithm is written into the same slot and receives the same
                // SSDIndex.
                if (alg.AlgorithmType != 4) {
                    // Add algorithm name
                    PutString(theStringConverter, alg.Abbreviation, ref algs[ix].Abbreviation, 6, true);
                    ++ix;
                }
            }
        }

        /// <summary>
        /// Interval i of the day is written into slot i of that day's on and off arrays. The day
        /// record must have room for all the intervals given.
        /// </summary>
        public void PutTimeChannelDay(List<Types.Interval> Intervals, ref BRARINIA.ZENRELIA.SSD.V3_7_0.TimeChannel ssd, Int32 D)
        {
            for ( int i = 0; i < Intervals.Count; ++i ) {
                Types.Interval I = Intervals[i];

                // F and T count 5-minute steps from midnight. Example: F = 90 gives 450 minutes,
                // which is 7:30, and T = 288 gives 1440 minutes, which is hour 24, minute 0.
                ssd.Day[D].HourOn[i] = (byte)(I.F*5/60); // 1 -> 5
                ssd.Day[D].MinuteOn[i] = (byte)(I.F*5%60); // 1 -> 5
                ssd.Day[D].HourOff[i] = (byte)(I.T*5/60); // 1 -> 5
                ssd.Day[D].MinuteOff[i] = (byte)(I.T*5%60); // 1 -> 5
            }
        }

        public void PutTimeChannel(InternalTimeChannel T, ref BRARINIA.ZENRELIA.SSD.V3_7_0.TimeChannel ssd)
        {
            // 0x0001 = bit 0 Manuell Aktivering av Tidkanalen ska ske med Tid Kanal Aktiveringsknappen
            ssd.ManualActivationOnly = T.ManualActivationOnly;
            // Day slots 0 to 6 run from Monday to Sunday, and slot 7 takes the NH intervals.
            PutTimeChannelDay(T.MondayIntervals, ref ssd, 0);
            PutTimeChannelDay(T.TuesdayIntervals, ref ssd, 1);
            PutTimeChannelDay(T.WednesdayIntervals, ref ssd, 2);
            PutTimeChannelDay(T.ThursdayIntervals, ref ssd, 3);
            PutTimeChannelDay(T.FridayIntervals, ref ssd, 4);
            PutTimeChannelDay(T.SaturdayIntervals, ref ssd, 5);
            PutTimeChannelDay(T.SundayIntervals, ref ssd, 6);
            PutTimeChannelDay(T.NHIntervals, ref ssd, 7);
        }
        
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, ref BRARINIA.ZENRELIA.SSD.V3_7_0.TimeChannel[] ssd)
        {
            UInt32 ix = 0;
            foreach ( InternalTimeChannel T in InternalTimeChannels ) {
                // Null entries are skipped without using a slot, so each later channel moves down
                // one slot for every null before it.
                if ( T != null ) {
                    PutTimeChannel(T, ref ssd[ix++]);
                }
            }
        }

        /// <summary>
        /// Each loop unit writer indexes the array by the unit's Id and stores the same Id as its
        /// address. The Type code selects the union member that was filled. The alarm point's
        /// SSDIndex must already be assigned.
        /// </summary>
        public void PutMCP3333(MCP3333 LU, ref BRARINIA.ZENRELIA.SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 2;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        public void PutZI12821(ZI12821 theZI1, ref BRARINIA.ZENRELIA.SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            // ZI12821 units are written with type 36 into the ZoneInterface2335 member of the
            // union.
            ssdlu[theZI1.Id].Type = 36;
            ssdlu[theZI1.Id].Address = (ushort)theZI1.Id;
            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;
        }

        public void PutOPT4301(OPT4301 LU, ref BRARINIA.ZENRELIA.SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 9;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Both algorithm fields hold SSDIndex values set by PutAlgorithms, while the time
            // channel field holds the channel's Id.
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Instead of table indexes, this writer maps the regular and alternative algorithm Ids to
        /// the detector's own smoke algorithm numbers. An Id other than the five listed leaves the
        /// value at 0.
        /// </summary>
        public void PutAMD4400(AMD4400 LU, ref BRARINIA.ZENRELIA.SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            int smokeAlgorithm = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id) {
            case (int)AlgorithmTypes.SM_C1:
                smokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_C1_Index;
                break;
            case (int)AlgorithmTypes.SM_B1:
                smokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_B1_Index;
                break;
            case (int)AlgorithmTypes.SM_L1:
                smokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_L1_Index;
                break;
            case (int)AlgorithmTypes.SM_F1:
                smokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_F1_Index;
                break;
            case (int)AlgorithmTypes.SM_D1:
                smokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_D1_Index;
                break;
            }
            int altSmokeAlgorithm = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id) {
            case (int)AlgorithmTypes.SM_C1:
                altSmokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_C1_Index;
                break;
            case (int)AlgorithmTypes.SM_B1:
                altSmokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_B1_Index;
                break;
            case (int)AlgorithmTypes.SM_L1:
                altSmokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_L1_Index;
                break;
            case (int)AlgorithmTypes.SM_F1:
                altSmokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_F1_Index;
                break;
            case (int)AlgorithmTypes.SM_D1:
                altSmokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_D1_Index;
                break;
            }
            // Learning mode replaces both mapped values: the regular algorithm becomes the
            // learning-mode level and the alternative becomes the SM_C1 entry of
            // AMD4400KDSAlgorithms.
            if (LU.AlgorithmData.LearningMode)
            {
                smokeAlgorithm = (int)AMD4400SmokeSensitivityLevelIndexes.LearningMode;
                altSmokeAlgorithm = (int)AMD4400KDSAlgorithms.SM_C1;
            }

            ssdlu[LU.Id].Type = 38;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (ushort)smokeAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (ushort)altSmokeAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
        }

        public void PutAMD4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            // A unit set for heat detection only is written as type 60 with table indexes. Any
            // other unit is written as type 59 with mapped smoke algorithm numbers.
            if(LU.OnlyHeatDetection)
            {
                PutHeat4400i(LU, ref ssdlu);
            }
            else
            {
                PutMulti4400i(LU, ref ssdlu);
            }
        }

        private static void PutMulti4400i(AMD4400i LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            int smokeAlgorithm = 0;
            int altSmokeAlgorithm = 0;

            // Only the SM_C2 to SM_D2 Ids are mapped here, so the SM_C1 to SM_D1 Ids accepted by
            // PutAMD4400 leave the value at 0.
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
            case (int)AlgorithmTypes.SM_C2:
                smokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_C2_Index;
                break;
            case (int)AlgorithmTypes.SM_B2:
                smokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_B2_Index;
                break;
            case (int)AlgorithmTypes.SM_L2:
                smokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_L2_Index;
                break;
            case (int)AlgorithmTypes.SM_F2:
                smokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_F2_Index;
                break;
            case (int)AlgorithmTypes.SM_D2:
                smokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_D2_Index;
                break;
            }
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
            case (int)AlgorithmTypes.SM_C2:
                altSmokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_C2_Index;
                break;
            case (int)AlgorithmTypes.SM_B2:
                altSmokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_B2_Index;
                break;
            case (int)AlgorithmTypes.SM_L2:
                altSmokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_L2_Index;
                break;
            case (int)AlgorithmTypes.SM_F2:
                altSmokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_F2_Index;
                break;
            case (int)AlgorithmTypes.SM_D2:
                altSmokeAlgorithm = (int)AMD4400SmokeAlgorithmIndexes.SM_D2_Index;
                break;
            }
            if (LU.AlgorithmData.LearningMode)
            {
                smokeAlgorithm = (int)AMD4400SmokeSensitivityLevelIndexes.LearningMode;
                altSmokeAlgorithm = (int)AMD4400KDSAlgorithms.SM_C1;
            }

            ssdlu[LU.Id].Type = 59;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (ushort)smokeAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (ushort)altSmokeAlgorithm;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            // The 4400i records also carry the unit's sequence number, which the AMD4400 record
            // has no field for.
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        private void PutHeat4400i(AMD4400i LU, ref SSD.V3_7_0.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 60;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Unlike the multi variant, the heat variant stores algorithm SSDIndex values, so
            // PutAlgorithms must have run before it.
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }
    }
}
