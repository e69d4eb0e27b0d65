/*
 * Fills the fixed-layout V3_5_0 SSD records from the configuration model: output signal periods,
 * outputs with their control expressions, detection algorithms, time channels and several kinds of
 * loop unit. Some writers give model objects an SSDIndex that later writers read as a reference.
 * PutOutputSignalPeriods numbers the periods that PutOutput points at, and PutAlgorithms numbers
 * the algorithms that PutOPT4301 and PutHeat4400i point at, so those writers must run first.
 * PutOutputs puts output records and control-expression records into two separate arrays, and
 * PutControlExpression turns each expression into a sequence of reverse-Polish records. Every
 * target array is passed by ref, is indexed directly and must already be large enough.
 */
namespace BRARINIA.ZENRELIA.SSDWriter
{
    using BRARINIA.ZENRELIA.Compiling;
    using Constants = BRARINIA.ZENRELIA.Constants;
    using BRARINIA.ZENRELIA.Data;
    using BRARINIA.ZENRELIA.Data.Units;
    using BRARINIA.ZENRELIA.SSD;
    using BRARINIA.ZENRELIA.Types;
    using BRARINIA.ZENRELIA.UnicodeCharacterTable;
    using System;
    using System.Collections.Generic;
    using Debug = BRARINIA.ZENRELIA.Debug;

