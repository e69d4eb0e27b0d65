/*
 * Converts the configuration objects (inputs, output signal periods, outputs with their control
 * expressions, detection algorithms, internal time channels and several loop-unit types) into the
 * V3_1_0 SSD structures, writing each into a caller-supplied array passed by ref. Several writers
 * record an SSDIndex on the source object that later writers read back. PutOutput reads the index
 * PutOutputSignalPeriods stores on each period, and OPT4301 and heat-only 4400i units read the
 * index PutAlgorithms stores on each algorithm, so those lists must be written first for the
 * references to match. Control expressions are rewritten into numbers, parsed into reverse Polish
 * order and flattened into a shared ControlExpression array.
 */
using System;
using System.Collections.Generic;

using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSDWriter;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Compiling;
using eLoopUnitSSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.ZENRELIA.SSDWriter.Common {
    public partial class V3_1_0 : ISSDWriter {

        /* Input */

        public void PutInput(Input theInput, ref BRARINIA.ZENRELIA.SSD.V3_1_0.GeneralInput ssdinp) {
            // The type's SSD value and the other numeric fields below are cast to ushort, so any
            // bits above 16 are dropped.
            ssdinp.Type = (ushort)theInput.Type.SSDValue;
            ssdinp.Activation = theInput.Activation;
            // Only SupervisedInput instances set the two supervision flags; for any other input
            // these fields keep whatever ssdinp already held.
            if (theInput is SupervisedInput) {
                ssdinp.Supervised = theInput.IsSupervised();
                ssdinp.SupervisedEN5413 = theInput.IsSupervisedByEOL();
            }

            // The meaning of Parameter1 depends on the input type and only the first matching
            // branch runs; a type that matches no branch leaves Parameter0 and Parameter1
            // unchanged.
            if (theInput.IsAlarmPointType || theInput.IsPreAlarmPointType) {
                if (theInput.Trigger != null) {
                    // Alarm and pre-alarm point inputs refer to their trigger by its SSDIndex,
                    // with 0 when there is no trigger.
                    ssdinp.Parameter1 = (ushort)theInput.Trigger.SSDIndex;
                } else
                    ssdinp.Parameter1 = 0;
            } else
            if (theInput.Type.Id == Input.TypeInterlockingInput) {
                ssdinp.Parameter1 = (ushort)theInput.InterlockingIndex;
            } else
            if (theInput.Type.Id == Input.TypeExternalTimeChannelInput) {
                // The time channel Id is stored as it is, without the +1 offset the fault and
                // warning branches apply, and 0 is written when there is no trigger.
                ssdinp.Parameter1 = (ushort)(theInput.Trigger?.Id ?? 0);
            } else
            if (theInput.Type.Id == Input.TypeActivateOutputInput) {
                // The trigger is cast with "as" and used without a null check, so this branch
                // expects a TriggerActivateOutput whose selected output has a LoopUnit parent;
                // otherwise a NullReferenceException is thrown.
                TriggerActivateOutput tao = theInput.Trigger as TriggerActivateOutput;
                LoopUnit lu = tao.SelectedOutput.Parent as LoopUnit;

                ssdinp.Parameter0 = (ushort)tao.SelectedOutput.Id;
                // Packs three ids into one value: the unit id in the low bits, the parent id
                // shifted left by 8 and the control unit id shifted left by 10. For example, unit
                // 5, parent 2 and control unit 1 give 5 | 512 | 1024 = 1541. The parts stay
                // separate only while the unit id is below 256 and the parent id is below 4.
                ssdinp.Parameter1 = (ushort)(lu.Id | (lu.Parent.Id << 8) | (lu.ParentControlUnit.Id << 10));

            } else
            if (theInput.Type.Id == Input.TypeExternalProgrammableTextFaultInput) {
                if (theInput.Trigger != null) {
                    // The trigger Id is stored plus one, so 0 can mean no trigger; a trigger with
                    // Id 0 is written as 1.
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                } else
                    ssdinp.Parameter1 = 0;
            } else
            if (theInput.Type.Id == Input.TypeTechnicalWarningInput) {
                // Technical warnings use the same Id + 1 encoding as programmable text faults,
                // with 0 for no trigger.
                if (theInput.Trigger != null) {
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id + 1);
                } else
                    ssdinp.Parameter1 = 0;
            } else
            if (theInput.Type.Id == Input.TypeFanPhaseFault) {
                if (theInput.Trigger != null) {
                    // The trigger's Tag is expected to be a FanControl, and its system-wide fan
                    // control id is written instead of the trigger's own Id.
                    FanControl fan = theInput.Trigger.Tag as FanControl;
                    ssdinp.Parameter1 = fan.SystemGlobalFanControlId;
                } else {
                    ssdinp.Parameter1 = 0;
                }



            } else
             if (theInput.Type.Id == Input.TypeFanPhaseFault_2_6) {
                if (theInput.Trigger != null) {
                    // Unlike the fault and warning inputs, this fan phase fault variant stores the
                    // trigger Id without an offset.
                    ssdinp.Parameter1 = (ushort)(theInput.Trigger.Id);
                } else
                    ssdinp.Parameter1 = 0;
            } else
             if (theInput.Type.Id == Input.TypeDisableZoneInput) {
                // Writes the zone number of the alarm point trigger; a missing trigger, or one
                // that is not an AlarmPoint, gives 0.
                AlarmPoint ap = theInput.Trigger as AlarmPoint;
                if (ap == null) {
                    ssdinp.Parameter1 = 0;
                } else
                    ssdinp.Parameter1 = (ushort)ap.Zone;
            }


        }

        /// <summary>
        /// Fills slots from index 0 in list order, so the array needs at least Inputs.Count entries
        /// or an IndexOutOfRangeException is thrown.
        /// </summary>
        public void PutInputs(List<Input> Inputs, ref BRARINIA.ZENRELIA.SSD.V3_1_0.GeneralInput[] ssdinp) {
            uint i = 0;
            foreach (Input inp in Inputs) {
                this.PutInput(inp, ref ssdinp[i++]);
            }
        }




        /// <summary>
        /// Copies all four timing values first, and the switch then zeroes the ones the period type
        /// does not use.
        /// </summary>
        public void PutOutputSignalPeriod(OutputSignalPeriod osp, ref BRARINIA.ZENRELIA.SSD.V3_1_0.OutputSignalPeriod ssdosp) {
            ssdosp.DelayTime = (ushort)osp.DelayTime;
            ssdosp.PulseWidth = (ushort)osp.PulseLength;
            ssdosp.RepeatTime = (ushort)osp.PulseOff;
            ssdosp.OffDelayTime = (ushort)osp.DeActivation;

            // Types 0 to 6 are handled; any other value keeps all four copied timings.
            switch (osp.Type) {
                case 0//Constant
                :
                    ssdosp.DelayTime = 0;
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;

                    break;
                case 1//flash
                :
                    ssdosp.DelayTime = 0;
                    ssdosp.OffDelayTime = 0;

                    break;
                case 2//delayed
                :
                    ssdosp.DelayTime = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;

                    break;
                case 3//Muting Buzzer
                :
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;

                    break;
                case 4//Pulsed
                :
                    ssdosp.OffDelayTime = 0;

                    break;

                // Type 5 keeps only the delay and the pulse width.
                case 5:
                    ssdosp.RepeatTime = 0;
                    ssdosp.OffDelayTime = 0;

                    break;


                // Type 6 keeps only the off-delay time.
                case 6:
                    ssdosp.DelayTime = 0;
                    ssdosp.PulseWidth = 0;
                    ssdosp.RepeatTime = 0;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Each period's SSDIndex is set to its array position, and PutOutput later references it
        /// as that position plus one.
        /// </summary>
        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS, ref BRARINIA.ZENRELIA.SSD.V3_1_0.OutputSignalPeriod[] ssdosps) {
            int i = 0;
            foreach (OutputSignalPeriod osp in OSPS) {
                osp.SSDIndex = i;
                this.PutOutputSignalPeriod(osp, ref ssdosps[i]);
                i++;
            }
        }

        public void PutOutput(Output theOutput, int ControlExpressionIndex,
            ref BRARINIA.ZENRELIA.SSD.V3_1_0.ProgOutput ssdop) {

            // For example, an output Type of 0 is written as 1.
            ssdop.Type = theOutput.Type + 1; //2nd part of the type
            ssdop.ControlExpression = (uint)ControlExpressionIndex;
            ssdop.InterlockingIndex = (uint)theOutput.InterlockingIndex;
            // One-based reference to the period written by PutOutputSignalPeriods, so the period
            // at SSDIndex 0 is written as 1.
            ssdop.OutputSignalPeriod = (uint)(theOutput.SignalPeriod.SSDIndex + 1);
            ssdop.Supervised = theOutput.IsSupervised();
            ssdop.SupervisedByEOL = theOutput.IsSupervisedByEOL();
            ssdop.VoltageOutput = theOutput is SupervisedVoltageOutput;
            ssdop.Activation = theOutput.Activation;

            // Outputs that belong to a group are driven by the group, so the control expression
            // reference is cleared and the group id is written; outputs outside a group leave
            // ControlGroup unchanged.
            if (theOutput.Group.Id != OutputGroup.NoOutputGroupId) {
                ssdop.ControlExpression = 0;
                ssdop.ControlGroup = (ushort)theOutput.Group.Id;
            }
        }

        /*
        ' Replaces S1_I1_1 with actual SSD address based on passed index values from the Parser.
        ' Returns the number of items entered into the structure starting from ix.
        '
        */

        public uint PutControlExpression(string theControlExpression,
            List<EBLObject> TimeChannels, 
            List<EBLObject> ExternalFaults, 
            List<EBLObject> TechnicalWarnings, 
            uint ix,
            ref BRARINIA.ZENRELIA.SSD.V3_1_0.ControlExpression[] ssdexp) {

            // Comment lines are removed before the quoted names are replaced, so names inside
            // comments do not affect the formula.
            string Formula = _Document.RemoveCommentLines( theControlExpression);

            // Each quoted name is replaced by a number. Time channels use their Id, while external
            // faults, technical warnings and zone groups use Id + 1; for example, an external
            // fault with Id 2 becomes 3. The replacements run in this order, so a name found in an
            // earlier list is replaced first.
            foreach (EBLObject TC in TimeChannels) {
                Formula = Formula.Replace( "'" + TC.ToString() + "'", TC.Id.ToString());
            }
            foreach (EBLObject EF in ExternalFaults) {
                Formula = Formula.Replace("'" + EF.ToString() + "'", (EF.Id + 1).ToString());
            }
            foreach (EBLObject TW in TechnicalWarnings) {
                Formula = Formula.Replace("'" + TW.ToString() + "'", (TW.Id + 1).ToString());
            }
            foreach (EBLObject ZG in _Document.ZoneGroups) {
                Formula = Formula.Replace("'" + ZG.ToString() + "'", (ZG.Id + 1).ToString());
            }


            Parser p = new Parser();
            List<Identifier> RPE = p.InfixToReversePolish(Formula);

            // The starting position is kept so that the count of written records can be returned.
            uint ix_o = ix;

            // Each pass writes one record at ssdexp[ix]. An operand that is directly followed by
            // an operator takes that operator into its own record, and the operator is skipped.
            // For example, "A & B" in reverse Polish order is A B &, which becomes the records A
            // and B-with-&, two in all.
            for (var i = 0; i < RPE.Count; i++) {
                var IN = RPE[i];
                // An operator that was not taken by the operand before it gets a record of its own
                // with only Operator set; operator strings other than &, | and ! leave Operator
                // unchanged.
                if (IN.IsOperator) {
                    if (IN.IdentifierString == "&") {
                        ssdexp[ix].Operator = 1;
                    } else if (IN.IdentifierString == "|") {
                        ssdexp[ix].Operator = 2;
                    } else if (IN.IdentifierString == "!") {
                        ssdexp[ix].Operator = 3;
                    }

                } else {

                    // The identifier's SSD constant is cast to byte, so only its low 8 bits are
                    // kept.
                    ssdexp[ix].Identifier = (byte)IN.SSDConstant;

                    //Instruction
                    if (i + 1 < RPE.Count) {
                        var I = RPE[i + 1];
                        if (I.IdentifierString == "&") {
                            ssdexp[ix].Operator = 1;
                            i++;
                        } else if (I.IdentifierString == "|") {
                            ssdexp[ix].Operator = 2;
                            i++;
                        } else if (I.IdentifierString == "!") {
                            ssdexp[ix].Operator = 3;
                            i++;
                        }
                    }

                    // The first three parameters are parsed as UInt16 and the fourth and fifth as
                    // byte. Text that is not numeric throws FormatException, and a value out of
                    // range throws OverflowException.
                    if (IN.NumberOfParameters > 0) {
                        ssdexp[ix].Parameter0 = UInt16.Parse(IN.Parameters[0]);
                    }
                    if (IN.NumberOfParameters > 1) {
                        ssdexp[ix].Parameter1 = UInt16.Parse(IN.Parameters[1]);
                    }
                    if (IN.NumberOfParameters > 2) {
                        ssdexp[ix].Parameter2 = UInt16.Parse(IN.Parameters[2]);
                    }
                    if (IN.NumberOfParameters > 3) {
                        ssdexp[ix].Parameter3 = byte.Parse(IN.Parameters[3]);
                    }
                    if (IN.NumberOfParameters > 4) {
                        ssdexp[ix].Parameter4 = byte.Parse(IN.Parameters[4]);
                    }
                }

                ix++;
            }

            // Returns the number of records written plus one. For example, two records return 3,
            // which leaves one unwritten entry after each expression when PutOutputs advances by
            // this value.
            return ix - ix_o + 1;
        }

        public void PutOutputs(List<Output> Outputs, 
            List<EBLObject> TimeChannels, 
            List<EBLObject> ExternalFaults, 
            List<EBLObject> TechnicalWarnings, 
            ref BRARINIA.ZENRELIA.SSD.V3_1_0.ProgOutput[] ssdop,
                                    ref BRARINIA.ZENRELIA.SSD.V3_1_0.ControlExpression[] ssdexp) {

            // ix is the next free entry in ssdexp, ix_exp is the one-based number given to each
            // expression, and ix_o is the next free output slot.
            uint ix = 0;
            int ix_exp = 1;
            int ix_o = 0;
            foreach (Output o in Outputs) {
                // Grouped outputs are written with expression index 0. Outputs that are neither
                // grouped nor have a control expression are skipped and take no slot.
                if (o.IsInOutputGroup) {
                    PutOutput(o, 0, ref ssdop[ix_o++]);
                }
                else
                if (o.HasControlExpression) {
                    
                    // The output stores the expression's running number (1, 2, 3, ...), not the
                    // ssdexp offset ix at which its records start.
                    PutOutput(o, ix_exp++, ref ssdop[ix_o++]);

                    // Advances by the record count plus the one spare entry, so the next
                    // expression starts after that gap.
                    ix += PutControlExpression(o.ControlExpression, 
                                               TimeChannels, 
                                               ExternalFaults, 
                                               TechnicalWarnings, 
                                               ix, ref ssdexp);
                }
            }
        }


        /* Algorithms */

        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, 
            ref BRARINIA.ZENRELIA.SSD.V3_1_0.Algorithm ssdalg) {

            // Type codes 1 to 5 identify the algorithm variant in the union, and each level or
            // offset is cast to byte.
            ssdalg.Type = 0x0001;
            ssdalg._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;

        }

        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, 
            ref BRARINIA.ZENRELIA.SSD.V3_1_0.Algorithm ssdalg) {

            ssdalg.Type = 0x0002;
            ssdalg._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            

        }

        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, 
            ref BRARINIA.ZENRELIA.SSD.V3_1_0.Algorithm ssdalg) {

            ssdalg.Type = 0x0003;
            ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            // RiseTime is filled from DeltaValueForStepDown.
            ssdalg._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;

        }

        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, 
            ref BRARINIA.ZENRELIA.SSD.V3_1_0.Algorithm ssdalg) {

            ssdalg.Type = 0x0004;
            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;

        }

        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm,
            ref BRARINIA.ZENRELIA.SSD.V3_1_0.Algorithm ssdalg) {

            ssdalg.Type = 0x0005;
            ssdalg._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;

        }



        public void PutAlgorithms(
            List<Algorithm> Algorithms, 
            ref BRARINIA.ZENRELIA.SSD.V3_1_0.Algorithm[] algs,
            StringConverter theStringConverter) {
            // i counts written slots and becomes each algorithm's SSDIndex.
            int i = 0;
            foreach (Algorithm theAlgorithm in Algorithms) {
                //Type of algorithm
                SmokeAlgorithm sa = theAlgorithm as SmokeAlgorithm;
                FixedAlgorithm fa = theAlgorithm as FixedAlgorithm;
                DiffFixedAlgorithm dfa = theAlgorithm as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm cda = theAlgorithm as CombinedDecisionAlgorithm;
                ClassicAlgorithm ca = theAlgorithm as ClassicAlgorithm;
                // Only the five known subclasses get an SSDIndex and a filled union. Any other
                // algorithm leaves algs[i] as it was, although its abbreviation is still written
                // below.
                if (sa != null) {
                    theAlgorithm.SSDIndex = i;
                    this.PutSmokeAlgorithm(sa, ref algs[i]);
                } else if (fa != null) {
                    theAlgorithm.SSDIndex = i;
                    this.PutFixedAlgorithm(fa, ref algs[i]);
                } else if (dfa != null) {
                    theAlgorithm.SSDIndex = i;
                    this.PutDiffFixedAlgorithm(dfa, ref algs[i]);
                } else if (cda != null) {
                    theAlgorithm.SSDIndex = i;
                    this.PutCombinedDecisionAlgorithm(cda, ref algs[i]);
                } else if (ca != null) {
                    theAlgorithm.SSDIndex = i;
                    this.PutClassicAlgorithm(ca, ref algs[i]);
                }

                // When AlgorithmType is 0x0004, no abbreviation is written and i is not advanced,
                // so the next algorithm overwrites the same slot and gets the same SSDIndex.
                if (theAlgorithm.AlgorithmType != 0x0004)
                {
                    PutString(theStringConverter, theAlgorithm.Abbreviation, ref algs[i].Abbreviation, 6, true);
                    i++;
                }
            }
        }

        /* Time Channels */

        public void PutTimeChannelDay(List<Interval> Intervals, 
            ref BRARINIA.ZENRELIA.SSD.V3_1_0.TimeChannel ssd, int D) {

            // Interval bounds count 5-minute steps from midnight. For example, F = 102 gives 510
            // minutes, which is 8 hours 30 minutes, and T = 288 gives hour 24 minute 0. The number
            // of intervals must not exceed the per-day HourOn array length.
            for (int i = 0; i < Intervals.Count; i++) {
                Interval I = Intervals[i];
                ssd.Day[D].HourOn[i] = (byte)((I.F*5)/60);
                ssd.Day[D].MinuteOn[i] = (byte)((I.F*5)%60);
                ssd.Day[D].HourOff[i] = (byte)((I.T*5)/60);
                ssd.Day[D].MinuteOff[i] = (byte)((I.T*5)%60);
            }
        }


        public void PutTimeChannel(InternalTimeChannel T, 
            ref BRARINIA.ZENRELIA.SSD.V3_1_0.TimeChannel ssd) {
            // Day slots 0 to 6 run from Monday to Sunday, and slot 7 holds NHIntervals.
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
        

        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, 
            ref BRARINIA.ZENRELIA.SSD.V3_1_0.TimeChannel[] ssd) {
            // Null entries are skipped without taking a slot, so the written channels are packed
            // from index 0.
            int ix = 0;
            foreach (EBLObject EO in InternalTimeChannels) {
                if (EO != null) {
                    this.PutTimeChannel((InternalTimeChannel)EO, ref ssd[ix++]);
                }
            }
        }


        /* Loop units */


        public void PutMCP3333(MCP3333 LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu) {

            // Loop-unit records are indexed by the unit's Id, which is also written as its
            // Address. The array therefore needs at least the highest Id plus one entries, and
            // units that share an Id overwrite each other.
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.ManualCallPoint3333;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;

        }

        public void PutZI12821(ZI12821 theZI1, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu) {

            ssdlu[theZI1.Id].Type = (ushort)eLoopUnitSSDType.ZoneInterface2335;
            ssdlu[theZI1.Id].Address = (ushort)theZI1.Id;

            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;

        }

        public void PutOPT4301(OPT4301 LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu) {

            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.OpticalSensor4301;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // The algorithms are referenced by the SSDIndex from PutAlgorithms, while the time
            // channel is referenced by its Id.
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;

        }

        public void PutAMD4400(AMD4400 LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu) {

            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AnalogMultiDetector4400;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            // Regular algorithm Ids 21 to 25 map to 0 to 4; any other Id leaves 0. For example, Id
            // 23 is written as 2.
            int a1 = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id){
                case 21:
                    a1 = 0;
                    break;
                case 22:
                    a1 = 1;
                    break;
                case 23:
                    a1 = 2;
                    break;
                case 24:
                    a1 = 3;
                    break;
                case 25:
                    a1 = 4;
                    break;
            }

            // The alternative algorithm uses the same 21 to 25 mapping onto 0 to 4.
            int a2 = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id) {
                case 21:
                    a2 = 0;

                    break;
                case 22:
                    a2 = 1;
                    break;
                case 23:
                    a2 = 2;
                    break;
                case 24:
                    a2 = 3;
                    break;
                case 25:
                    a2 = 4;
                    break;
            }

            // Learning mode overrides both mappings: the regular algorithm becomes 5 and the
            // alternative becomes 0.
            if (LU.AlgorithmData.LearningMode) {
                a1 = 5;
                a2 = 0;
            }

            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;

            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (ushort)a1;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (ushort)a2;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;

        }
        /// <summary>
        /// Heat-only units are written as the heat detector variant; all others are written as
        /// multi detectors.
        /// </summary>
        public void PutAMD4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu) {
            if (LU.OnlyHeatDetection) {
                PutHeat4400i(LU, ref ssdlu);
            } else
                PutMulti4400i(LU, ref ssdlu);

        }

        private static void PutMulti4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu) {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AnalogMultiDetector4400i;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            int a1 = 0;
            // Same scheme as AMD4400 but over Ids 29 to 33; for example, Id 31 becomes 2, and any
            // other Id becomes 0.
            switch (LU.AlgorithmData.RegularAlgorithm.Id) {
                case 29:
                    a1 = 0;
                    break;
                case 30:
                    a1 = 1;
                    break;
                case 31:
                    a1 = 2;
                    break;
                case 32:
                    a1 = 3;
                    break;
                case 33:
                    a1 = 4;
                    break;
            }

            int a2 = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id) {
                case 29:
                    a2 = 0;

                    break;
                case 30:
                    a2 = 1;
                    break;
                case 31:
                    a2 = 2;
                    break;
                case 32:
                    a2 = 3;
                    break;
                case 33:
                    a2 = 4;
                    break;
            }

            // As for AMD4400, learning mode forces the values 5 and 0.
            if (LU.AlgorithmData.LearningMode) {
                a1 = 5;
                a2 = 0;
            }

            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;

            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (ushort)a1;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (ushort)a2;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            // Unlike AMD4400, this record also carries the unit's SequenceNumber.
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        private void PutHeat4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.V3_1_0.LoopUnit[] ssdlu) {
            ssdlu[LU.Id].Type = (ushort)eLoopUnitSSDType.AnalogHeatDetector4400i;
            ssdlu[LU.Id].Address = (ushort)LU.Id;

            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;

            // The heat variant references algorithms by their SSDIndex rather than by the fixed Id
            // mapping, and it writes no smoke-disable time channel.
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }
    }
}
