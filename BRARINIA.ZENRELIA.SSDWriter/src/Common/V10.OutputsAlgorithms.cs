/*
 * Converts the document's outputs, detection algorithms, time channels and loop units into SSDV10
 * records, writing each into arrays the caller passes in by ref. PutOutputs writes one output
 * record per used output and hands its control expression to PutControlExpression, threading a
 * running index so that the expressions of all outputs are laid out one after another in a single
 * array. PutAlgorithms gives each algorithm a slot and stores that slot in its SSDIndex.
 * PutOPT4301 and PutHeat4400i later read that SSDIndex, so algorithms must be written before those
 * loop units. Each loop-unit writer fills the ssdlu entry at the unit's Id with a type code, an
 * address and the fields of its union member.
 */
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;
using System.Linq;
using SSDV10 = BRARINIA.ZENRELIA.SSD.V10;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V10 : ISSDWriter
    {
        /// <summary>
        /// Writes one output's control expression into ssdexp, starting at ix, and returns how far
        /// the caller should advance its index. Named references in single quotes become numbers.
        /// The expression is converted to postfix tokens, and each operand becomes one entry. For
        /// "A &amp; B" the tokens A B &amp; give entry ix for A, and entry ix+1 for B with Operator
        /// 1 folded in. That is two entries, and the method returns 2+1 = 3.
        /// </summary>
        public uint PutControlExpression(string theControlExpression, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, uint ix, ref SSDV10.ControlExpression[] ssdexp)
        {
            // The substitutions run in a fixed order: time channels, then external faults, then
            // technical warnings, then zone groups. If the same quoted name appears in two lists,
            // the first list replaces it, and later passes no longer find the quoted text.
            string ControlExpression = theControlExpression;
            foreach (EBLObject eBLObject in TimeChannels)
            {
                // A time channel is replaced by its Id unchanged, so a channel with Id 3 becomes
                // "3". The other three lists write Id + 1 instead. The match is on "'" +
                // ToString() + "'", so a name must appear in the expression exactly as that
                // object's ToString() prints it, quotes included.
                ControlExpression = ControlExpression.Replace("'" + eBLObject.ToString() + "'", eBLObject.Id.ToString());
            }
            foreach (EBLObject eBLObject in ExternalFaults)
            {
                // An external fault with Id 3 becomes "4" here, unlike a time channel with the
                // same Id.
                ControlExpression = ControlExpression.Replace("'" + eBLObject.ToString() + "'", (eBLObject.Id + 1).ToString());
            }
            foreach (EBLObject eBLObject in TechnicalWarnings)
            {
                ControlExpression = ControlExpression.Replace("'" + eBLObject.ToString() + "'", (eBLObject.Id + 1).ToString());
            }
            // Zone groups come from the document held by this writer rather than from a parameter,
            // so the result also depends on _Document's current state.
            foreach (EBLObject eBLObject in _Document.ZoneGroups)
            {
                ControlExpression = ControlExpression.Replace("'" + eBLObject.ToString() + "'", (eBLObject.Id + 1).ToString());
            }

            List<Identifier> ReversePolish = new Parser().InfixToReversePolish(ControlExpression);
            // StartIndex is kept only to compute the return value. ix itself advances once per
            // entry written, not once per token.
            uint StartIndex = ix;
            for (int i = 0; i < ReversePolish.Count; i++)
            {
                Identifier ID = ReversePolish[i];
                // An operator reaches this branch only when no operand directly precedes it. For
                // example, the final & in the tokens A B | C D | & gets an entry of its own that
                // has only Operator set; its Identifier is not assigned here.
                if (ID.IsOperator)
                {
                    if (ID.IdentifierString == "&")
                    {
                        // Operator codes: & is 1, | is 2 and ! is 3. Any other operator string
                        // leaves the entry's Operator as it was.
                        ssdexp[ix].Operator = 1;
                    }
                    else if (ID.IdentifierString == "|")
                    {
                        ssdexp[ix].Operator = 2;
                    }
                    else if (ID.IdentifierString == "!")
                    {
                        ssdexp[ix].Operator = 3;
                    }
                }
                else
                {
                    // The operand's SSDConstant is narrowed to a byte, so it has to fit in 0–255.
                    ssdexp[ix].Identifier = (byte)ID.SSDConstant;
                    // When the token right after an operand is an operator, it is folded into the
                    // same entry and skipped with i++. In this way a binary or unary operator
                    // rides on its last operand; for instance, the tokens A ! produce one entry, A
                    // with Operator 3.
                    if (i + 1 < ReversePolish.Count)
                    {
                        Identifier NextID = ReversePolish[i + 1];
                        if (NextID.IdentifierString == "&")
                        {
                            ssdexp[ix].Operator = 1;
                            i++;
                        }
                        else if (NextID.IdentifierString == "|")
                        {
                            ssdexp[ix].Operator = 2;
                            i++;
                        }
                        else if (NextID.IdentifierString == "!")
                        {
                            ssdexp[ix].Operator = 3;
                            i++;
                        }
                    }
                    // Parameters are filled in order, up to the count the token reports, and
                    // unreported ones are left as they were. ushort.Parse and byte.Parse throw on
                    // text that is not a number or is out of range; a fourth or fifth parameter
                    // above 255, for example, fails.
                    if (ID.NumberOfParameters > 0)
                    {
                        ssdexp[ix].Parameter0 = ushort.Parse(ID.Parameters[0]);
                    }
                    if (ID.NumberOfParameters > 1)
                    {
                        ssdexp[ix].Parameter1 = ushort.Parse(ID.Parameters[1]);
                    }
                    if (ID.NumberOfParameters > 2)
                    {
                        ssdexp[ix].Parameter2 = ushort.Parse(ID.Parameters[2]);
                    }
                    if (ID.NumberOfParameters > 3)
                    {
                        ssdexp[ix].Parameter3 = byte.Parse(ID.Parameters[3]);
                    }
                    if (ID.NumberOfParameters > 4)
                    {
                        ssdexp[ix].Parameter4 = byte.Parse(ID.Parameters[4]);
                    }
                }
                ix++;
            }
            // The extra +1 means the caller skips one entry after each expression. For "A & B"
            // written from index 0, entries 0 and 1 are filled, 3 is returned, and the next
            // output's expression starts at index 3, leaving index 2 unwritten by this method.
            return ix - StartIndex + 1;
        }

        /// <summary>
        /// Fills ssdop and ssdexp from the outputs in list order. Outputs that are not used get no
        /// output record and write no expression, so the records of used outputs are packed with no
        /// gaps.
        /// </summary>
        public void PutOutputs(List<Output> Outputs, List<EBLObject> TimeChannels, List<EBLObject> ExternalFaults, List<EBLObject> TechnicalWarnings, ref SSDV10.ProgOutput[] ssdop, ref SSDV10.ControlExpression[] ssdexp)
        {
            // ssdexpIndex carries the next free expression entry across outputs. It grows by each
            // PutControlExpression return value, including the one skipped entry per expression.
            uint ssdexpIndex = 0;
            // ssdopIndex is a 1-based running number passed to PutOutput, while ArrayIndex is the
            // 0-based slot written. The two advance together, so the output in slot 0 is given
            // number 1.
            int ssdopIndex = 1;
            int ArrayIndex = 0;
            foreach (Output o in Outputs)
            {
                if (o.IsUsed)
                {
                    PutOutput(o, ssdopIndex++, ref ssdop[ArrayIndex++]);
                    ssdexpIndex += PutControlExpression(o.ControlExpression, TimeChannels, ExternalFaults, TechnicalWarnings, ssdexpIndex, ref ssdexp);
                }
            }
        }


        /// <summary>
        /// Sets algorithm type code 1 and copies the smoke thresholds. Each value is narrowed with
        /// a byte cast, so the source values are expected to lie in 0–255.
        /// </summary>
        public void PutSmokeAlgorithm(SmokeAlgorithm theAlgorithm, ref SSDV10.Algorithm ssdalg)
        {
            ssdalg.Type = 1;
            ssdalg._Algorithm.Smoke.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Smoke.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Smoke.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Smoke.SmoulderingOffset = (byte)theAlgorithm.OffsetSmouldering;
            ssdalg._Algorithm.Smoke.MaxStep = (byte)theAlgorithm.Step;
        }

        /// <summary>
        /// Sets type code 2 and copies the three heat levels as bytes.
        /// </summary>
        public void PutFixedAlgorithm(FixedAlgorithm theAlgorithm, ref SSDV10.Algorithm ssdalg)
        {
            ssdalg.Type = 2;
            ssdalg._Algorithm.Fixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Fixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.Fixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
        }

        /// <summary>
        /// Sets type code 3. RiseTime is taken from DeltaValueForStepDown and StepDown from
        /// StepDown, both narrowed to bytes.
        /// </summary>
        public void PutDiffFixedAlgorithm(DiffFixedAlgorithm theAlgorithm, ref SSDV10.Algorithm ssdalg)
        {
            ssdalg.Type = 3;
            ssdalg._Algorithm.DiffFixed.PreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.DiffFixed.AlarmLevel = (byte)theAlgorithm.LevelAlarm;
            ssdalg._Algorithm.DiffFixed.HeavyAlarmLevel = (byte)theAlgorithm.LevelHeavyHeat;
            ssdalg._Algorithm.DiffFixed.RiseTime = (byte)theAlgorithm.DeltaValueForStepDown;
            ssdalg._Algorithm.DiffFixed.StepDown = (byte)theAlgorithm.StepDown;
        }

        /// <summary>
        /// Sets type code 4 and stores both the smoke offsets and the heat levels in the Combined
        /// member.
        /// </summary>
        public void PutCombinedDecisionAlgorithm(CombinedDecisionAlgorithm theAlgorithm, ref SSDV10.Algorithm ssdalg)
        {
            ssdalg.Type = 4;
            ssdalg._Algorithm.Combined.SmokePreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Combined.SmokeAlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Combined.HeatPreAlarmLevel = (byte)theAlgorithm.LevelPreWarning;
            ssdalg._Algorithm.Combined.HeatAlarmLevel = (byte)theAlgorithm.LevelAlarm;
        }

        /// <summary>
        /// Sets type code 5. SamplingsInterval is copied from SampleInterval as a byte.
        /// </summary>
        public void PutClassicAlgorithm(ClassicAlgorithm theAlgorithm, ref SSDV10.Algorithm ssdalg)
        {
            ssdalg.Type = 5;
            ssdalg._Algorithm.Classic.PreAlarmOffset = (byte)theAlgorithm.OffsetPreWarning;
            ssdalg._Algorithm.Classic.AlarmOffset = (byte)theAlgorithm.OffsetAlarm;
            ssdalg._Algorithm.Classic.MuchSmokeAlarmOffset = (byte)theAlgorithm.LevelHeavySmoke;
            ssdalg._Algorithm.Classic.SamplingsInterval = (byte)theAlgorithm.SampleInterval;
        }

        /// <summary>
        /// Writes each algorithm into algs[index] and records that slot in the algorithm's
        /// SSDIndex. The first of the five casts that succeeds, in the order shown, decides which
        /// writer runs.
        /// </summary>
        public void PutAlgorithms(List<Algorithm> Algorithms, ref SSDV10.Algorithm[] algs, StringConverter theStringConverter)
        {
            int index = 0;
            foreach (Algorithm h in Algorithms)
            {
                SmokeAlgorithm SA = h as SmokeAlgorithm;
                FixedAlgorithm FA = h as FixedAlgorithm;
                DiffFixedAlgorithm DFA = h as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm CDA = h as CombinedDecisionAlgorithm;
                ClassicAlgorithm ClA = h as ClassicAlgorithm;

                // An algorithm matching none of the five types gets no SSDIndex and no type data
                // here. It still has its abbreviation written and takes a slot unless its
                // AlgorithmType is 4.
                if (SA is not null)
                {
                    h.SSDIndex = index;
                    PutSmokeAlgorithm(SA, ref algs[index]);
                }
                else if (FA is not null)
                {
                    h.SSDIndex = index;
                    PutFixedAlgorithm(FA, ref algs[index]);
                }
                else if (DFA is not null)
                {
                    h.SSDIndex = index;
                    PutDiffFixedAlgorithm(DFA, ref algs[index]);
                }
                else if (CDA is not null)
                {
                    h.SSDIndex = index;
                    PutCombinedDecisionAlgorithm(CDA, ref algs[index]);
                }
                else if (ClA is not null)
                {
                    h.SSDIndex = index;
                    PutClassicAlgorithm(ClA, ref algs[index]);
                }

                // index advances only when AlgorithmType is not 4. An algorithm with AlgorithmType
                // 4 is written into the current slot and given that SSDIndex, but the next
                // algorithm is written into the same slot and receives the same SSDIndex. The
                // abbreviation is passed to PutString with 6 and true.
                if (h.AlgorithmType != 4)
                {
                    PutString(theStringConverter, h.Abbreviation, ref algs[index].Abbreviation, 6, true);
                    index++;
                }
            }
        }


        /// <summary>
        /// Writes one day's intervals into Day[D], entry i per interval. F and T count 5-minute
        /// steps from the start of the day. For example, F = 102 gives 510 minutes, which is HourOn
        /// 8 and MinuteOn 30, and T = 288 gives 1440 minutes, which is HourOff 24 and MinuteOff 0.
        /// A day with more intervals than the HourOn array holds throws an index exception.
        /// </summary>
        public void PutTimeChannelDay(List<Interval> Intervals, ref SSDV10.TimeChannel ssd, int D)
        {
            for (int i = 0; i < Intervals.Count; i++)
            {
                Interval I = Intervals[i];
                ssd.Day[D].HourOn[i] = (byte)(I.F * 5 / 60);
                ssd.Day[D].MinuteOn[i] = (byte)(I.F * 5 % 60);
                ssd.Day[D].HourOff[i] = (byte)(I.T * 5 / 60);
                ssd.Day[D].MinuteOff[i] = (byte)(I.T * 5 % 60);
            }
        }

        /// <summary>
        /// Fills the day slots 0 through 7 in the order Monday to Sunday, followed by NHIntervals
        /// in slot 7.
        /// </summary>
        public void PutTimeChannel(InternalTimeChannel T, ref SSDV10.TimeChannel ssd)
        {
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
        /// Null entries in the list are skipped without taking a slot, so every channel after a
        /// null moves down one position in ssd compared with its place in the list.
        /// </summary>
        public void PutTimeChannels(List<InternalTimeChannel> InternalTimeChannels, ref SSDV10.TimeChannel[] ssd)
        {
            int index = 0;
            foreach (InternalTimeChannel T in InternalTimeChannels)
            {
                if (T is not null)
                {
                    PutTimeChannel(T, ref ssd[index++]);
                }
            }
        }

        //Loop-Units Put-Methoden
        public void PutMCP3333(MCP3333 LU, ref SSDV10.LoopUnit[] ssdlu)
        {

            // Every loop-unit writer uses the unit's Id as both the array index and the Address,
            // so Id must be a valid index into ssdlu. This unit is given type code 2 and its alarm
            // point's SSDIndex.
            ssdlu[LU.Id].Type = 2;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.ManualCallPoint3333.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;

        }

        public void PutZI12821(ZI12821 theZI1, ref SSDV10.LoopUnit[] ssdlu)
        {

            // This unit is written with type code 36, and its alarm point goes into the
            // ZoneInterface2335 member of the union.
            ssdlu[theZI1.Id].Type = 36;
            ssdlu[theZI1.Id].Address = (ushort)theZI1.Id;
            ssdlu[theZI1.Id].LoopUnitUnion.ZoneInterface2335.AlarmPoint = (ushort)theZI1.AlarmPoint.SSDIndex;

        }



        public void PutOPT4301(OPT4301 LU, ref SSDV10.LoopUnit[] ssdlu)
        {
            // Type code 9. The regular and alternative algorithms are stored as their SSDIndex
            // values, which PutAlgorithms must already have assigned. The time channel is stored
            // by Id.
            ssdlu[LU.Id].Type = 9;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.Algorithm = (ushort)LU.AlgorithmData.RegularAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithm = (ushort)LU.AlgorithmData.AlternativeAlgorithm.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.OpticalSensor4301.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Type code 38. Instead of an SSDIndex, the algorithm is stored as a position within the
        /// Id range 21–25. For example, a regular Id of 23 gives 2 and an alternative Id of 25
        /// gives 4. Any Id outside that range leaves 0.
        /// </summary>
        public void PutAMD4400(AMD4400 LU, ref SSDV10.LoopUnit[] ssdlu)
        {
            int ALG1 = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            { //21-25
                case 21:
                    ALG1 = 0;
                    break;
                case 22:
                    ALG1 = 1;
                    break;
                case 23:
                    ALG1 = 2;
                    break;
                case 24:
                    ALG1 = 3;
                    break;
                case 25:
                    ALG1 = 4;
                    break;
            }

            int ALG2 = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            { //21-25
                case 21:
                    ALG2 = 0;
                    break;
                case 22:
                    ALG2 = 1;
                    break;
                case 23:
                    ALG2 = 2;
                    break;
                case 24:
                    ALG2 = 3;
                    break;
                case 25:
                    ALG2 = 4;
                    break;
            }
            // Learning mode overrides both mapped values: the algorithm becomes 5 and the
            // alternative becomes 0, whatever the Ids were.
            if (LU.AlgorithmData.LearningMode)
            {
                ALG1 = 5;
                ALG2 = 0;
            }

            ssdlu[LU.Id].Type = 38;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.Algorithm = (ushort)ALG1;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithm = (ushort)ALG2;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            // The smoke-disable time channel is also stored by Id.
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
        }

        /// <summary>
        /// Chooses between two record layouts. A heat-only unit is written as type 60 with
        /// algorithm SSDIndex values; any other unit is written as type 59 with algorithm positions
        /// mapped from Ids.
        /// </summary>
        public void PutAMD4400i(AMD4400i LU, ref SSDV10.LoopUnit[] ssdlu)
        {
            if (LU.OnlyHeatDetection)
                PutHeat4400i(LU, ref ssdlu);
            else
                PutMulti4400i(LU, ref ssdlu);
        }

        /// <summary>
        /// Maps algorithm Ids 29–33 to 0–4, with 0 for any other Id. Learning mode forces 5 and 0,
        /// the same as for the 4400. This writer also stores the unit's SequenceNumber.
        /// </summary>
        private static void PutMulti4400i(AMD4400i LU, ref SSDV10.LoopUnit[] ssdlu)
        {
            int ALG1 = 0;
            int ALG2 = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            {
                case 29:
                    ALG1 = 0;
                    break;
                case 30:
                    ALG1 = 1;
                    break;
                case 31:
                    ALG1 = 2;
                    break;
                case 32:
                    ALG1 = 3;
                    break;
                case 33:
                    ALG1 = 4;
                    break;
            }

            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            {
                case 29:
                    ALG2 = 0;
                    break;
                case 30:
                    ALG2 = 1;
                    break;
                case 31:
                    ALG2 = 2;
                    break;
                case 32:
                    ALG2 = 3;
                    break;
                case 33:
                    ALG2 = 4;
                    break;
            }

            if (LU.AlgorithmData.LearningMode)
            {
                ALG1 = 5;
                ALG2 = 0;
            }

            ssdlu[LU.Id].Type = 59;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.Algorithm = (ushort)ALG1;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithm = (ushort)ALG2;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.DisableSmokeTC = (ushort)LU.SmokeDetectorDisableTimeChannel.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogMultiDetector4400i.SequenceNumber = (ushort)LU.SequenceNumber;
        }
        /// <summary>
        /// Unlike the multi-sensor path, this one stores the algorithms' SSDIndex values, so
        /// PutAlgorithms must have run first.
        /// </summary>
        private void PutHeat4400i(AMD4400i LU, ref SSDV10.LoopUnit[] ssdlu)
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
        /// Type code 46. Only the alarm point and the SmokeOnlyRequireCO flag are written.
        /// </summary>
        public void PutCODetector(MultiDetectorWithCO4402 LU, ref SSDV10.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 46;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.CODetector.SmokeOnlyRequireCO = LU.SmokeOnlyRequireCO;
        }

        /// <summary>
        /// Type code 39. Algorithm Ids 26–28 map to 0–2, and any other Id gives 0. Learning mode
        /// still forces the regular algorithm to 5 and the alternative to 0, even though 5 lies
        /// outside the 0–2 mapped range.
        /// </summary>
        public void PutOPT4401(OPT4401 LU, ref SSDV10.LoopUnit[] ssdlu)
        {
            int ALG1 = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            { //26-28
                case 26:
                    ALG1 = 0;
                    break;
                case 27:
                    ALG1 = 1;
                    break;
                case 28:
                    ALG1 = 2;
                    break;
            }

            int ALG2 = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            { //26-28
                case 26:
                    ALG2 = 0;
                    break;
                case 27:
                    ALG2 = 1;
                    break;
                case 28:
                    ALG2 = 2;
                    break;
            }
            if (LU.AlgorithmData.LearningMode)
            {
                ALG1 = 5;
                ALG2 = 0;
            }

            ssdlu[LU.Id].Type = 39;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.Algorithm = (ushort)ALG1;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithm = (ushort)ALG2;
            ssdlu[LU.Id].LoopUnitUnion.AnalogPhotoelectricSmokeDetector4401.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }
        /// <summary>
        /// Type code 23. Algorithm Ids 37–39 map to 0–2, and other Ids give 0. Learning mode forces
        /// 5 and 0, and SequenceNumber is stored with the rest.
        /// </summary>
        public void PutOPT4401i(OPT4401i LU, ref SSDV10.LoopUnit[] ssdlu)
        {
            int ALG1 = 0;
            switch (LU.AlgorithmData.RegularAlgorithm.Id)
            { //37-39
                case 37:
                    ALG1 = 0;
                    break;
                case 38:
                    ALG1 = 1;
                    break;
                case 39:
                    ALG1 = 2;
                    break;
            }

            int ALG2 = 0;
            switch (LU.AlgorithmData.AlternativeAlgorithm.Id)
            { //37-39
                case 37:
                    ALG2 = 0;
                    break;
                case 38:
                    ALG2 = 1;
                    break;
                case 39:
                    ALG2 = 2;
                    break;
            }

            if (LU.AlgorithmData.LearningMode)
            {
                ALG1 = 5;
                ALG2 = 0;
            }

            ssdlu[LU.Id].Type = 23;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.SequenceNumber = (ushort)LU.SequenceNumber;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.Algorithm = (ushort)ALG1;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithm = (ushort)ALG2;
            ssdlu[LU.Id].LoopUnitUnion._OPT4401i.AltAlgorithmTC = (ushort)LU.AlgorithmData.AlternativeAlgorithmTimeChannel.Id;
        }

        /// <summary>
        /// Type code 41. The UseExternalLine flag is copied into ExternalLine alongside the alarm
        /// point.
        /// </summary>
        public void PutADB2330(ADB2330 LU, ref SSDV10.LoopUnit[] ssdlu)
        {
            ssdlu[LU.Id].Type = 41;
            ssdlu[LU.Id].Address = (ushort)LU.Id;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.AlarmPoint = (ushort)LU.AlarmPoint.SSDIndex;
            ssdlu[LU.Id].LoopUnitUnion.AddressableDetectorBase2330.ExternalLine = LU.UseExternalLine;
        }

    }

}