    public partial class EBLOne_V3_5_0 : ISSDWriter
    {
        /// <summary>
        /// Copies all four timings as ushort casts, then osp.Type decides which of them survive and
        /// zeroes the rest. Type 0 clears all four. Type 1 keeps PulseWidth and RepeatTime. Type 2
        /// keeps PulseWidth only. Type 3 keeps DelayTime only. Type 4 keeps everything except
        /// OffDelayTime. Type 5 keeps DelayTime and PulseWidth. Type 6 keeps OffDelayTime only. Any
        /// other Type keeps all four.
        /// </summary>
        public void PutOutputSignalPeriod(OutputSignalPeriod osp, ref BRARINIA.ZENRELIA.SSD.V3_5_0.OutputSignalPeriod ssdosp)
        {
            ssdosp.DelayTime = (ushort)osp.DelayTime;
            ssdosp.PulseWidth = (ushort)osp.PulseLength;
            ssdosp.RepeatTime = (ushort)osp.PulseOff;
            ssdosp.OffDelayTime = (ushort)osp.DeActivation;
            // Example: Type 3 with DelayTime 10 and PulseLength 5 ends with DelayTime 10 and
            // PulseWidth, RepeatTime and OffDelayTime all 0.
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
        /// Writes one record per period in list order, at positions 0 to OSPS.Count - 1. ssdosps
        /// needs at least OSPS.Count entries, or indexing throws IndexOutOfRangeException partway
        /// through.
        /// </summary>
        public void PutOutputSignalPeriods(List<OutputSignalPeriod> OSPS, ref BRARINIA.ZENRELIA.SSD.V3_5_0.OutputSignalPeriod[] ssdosps)
        {
            int ix = 0;
            foreach (OutputSignalPeriod osp in OSPS)
            {
                // The position is stored back on the model before writing, because PutOutput later
                // reads it to refer to this record.
                osp.SSDIndex = ix;
                PutOutputSignalPeriod(osp, ref ssdosps[ix]);
                ix++;
            }
        }

        /// <summary>
        /// Builds one output record. The caller supplies the control-expression index. Outputs in
        /// an output group end with ControlExpression 0 and ControlGroup set to the group id,
        /// whatever index was passed. The 40-character text is the output name, or for outputs on a
        /// SounderOrSiren the unit name with the output id appended.
        /// </summary>
        public void PutOutput(Output O, int ControlExpressionIndex, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ProgOutputEBLOne ssdop)
        {
            // The model type is stored one higher, so model type 0 is written as 1.
            ssdop.Type = O.Type + 1;
            ssdop.ControlExpression = (uint)ControlExpressionIndex;
            ssdop.InterlockingIndex = (uint)O.InterlockingIndex;
            // Reads the SSDIndex set by PutOutputSignalPeriods, plus one: the first period in the
            // list is referenced as 1.
            ssdop.OutputSignalPeriod = (uint)(O.SignalPeriod.SSDIndex + 1);
            ssdop.Supervised = O.IsSupervised();
            ssdop.SupervisedByEOL = O.IsSupervisedByEOL();
            // True for any SupervisedVoltageOutput instance, including derived types.
            ssdop.VoltageOutput = O is SupervisedVoltageOutput;
            ssdop.Activation = O.Activation;
            if (O.Group.Id != OutputGroup.NoOutputGroupId)
            {
                ssdop.ControlExpression = 0;
                ssdop.ControlGroup = (ushort)O.Group.Id;
            }
            // Sounder and siren outputs are labelled by their unit rather than by their own name,
            // with "(Id)" appended so that several outputs of one unit stay distinct.
            if (O.ParentLoopUnit is SounderOrSiren)
            {
                SounderOrSiren LU = (SounderOrSiren)O.ParentLoopUnit;
                // Names longer than 37 characters are cut to their first 37 before the suffix is
                // added. With Id 7 that gives 37 + 3 = 40 characters.
                if (LU.Name.Length > 37)
                {
                    PutString(UTF8, LU.Name.Substring(0, 37) + string.Format("({0})", O.Id), ref ssdop.Text, 40, true);
                    BRARINIA.ZENRELIA.Debug.WriteLine("Putting text " + LU.Name.Substring(0, 37) + string.Format("({0})", O.Id), "EBLOne SSDWriter", "PutOutput");
                }
                else
                {
                    // Short names are kept whole. Example: unit "Hall sounder" with output Id 2
                    // gives "Hall sounder(2)".
                    PutString(UTF8, LU.Name + string.Format("({0})", O.Id), ref ssdop.Text, 40, true);
                    BRARINIA.ZENRELIA.Debug.WriteLine("Putting text " + LU.Name + string.Format("({0})", O.Id), "EBLOne SSDWriter", "PutOutput");
                }
            }
            else
            {
                PutString(UTF8, O.Name, ref ssdop.Text, 40, true);
                BRARINIA.ZENRELIA.Debug.WriteLine("Putting text " + O.Name, "EBLOne SSDWriter", "PutOutput");
            }
            if (O.Group.Id != OutputGroup.NoOutputGroupId)
            {
                ssdop.ControlExpression = 0;
                ssdop.ControlGroup = (ushort)O.Group.Id;
            }
        }


        /// <summary>
        /// Replaces quoted object names with numbers, converts the expression to reverse-Polish
        /// tokens and writes them from ssdexp[ix] onward. The return value is the number of records
        /// written plus one.
        /// </summary>
        public uint PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, uint ix, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ControlExpression[] ssdexp)
        {
            // Substitution works on a quoted name, so only whole 'Name' tokens match. The lists
            // are applied in order, so if a name appears in two lists the first match decides.
            string CE = theControlExpression;
            foreach (EBLObject TC in TimeChannels)
            {
                // Time channels are replaced by their plain Id. The other three lists use Id + 1,
                // so a zone group with Id 0 becomes "1".
                CE = CE.Replace("'" + TC.ToString() + "'", TC.Id.ToString());
            }
            foreach (EBLObject EF in ExternalFaults)
            {
                CE = CE.Replace("'" + EF.ToString() + "'", (EF.Id + 1).ToString());
            }
            foreach (EBLObject EF in TechnicalWarnings)
            {
                CE = CE.Replace("'" + EF.ToString() + "'", (EF.Id + 1).ToString());
            }
            // Zone groups in output are indicated 
            foreach (EBLObject ZG in _Document.ZoneGroups)
            {
                CE = CE.Replace("'" + ZG.ToString() + "'", (ZG.Id + 1).ToString());
            }
            BRARINIA.ZENRELIA.Compiling.Parser P = new BRARINIA.ZENRELIA.Compiling.Parser();
            List<Identifier> IdentifierExpression = P.InfixToReversePolish(CE);
            // Kept so that the count of records written can be worked out at the end.
            uint orig_ix = ix;
            for (int i = 0; i < IdentifierExpression.Count; i++)
            {
                Identifier theIdentifier = IdentifierExpression[i];
                // A standalone operator token gets a record of its own. An operator string other
                // than &, | or ! leaves whatever Operator value the record already holds.
                if (theIdentifier.IsOperator)
                {
                    if (theIdentifier.IdentifierString == "&")
                    {
                        ssdexp[ix].Operator = 1;
                    }
                    else if (theIdentifier.IdentifierString == "|")
                    {
                        ssdexp[ix].Operator = 2;
                    }
                    else if (theIdentifier.IdentifierString == "!")
                    {
                        ssdexp[ix].Operator = 3;
                    }
                }
                else
                {
                    // SSDConstant is cast to byte, so only its low 8 bits are stored.
                    ssdexp[ix].Identifier = (byte)theIdentifier.SSDConstant;
                    // An operator that directly follows an identifier is folded into that
                    // identifier's record and then skipped. "A B &" therefore takes two records: A
                    // alone, then B with Operator 1.
                    if (i + 1 < IdentifierExpression.Count)
                    {
                        // Check if there is an operator
                        Identifier NextIndetifier = IdentifierExpression[i + 1];
                        if (NextIndetifier.IdentifierString == "&")
                        {
                            ssdexp[ix].Operator = 1;
                            i++;
                        }
                        else if (NextIndetifier.IdentifierString == "|")
                        {
                            ssdexp[ix].Operator = 2;
                            i++;
                        }
                        else if (NextIndetifier.IdentifierString == "!")
                        {
                            ssdexp[ix].Operator = 3;
                            i++;
                        }
                    }
                    // Parameters 0 to 2 are parsed as ushort and parameters 3 and 4 as byte. Text
                    // that is not numeric, or that is out of range, throws FormatException or
                    // OverflowException.
                    if (theIdentifier.NumberOfParameters > 0)
                    {
                        ssdexp[ix].Parameter0 = ushort.Parse(theIdentifier.Parameters[0]);
                    }
                    if (theIdentifier.NumberOfParameters > 1)
                    {
                        ssdexp[ix].Parameter1 = ushort.Parse(theIdentifier.Parameters[1]);
                    }
                    if (theIdentifier.NumberOfParameters > 2)
                    {
                        ssdexp[ix].Parameter2 = ushort.Parse(theIdentifier.Parameters[2]);
                    }
                    if (theIdentifier.NumberOfParameters > 3)
                    {
                        ssdexp[ix].Parameter3 = byte.Parse(theIdentifier.Parameters[3]);
                    }
                    if (theIdentifier.NumberOfParameters > 4)
                    {
                        ssdexp[ix].Parameter4 = byte.Parse(theIdentifier.Parameters[4]);
                    }
                }
                ix++;
            }
            // Example: "A B &" writes 2 records, so the method returns 3. A caller that adds this
            // value to its position leaves one record untouched after each expression.
            uint ToR = (uint)(ix - orig_ix + 1);
            return ToR;
        }

