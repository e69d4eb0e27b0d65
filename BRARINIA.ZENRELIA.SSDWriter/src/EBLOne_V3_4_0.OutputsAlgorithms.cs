/*
 * Copies the editor's output signal periods, outputs, control expressions, detector algorithms,
 * internal time channels and several loop-unit kinds into fixed-layout SSD structures that the
 * caller passes by ref. The list writers record each object's slot in its SSDIndex while writing.
 * PutOutput later reads SignalPeriod.SSDIndex, and the OPT4301 and 4400i heat writers read
 * algorithm SSDIndex values. PutOutputSignalPeriods and PutAlgorithms must therefore run before
 * the outputs and loop units that point at them. Control expressions are turned into reverse
 * Polish form and packed into one shared array through a running index kept by PutOutputs.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Formula;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.V3_4_0;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.SSDWriter
{
    public partial class EBLOne_V3_4_0 : ISSDWriter
    {
        /// <summary>
        /// Copies all four timings, each narrowed to ushort by a plain cast, and then lets the
        /// period's Type zero the fields that type does not use. For example, Type 2 keeps only
        /// PulseWidth, while Type 3 keeps only DelayTime.
        /// </summary>
        public void PutOutputSignalPeriod(BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod osp, ref OutputSignalPeriod ssdosp)
        {
            ssdosp.DelayTime = (ushort)osp.DelayTime;
            ssdosp.PulseWidth = (ushort)osp.PulseLength;
            ssdosp.RepeatTime = (ushort)osp.PulseOff;
            ssdosp.OffDelayTime = (ushort)osp.DeActivation;

            // Any Type outside 0 to 6 matches no case, so all four copied timings are kept as they
            // are.
            switch ((int)osp.Type)
            {
                case 0: ssdosp.DelayTime = 0; ssdosp.PulseWidth = 0; ssdosp.RepeatTime = 0; ssdosp.OffDelayTime = 0; break;
                case 1: ssdosp.DelayTime = 0; ssdosp.OffDelayTime = 0; break;
                case 2: ssdosp.DelayTime = 0; ssdosp.RepeatTime = 0; ssdosp.OffDelayTime = 0; break;
                case 3: ssdosp.PulseWidth = 0; ssdosp.RepeatTime = 0; ssdosp.OffDelayTime = 0; break;
                case 4: ssdosp.OffDelayTime = 0; break;
                case 5: ssdosp.RepeatTime = 0; ssdosp.OffDelayTime = 0; break;
                case 6: ssdosp.DelayTime = 0; ssdosp.PulseWidth = 0; ssdosp.RepeatTime = 0; break;
            }
        }

        /// <summary>
        /// Slot i is the period's position in OSPS, and storing it in SSDIndex is what lets
        /// PutOutput reference the period later. ssdosps needs at least OSPS.Count entries.
        /// </summary>
        public void PutOutputSignalPeriods(List<BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod> OSPS, ref OutputSignalPeriod[] ssdosps)
        {
            int i = 0;

            foreach (BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod mOSP in OSPS)
            {
                mOSP.SSDIndex = i;

                PutOutputSignalPeriod(mOSP, ref ssdosps[i]);

                i++;
            }
        }

        /// <summary>
        /// ControlExpressionIndex is the 1-based position given out by PutOutputs. Grouped outputs
        /// end with ControlExpression 0 and their group id in ControlGroup instead.
        /// </summary>
        public void PutOutput(BRARINIA.ZENRELIA.Data.Units.Output O, int ControlExpressionIndex, ref ProgOutputEBLOne ssdop)
        {
            // The SSD type code is the model type shifted up by one, so model type 0 is written as
            // 1.
            ssdop.Type = O.Type + 1;

            ssdop.ControlExpression = (uint)ControlExpressionIndex;
            ssdop.InterlockingIndex = (uint)O.InterlockingIndex;
            // Signal period references are 1-based, so a period written to slot 0 is referenced as
            // 1.
            ssdop.OutputSignalPeriod = (uint)(O.SignalPeriod.SSDIndex + 1);
            ssdop.Supervised = O.IsSupervised();
            ssdop.SupervisedByEOL = O.IsSupervisedByEOL();
            ssdop.VoltageOutput = (O is BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput);
            ssdop.Activation = O.Activation;

            // Membership in an output group takes precedence over the control expression index, so
            // the index is cleared and the group id is written in its place.
            if (O.Group.Id != BRARINIA.ZENRELIA.Data.Units.OutputGroup.NoOutputGroupId)
            {
                ssdop.ControlExpression = 0;
                ssdop.ControlGroup = (ushort)O.Group.Id;
            }

            // Outputs that belong to a sounder or siren take their text from the parent unit's
            // name, followed by the output Id in parentheses. Other outputs use their own name.
            BRARINIA.ZENRELIA.Data.Units.SounderOrSiren mSOS = O.ParentLoopUnit as BRARINIA.ZENRELIA.Data.Units.SounderOrSiren;

            if (mSOS != null)
            {
                // Names longer than 37 characters are cut to their first 37 before the suffix is
                // added. For example, a 50-character name on output 3 becomes those 37 characters
                // followed by "(3)".
                if (mSOS.Name.Length>37)
                {
                    PutString(UTF8, mSOS.Name.Substring(0, 37) + string.Format("({0})", O.Id), ref ssdop.Text, 40, true);

                    ZENRELIA.Debug.WriteLine("Putting text " + mSOS.Name.Substring(0, 37) + string.Format("({0})", O.Id), "EBLOne SSDWriter", "PutOutput");
                }
                else
                {
                    PutString(UTF8, mSOS.Name + string.Format("({0})", O.Id), ref ssdop.Text, 40, true);

                    ZENRELIA.Debug.WriteLine("Putting text " + mSOS.Name + string.Format("({0})", O.Id), "EBLOne SSDWriter", "PutOutput");
                }
            }
            else
            {
                PutString(UTF8, O.Name, ref ssdop.Text, 40, true);

                ZENRELIA.Debug.WriteLine("Putting text " + O.Name, "EBLOne SSDWriter", "PutOutput");
            }

            if (O.Group.Id != BRARINIA.ZENRELIA.Data.Units.OutputGroup.NoOutputGroupId)
            {
                ssdop.ControlExpression = 0;
                ssdop.ControlGroup = (ushort)O.Group.Id;
            }
        }

        /// <summary>
        /// Writes one control expression into ssdexp starting at ix and returns how far the caller
        /// should move its running index.
        /// </summary>
        public uint PutControlExpression(string theControlExpression,
             List<BRARINIA.ZENRELIA.Data.Units.EBLObject> TimeChannels,
             List<BRARINIA.ZENRELIA.Data.Units.EBLObject> ExternalFaults,
             List<BRARINIA.ZENRELIA.Data.Units.EBLObject> TechnicalWarnings,
             uint ix,
             ref ControlExpression[] ssdexp)
        {
            // Quoted object names are replaced by numbers: time channels by their Id, and external
            // faults, technical warnings and zone groups by Id + 1. Replacement is literal, and
            // once a quoted name is replaced it no longer matches. If two objects print the same
            // name, the first list to reach it decides the number.
            string theExpression = theControlExpression;
            foreach (BRARINIA.ZENRELIA.Data.Units.EBLObject o in TimeChannels)
                theExpression = theExpression.Replace("'" + o.ToString() + "'", o.Id.ToString());
            foreach (BRARINIA.ZENRELIA.Data.Units.EBLObject ef in ExternalFaults)
                theExpression = theExpression.Replace("'" + ef.ToString() + "'", (ef.Id + 1).ToString());
            foreach (BRARINIA.ZENRELIA.Data.Units.EBLObject tw in TechnicalWarnings)
                theExpression = theExpression.Replace("'" + tw.ToString() + "'", (tw.Id + 1).ToString());
            foreach (BRARINIA.ZENRELIA.Data.Units.EBLObject zg in _Document.ZoneGroups)
                theExpression = theExpression.Replace("'" + zg.ToString() + "'", (zg.Id + 1).ToString());

            // The parser returns the expression in reverse Polish order, so each operator follows
            // the operands it applies to.
            List<Identifier> pfix = new Parser().InfixToReversePolish(theExpression);

            uint ix0 = ix;

            for (int i = 0; i < pfix.Count; i++)
            {
                Identifier ident = pfix[i];

                // A standalone operator gets its own entry: "&" is 1, "|" is 2 and "!" is 3. Any
                // other operator string leaves Operator untouched.
                if (ident.IsOperator)
                {
                    if (ident.IdentifierString == "&")
                        ssdexp[ix].Operator = 1;
                    else if (ident.IdentifierString == "|")
                        ssdexp[ix].Operator = 2;
                    else if (ident.IdentifierString == "!")
                        ssdexp[ix].Operator = 3;
                }
                else
                {
                    // An operand stores its SSD constant, narrowed to byte, as the entry's
                    // identifier.
                    ssdexp[ix].Identifier = (byte)ident.SSDConstant;

                    // When the token after an operand is an operator, that operator is folded into
                    // the operand's entry and i is advanced past it, so it does not get an entry
                    // of its own.
                    if ((i + 1) < pfix.Count)
                    {
                        Identifier ident1 = pfix[i + 1];

                        if (ident1.IdentifierString == "&")
                        {
                            ssdexp[ix].Operator = 1;
                            i++;
                        }
                        else if (ident1.IdentifierString == "|")
                        {
                            ssdexp[ix].Operator = 2;
                            i++;
                        }
                        else if (ident1.IdentifierString == "!")
                        {
                            ssdexp[ix].Operator = 3;
                            i++;
                        }
                    }

                    // Up to five parameters are parsed in order: the first three as ushort and the
                    // last two as byte. Text that is not numeric or does not fit the type throws
                    // from Parse.
                    if (ident.NumberOfParameters > 0)
                        ssdexp[ix].Parameter0 = ushort.Parse(ident.Parameters[0]);
                    if (ident.NumberOfParameters > 1)
                        ssdexp[ix].Parameter1 = ushort.Parse(ident.Parameters[1]);
                    if (ident.NumberOfParameters > 2)
                        ssdexp[ix].Parameter2 = ushort.Parse(ident.Parameters[2]);
                    if (ident.NumberOfParameters > 3)
                        ssdexp[ix].Parameter3 = byte.Parse(ident.Parameters[3]);
                    if (ident.NumberOfParameters > 4)
                        ssdexp[ix].Parameter4 = byte.Parse(ident.Parameters[4]);
                }

                ix++;
            }

            // The return value is the number of entries written plus one. For "A & B", the RPN is
            // A, B, &. A takes one entry and B takes one with & folded in, so two entries are
            // written and 3 is returned. The caller's next expression therefore starts one slot
            // after this one ends.
            return ix - ix0 + 1;
        }

        public void PutOutputs(List<BRARINIA.ZENRELIA.Data.Units.Output> Outputs,
            List<BRARINIA.ZENRELIA.Data.Units.EBLObject> TimeChannels,
            List<BRARINIA.ZENRELIA.Data.Units.EBLObject> ExternalFaults,
            List<BRARINIA.ZENRELIA.Data.Units.EBLObject> TechnicalWarnings,
            ref ProgOutputEBLOne[] ssdop,
            ref ControlExpression[] ssdexp)
        {
            // i is the next free position in ssdexp and is shared by all expressions written in
            // this call.
            uint i = 0;
            int j = 1;
            int k = 0;

            // Only outputs in an output group or with a control expression get an ssdop slot; all
            // others are skipped, so slot k is dense over the written outputs only, and the 1-based
            // control expression index j is dense over the written expressions. Grouped outputs
            // consume no j value, as they write no expression.
            foreach (BRARINIA.ZENRELIA.Data.Units.Output o in Outputs)
            {
                if (o.IsInOutputGroup)
                {
                    // A grouped output still receives the current j, but PutOutput replaces it
                    // with 0 because the group takes precedence.
                    PutOutput(o, j, ref ssdop[k++]);
                }
                else if (o.HasControlExpression)
                {
                    PutOutput(o, j++, ref ssdop[k++]);
                    // The running index moves by the value PutControlExpression returns, so
                    // expressions follow one another in ssdexp in the same order as their outputs.
                    i += PutControlExpression(o.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, i, ref ssdexp);
                }
            }
        }

        public void PutSmokeAlgorithm(BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm theAlgorithm, ref Algorithm ssdalg)
        {
            // Type tells the reader which member of the _Algorithm union holds data. This method
            // and the four writers below use the codes 1 to 5, and each fills only its own member,
            // with every value narrowed to byte.
            ssdalg.Type = 1;

            ssdalg._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
        }

        public void PutFixedAlgorithm(BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm theAlgorithm, ref Algorithm ssdalg)
        {
            ssdalg.Type = 2;

            ssdalg._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
        }

        public void PutDiffFixedAlgorithm(BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm theAlgorithm, ref Algorithm ssdalg)
        {
            ssdalg.Type = 3;

            ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            // RiseTime is taken from the model's DeltaValueForStepDown, and StepDown is taken from
            // StepDown.
            ssdalg._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
        }

        public void PutCombinedDecisionAlgorithm(BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm theAlgorithm, ref Algorithm ssdalg)
        {
            // The combined variant takes smoke offsets and heat levels from the same model object,
            // and all four are narrowed to byte.
            ssdalg.Type = 4;

            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
        }

        public void PutClassicAlgorithm(BRARINIA.ZENRELIA.Data.Units.ClassicAlgorithm theAlgorithm, ref Algorithm ssdalg)
        {
            ssdalg.Type = 5;

            ssdalg._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
        }

        /// <summary>
        /// The as-casts are tested in a fixed order, so an object that matched more than one type
        /// would be written by the first matching writer. An algorithm that matches none of the
        /// five types writes no parameters, but it can still get an abbreviation and use up a slot.
        /// </summary>
        public void PutAlgorithms(List<BRARINIA.ZENRELIA.Data.Units.Algorithm> Algorithms,
            ref Algorithm[] algs,
            StringConverter theStringConverter)
        {
            int i = 0;

            foreach (BRARINIA.ZENRELIA.Data.Units.Algorithm alg in Algorithms)
            {
                BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm sa = alg as BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm;
                BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm fa = alg as BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm;
                BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm dfa = alg as BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm;
                BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm cda = alg as BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm;
                BRARINIA.ZENRELIA.Data.Units.ClassicAlgorithm mca = alg as BRARINIA.ZENRELIA.Data.Units.ClassicAlgorithm;

                if (sa != null)
                { alg.SSDIndex = i; PutSmokeAlgorithm(sa, ref algs[i]); }
                else  if (fa != null)
                { alg.SSDIndex = i; PutFixedAlgorithm(fa, ref algs[i]); }
                else  if (dfa != null)
                { alg.SSDIndex = i; PutDiffFixedAlgorithm(dfa, ref algs[i]); }
                else  if (cda != null)
                { alg.SSDIndex = i; PutCombinedDecisionAlgorithm(cda, ref algs[i]); }
                else  if (mca != null)
                { alg.SSDIndex = i; PutClassicAlgorithm(mca, ref algs[i]); }

                // An algorithm whose AlgorithmType is 4 is written and given SSDIndex i, but i
                // does not advance. The next algorithm is then written into the same slot and
                // receives the same SSDIndex. Every other algorithm also gets its abbreviation
                // written, converted with theStringConverter rather than UTF8.
                if (alg.AlgorithmType != 4)
                {
                    PutString(theStringConverter, alg.Abbreviation, ref algs[i].Abbreviation, 6, true);

                    i++;
                }
            }
        }

        /// <summary>
        /// Interval t fills slot t of day D, where D is 0 to 6 for Monday to Sunday and 7 for the
        /// NHIntervals list.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, ref TimeChannelEBLOne ssd, int D)
        {
            for (int t = 0; t < Intervals.Count; t++)
            {
                Interval interval = Intervals[t];

                // F and T count five-minute steps from midnight and are split into an hour and a
                // minute. For example, F = 100 gives 500 minutes, which is HourOn 8 and MinuteOn
                // 20.
                ssd.Day[D].HourOn[t] = (byte)(interval.F * 5 / 60);
                ssd.Day[D].MinuteOn[t] = (byte)(interval.F * 5 % 60);
                ssd.Day[D].HourOff[t] = (byte)(interval.T * 5 / 60);
                ssd.Day[D].MinuteOff[t] = (byte)(interval.T * 5 % 60);
            }
        }

        public void PutTimeChannel(BRARINIA.ZENRELIA.Data.Units.InternalTimeChannel T, ref TimeChannelEBLOne ssd)
        {
            // The name is encoded with UTF8, and then each of the eight day lists is written into
            // its fixed day index.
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

        public void PutTimeChannels(List<BRARINIA.ZENRELIA.Data.Units.InternalTimeChannel> InternalTimeChannels, ref TimeChannelEBLOne[] ssd)
        {
            int i = 0;

            foreach (BRARINIA.ZENRELIA.Data.Units.InternalTimeChannel tch in InternalTimeChannels)
            {
                // Null entries are skipped without using a slot, so a channel's position in ssd
                // counts only the non-null channels before it.
                if (tch != null)
                {
                    PutTimeChannel(tch, ref ssd[i++]);
                }
            }
        }

        public void PutMCP3333(BRARINIA.ZENRELIA.Data.Units.MCP3333 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // Every loop-unit writer uses the unit's Id both as its index in ssdlu and as its
            // Address, and sets Type to select the matching member of LoopUnitUnion.
            ssdlu[LU.Id].Type = 2;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
        }

        public void PutZI12821(BRARINIA.ZENRELIA.Data.Units.ZI12821 theZI1, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[theZI1.Id].Type = 36;
            ssdlu[theZI1.Id].Address = (ushort)theZI1.Id;
            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;
        }

        public void PutOPT4301(BRARINIA.ZENRELIA.Data.Units.OPT4301 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 9;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            // Both algorithm references are the SSDIndex values set by PutAlgorithms, while the
            // alternative algorithm's time channel is referenced by its Id.
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        public void PutAMD4400(BRARINIA.ZENRELIA.Data.Units.AMD4400 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            int j = 0;
            int k = 0;

            // The 4400 stores an algorithm number rather than an SSD slot. Ids 21 to 25 map to 0
            // to 4, so Id 23 becomes 2. Any other Id leaves the value at 0.
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 21: j = 0; break;
                case 22: j = 1; break;
                case 23: j = 2; break;
                case 24: j = 3; break;
                case 25: j = 4; break;
            }

            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 21: k = 0; break;
                case 22: k = 1; break;
                case 23: k = 2; break;
                case 24: k = 3; break;
                case 25: k = 4; break;
            }

            // Learning mode overrides both mappings and forces Algorithm 5 and AltAlgorithm 0.
            if (LU.AlgorithmData.LearningMode == true) { j = 5; k = 0; }

            ssdlu[LU.Id].Type = 38;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (ushort)j;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (ushort)k;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
        }

        public void PutAMD4400i(BRARINIA.ZENRELIA.Data.Units.AMD4400i LU, ref LoopUnitEBLOne[] ssdlu)
        {
            // A unit set to detect heat only is written as the heat variant (Type 60), which uses
            // algorithm SSDIndex values. Any other unit is written as the multi variant (Type 59),
            // which maps algorithm Ids.
            if (LU.OnlyHeatDetection)
                this.PutHeat4400i(LU, ref ssdlu);
            else
                PutMulti4400i(LU, ref ssdlu);
        }

        private static void PutMulti4400i(BRARINIA.ZENRELIA.Data.Units.AMD4400i LU, ref LoopUnitEBLOne[] ssdlu)
        {
            int j = 0;
            int k = 0;

            // Ids 29 to 33 map to algorithm numbers 0 to 4, so Id 31 becomes 2. Unlisted Ids stay
            // at 0, and learning mode below forces 5 and 0 as for the 4400.
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 29: j = 0; break;
                case 30: j = 1; break;
                case 31: j = 2; break;
                case 32: j = 3; break;
                case 33: j = 4; break;
            }

            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 29: k = 0; break;
                case 30: k = 1; break;
                case 31: k = 2; break;
                case 32: k = 3; break;
                case 33: k = 4; break;
            }

            if (LU.AlgorithmData.LearningMode == true) { j = 5; k = 0; }

            ssdlu[LU.Id].Type = 59;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (ushort)j;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (ushort)k;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            // Both 4400i variants also carry the unit's SequenceNumber, which the 4400 writer does
            // not write.
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        private void PutHeat4400i(BRARINIA.ZENRELIA.Data.Units.AMD4400i LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 60;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogHeatDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }

        public void PutVAD4483(BRARINIA.ZENRELIA.Data.Units.VAD4483 LU, ref LoopUnitEBLOne[] ssdlu)
        {
            ssdlu[LU.Id].Type = 71;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            // Only the first entry of Outputs is referenced, through the SSDIndex it holds, so the
            // unit must have at least one output. LightIntensity is taken from Coverage.
            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.Output = (ushort)LU.Outputs[0].SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.LightIndicator4483.LightIntensity = (ushort)LU.Coverage;
        }
    }
}