        /// <summary>
        /// Writes only outputs that are in an output group or have a control expression, so ssdop
        /// is filled without gaps. Any other output is skipped and takes no record.
        /// </summary>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ProgOutputEBLOne[] ssdop, ref BRARINIA.ZENRELIA.SSD.V3_5_0.ControlExpression[] ssdexp)
        {
            uint CEIx = 0;
            // Control expression indices start at 1 and count the written expressions only;
            // group-driven outputs write none and take no index. So output indices and
            // expression-record positions are counted separately. CEIx grows by the value
            // returned from PutControlExpression, which includes one extra slot.
            int CIx = 1; // Control expressions start at index 1
            int Ix = 0;
            // Example: if the first output has expression "A B &" and the second has its own
            // expression, the first is written with index 1 and records 0–1. The second is written
            // with index 2, and its records start at position 3.
            foreach (Output O in Outputs)
            {
                // The group check comes first, so a grouped output writes no expression records
                // even if it has an expression. It receives the current CIx, which PutOutput then
                // replaces with 0.
                if (O.IsInOutputGroup == true)
                {
                    this.PutOutput(O, CIx, ref ssdop[Ix++]);
                }
                else if (O.HasControlExpression)
                {
                    this.PutOutput(O, CIx++, ref ssdop[Ix++]);
                    CEIx += this.PutControlExpression(O.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, CEIx, ref ssdexp);
                }
            }
        }
        /// <summary>
        /// Writes a smoke algorithm as record type 1. Each value is cast to byte, so only its low 8
        /// bits are kept.
        /// </summary>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_5_0.Algorithm ssdalg)
        {
            ssdalg.Type = 1;
            ssdalg._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
        }

        /// <summary>
        /// Writes a fixed-level algorithm as record type 2, with the three heat levels cast to
        /// byte.
        /// </summary>
        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_5_0.Algorithm ssdalg)
        {
            ssdalg.Type = 2;
            ssdalg._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
        }
        /// <summary>
        /// Writes record type 3. RiseTime is taken from DeltaValueForStepDown, and StepDown is
        /// taken from StepDown.
        /// </summary>
        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_5_0.Algorithm ssdalg)
        {
            ssdalg.Type = 3;
            ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            ssdalg._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
        }

        /// <summary>
        /// Writes record type 4, which combines the smoke offsets with the heat levels.
        /// </summary>
        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_5_0.Algorithm ssdalg)
        {
            ssdalg.Type = 4;
            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
        }

        /// <summary>
        /// Writes record type 5. SamplingsInterval comes from SampleInterval.
        /// </summary>
        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref BRARINIA.ZENRELIA.SSD.V3_5_0.Algorithm ssdalg)
        {
            ssdalg.Type = 5;
            ssdalg._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
        }

        /// <summary>
        /// The runtime type of each algorithm picks its writer, and the first cast that succeeds
        /// decides. Each matched algorithm gets SSDIndex equal to the current record position
        /// before it is written.
        /// </summary>
        public void PutAlgorithms(List<Algorithm> Algorithms, ref BRARINIA.ZENRELIA.SSD.V3_5_0.Algorithm[] algs, StringConverter theStringConverter)
        {
            int ix = 0;
            foreach (Algorithm theAlgorithm in Algorithms)
            {
                // All five casts are tried on every algorithm. An algorithm that matches none of
                // them gets no typed fields and keeps its earlier SSDIndex, but can still receive
                // an abbreviation below.
                SmokeAlgorithm SmokeAlgorithm = theAlgorithm as SmokeAlgorithm;
                FixedAlgorithm FixedAlgorithm = theAlgorithm as FixedAlgorithm;
                DiffFixedAlgorithm DiffFixedAlgorithm = theAlgorithm as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm CombinedDecisionAlgorithm = theAlgorithm as CombinedDecisionAlgorithm;
                ClassicAlgorithm ClassicAlgorithm = theAlgorithm as ClassicAlgorithm;

                if (SmokeAlgorithm != null)
                {
                    theAlgorithm.SSDIndex = ix;
                    PutSmokeAlgorithm(SmokeAlgorithm, ref algs[ix]);
                }
                else if (FixedAlgorithm != null)
                {
                    theAlgorithm.SSDIndex = ix;
                    PutFixedAlgorithm(FixedAlgorithm, ref algs[ix]);
                }
                else if (DiffFixedAlgorithm != null)
                {
                    theAlgorithm.SSDIndex = ix;
                    PutDiffFixedAlgorithm(DiffFixedAlgorithm, ref algs[ix]);
                }
                else if (CombinedDecisionAlgorithm != null)
                {
                    theAlgorithm.SSDIndex = ix;
                    PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm, ref algs[ix]);
                }
                else if (ClassicAlgorithm != null)
                {
                    theAlgorithm.SSDIndex = ix;
                    PutClassicAlgorithm(ClassicAlgorithm, ref algs[ix]);
                }
                // Only algorithms whose AlgorithmType is not 4 get an abbreviation and advance the
                // position. With AlgorithmType 4, the next algorithm in the list overwrites the
                // same record and receives the same SSDIndex.
                if (theAlgorithm.AlgorithmType != 4)
                {
                    // The abbreviation goes through the converter passed in rather than UTF8, with
                    // a limit of 6.
                    PutString(theStringConverter, theAlgorithm.Abbreviation, ref algs[ix].Abbreviation, 6, true);
                    ix++;
                }
            }
        }

        /// <summary>
        /// Interval ends are counted in 5-minute steps and split into hour and minute. F = 102
        /// gives 510 minutes, which is 8:30. T = 288 gives 1440 minutes, which is hour 24, minute
        /// 0.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, ref BRARINIA.ZENRELIA.SSD.V3_5_0.TimeChannelEBLOne ssd, int D)
        {
            for (int I = 0; I < Intervals.Count; I++)
            {
                Interval Interval = Intervals[I];
                ssd.Day[D].HourOn[I] = (byte)(Interval.F * 5 / 60);
                ssd.Day[D].MinuteOn[I] = (byte)(Interval.F * 5 % 60);
                ssd.Day[D].HourOff[I] = (byte)(Interval.T * 5 / 60);
                ssd.Day[D].MinuteOff[I] = (byte)(Interval.T * 5 % 60);
            }
        }

        /// <summary>
        /// Days 0 to 6 are Monday to Sunday, and day 7 holds NHIntervals. Each day writes only as
        /// many slots as it has intervals.
        /// </summary>
        public void PutTimeChannel(InternalTimeChannel T, ref BRARINIA.ZENRELIA.SSD.V3_5_0.TimeChannelEBLOne ssd)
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
        /// Null entries are skipped and take no record, so every channel after a null one moves
        /// down one position.
        /// </summary>
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, ref BRARINIA.ZENRELIA.SSD.V3_5_0.TimeChannelEBLOne[] ssd)
        {
            int Ix = 0;
            foreach (InternalTimeChannel theTimeChannel in InternalTimeChannels)
            {
                if (theTimeChannel == null)
                {
                    continue;
                }
                PutTimeChannel(theTimeChannel, ref ssd[Ix++]);
            }
        }

        /// <summary>
        /// Loop unit records are indexed by LU.Id, which is also written as the address. ssdlu must
        /// be longer than the largest Id. The alarm point is referenced by its already assigned
        /// SSDIndex.
        /// </summary>
        public void PutMCP3333(MCP3333 LU, ref BRARINIA.ZENRELIA.SSD.V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 2;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        /// <summary>
        /// Written as record type 36, in the ZoneInterface2335 member of the union.
        /// </summary>
        public void PutZI12821(ZI12821 theZI1, ref BRARINIA.ZENRELIA.SSD.V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[theZI1.Id].Type = 36;
            ssdlu[theZI1.Id].Address = (ushort)theZI1.Id;
            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;
        }
        /// <summary>
        /// Record type 9. The regular and alternative algorithms are referenced by the SSDIndex
        /// that PutAlgorithms assigns, while the time channel is referenced by its Id.
        /// </summary>
        public void PutOPT4301(OPT4301 LU, ref BRARINIA.ZENRELIA.SSD.V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 9;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Algorithm Ids 21 to 25 map to 0 to 4, so Id 23 becomes 2. Any other Id leaves 0.
        /// Learning mode overrides both values, giving 5 and 0.
        /// </summary>
        public void PutAMD4400(AMD4400 LU, ref BRARINIA.ZENRELIA.SSD.V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            int AlgId = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 21:
                    AlgId = 0;
                    break;
                case 22:
                    AlgId = 1;
                    break;
                case 23:
                    AlgId = 2;
                    break;
                case 24:
                    AlgId = 3;
                    break;
                case 25:
                    AlgId = 4;
                    break;
            }
            int AltAlgId = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 21:
                    AltAlgId = 0;
                    break;
                case 22:
                    AltAlgId = 1;
                    break;
                case 23:
                    AltAlgId = 2;
                    break;
                case 24:
                    AltAlgId = 3;
                    break;
                case 25:
                    AltAlgId = 4;
                    break;
            }
            if (LU.AlgorithmData.LearningMode == true)
            {
                AlgId = 5;
                AltAlgId = 0;
            }
            ssdlu[LU.Id].Type = 38;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (ushort)AlgId;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (ushort)AltAlgId;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
        }

        /// <summary>
        /// Heat-only units are written as record type 60 through PutHeat4400i, and all other units
        /// as type 59 through PutMulti4400i.
        /// </summary>
        public void PutAMD4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            if (LU.OnlyHeatDetection == true)
            {
                PutHeat4400i(LU, ref ssdlu);
            }
            else
            {
                PutMulti4400i(LU, ref ssdlu);
            }
        }



        /// <summary>
        /// Same mapping pattern as PutAMD4400, but Ids 29 to 33 map to 0 to 4, so Id 31 becomes 2.
        /// Learning mode again forces 5 and 0. SequenceNumber is also written.
        /// </summary>
        private static void PutMulti4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            int AlgId = 0;
            int AltAlgId = 0;

            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 29:
                    AlgId = 0;
                    break;
                case 30:
                    AlgId = 1;
                    break;
                case 31:
                    AlgId = 2;
                    break;
                case 32:
                    AlgId = 3;
                    break;
                case 33:
                    AlgId = 4;
                    break;
            }
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 29:
                    AltAlgId = 0;
                    break;
                case 30:
                    AltAlgId = 1;
                    break;
                case 31:
                    AltAlgId = 2;
                    break;
                case 32:
                    AltAlgId = 3;
                    break;
                case 33:
                    AltAlgId = 4;
                    break;
            }
            if (LU.AlgorithmData.LearningMode == true)
            {
                AlgId = 5;
                AltAlgId = 0;
            }
            ssdlu[LU.Id].Type = 59;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (ushort)AlgId;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (ushort)AltAlgId;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;

        }

        /// <summary>
        /// Unlike the multi-detector path, algorithms here are referenced by SSDIndex from
        /// PutAlgorithms, and no smoke-disable time channel is written.
        /// </summary>
        private void PutHeat4400i(AMD4400i LU, ref BRARINIA.ZENRELIA.SSD.V3_5_0.LoopUnitEBLOne[] ssdlu)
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
        /// Record type 71. The output reference is taken from the first entry of LU.Outputs, so
        /// Outputs must hold at least one entry, or indexing throws. LightIntensity is taken from
        /// Coverage.
        /// </summary>
        public void PutVAD4483(VAD4483 LU, ref BRARINIA.ZENRELIA.SSD.V3_5_0.LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 71;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.LightIntensity = (ushort)LU.Coverage;
        }
    }
}
