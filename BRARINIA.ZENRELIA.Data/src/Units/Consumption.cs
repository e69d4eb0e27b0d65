/*
 * Computes the current drawn by the units on one loop and, from that current, the largest cable
 * resistance and cable length the loop allows. GetRecords copies and sorts the loop's units and
 * builds records for the unit types whose counters are above zero. It also stores the quiescent
 * total, the maximum total and the old-unit flag in fields. ComputeMaxCableResistance calls
 * GetRecords first and then picks a formula by the parent control unit type.
 * ComputeCableLengthWithFeederLine and ComputeMaxCableResistanceForSSD build on its result, while
 * the per-type counters are filled in the constructor and moved by Increase, Decrease and Clear.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using XMLStoredObject = BRARINIA.ZENRELIA.XMLStoredObject;
using System.Collections.Generic;
using static BRARINIA.ZENRELIA.Constants;
using System;
using System.Runtime.CompilerServices;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// An instance keeps the totals of whichever loop GetRecords last processed. When one instance
    /// serves several loops, TotalQuiescentConsumption, TotalMaxConsumption and UsingOldLoopUnits
    /// describe the most recent call, not a particular loop.
    /// </summary>
    public class Consumption
    {
        /// <summary>
        /// Resistance figures are applied per 1000 m: lengths in metres are divided by 1000 before
        /// they are multiplied by CableResistance or FeederLineResistance. This constant is the
        /// starting value of both properties.
        /// </summary>
        public const float DefaultCableResistance = 24.5f;

        /// <summary>
        /// CableResistance divides the length results in ComputeCableLengthWithFeederLine and the
        /// distance budget in ComputeMaxCableResistanceForSSD. Those divisions run in floating
        /// point, so a value of zero gives an infinite or NaN result instead of throwing.
        /// </summary>
        public float CableResistance { get; set; } = DefaultCableResistance;

        /// <summary>
        /// FeederLineResistance is multiplied by twice FeederLineLength for the round trip in the
        /// length and SSD resistance results. When ComputeMaxCableResistanceForSSD works out its
        /// distance budget k, it is multiplied by four times the length.
        /// </summary>
        public float FeederLineResistance { get; set; } = DefaultCableResistance;

        /// <summary>
        /// Read only by ComputeMaxCableResistanceForSSD, which passes each percent value through
        /// Percent and keeps the smaller one.
        /// </summary>
        public float CableLengthUpperValue { get; set; }         //in percent

        /// <summary>
        /// Paired with CableLengthUpperValue: whichever gives the smaller Percent result sets the
        /// share of cable distance that is added back in the SSD resistance.
        /// </summary>
        public float CableLengthLowerValue { get; set; }         //in percent

        /// <summary>
        /// Because the length is for one side, the code doubles it for the round trip. For example,
        /// 200 m of feeder line at 24.5 adds 200*2/1000*24.5 = 9.8 of resistance.
        /// </summary>
        public uint FeederLineLength { get; set; }              //in m (single side)

        /// <summary>
        /// These units are counted here rather than in the loop's unit list. GetRecords adds a
        /// record for them, adds their draw to both totals and adds the count to the loop's total
        /// unit count.
        /// </summary>
        public uint NumberOf2218 { get; set; }

        /// <summary>
        /// Handled like NumberOf2218, but with a draw of 1.6 at rest and 5.2 for the first
        /// Limit4418NormalMode units in the maximum. For example, 3 units give 4.8 at rest and 15.6
        /// at most.
        /// </summary>
        public uint NumberOf4418 { get; set; }

        /// <summary>
        /// Indexed by unit type minus one and built by CreateLoopUnitCounters from the constructor.
        /// Slots without a counter hold null: GetNumberOfLoopUnits, Increase and Decrease assert on
        /// such a slot, while the loops in NMASTAddressCount, Clear and ComputeQuiescentConsumption
        /// skip it.
        /// </summary>
        public LoopUnitCounter[] loopUnitCounters;
        /// <summary>
        /// Only this many 2218 units are counted at their active draw of 1 in the maximum. With 8
        /// units the maximum is 5, and the quiescent figure stays 0.
        /// </summary>
        private const int Limit2218 = 5;
        /// <summary>
        /// The number of 4418 units counted at 5.2 rather than 1.6 in the maximum total.
        /// </summary>
        private const int Limit4418NormalMode = 5;

        public Consumption()
        {
            // The counters must exist before any counting call. CreateLoopUnitCounters is virtual,
            // so an override runs here before the body of a derived constructor and cannot rely on
            // fields that body sets.
            CreateLoopUnitCounters();
        }

        /// <summary>
        /// The comparison covers only the cable and feeder values and the 2218/4418 counts. Length
        /// percentages, manual consumption and counters are not compared.
        /// </summary>
        public bool EBLEquals(Consumption c)
        {
            // c must not be null. The float properties are compared with ==, so values that differ
            // only by float rounding count as different.
            return CableResistance == c.CableResistance &&
            FeederLineLength == c.FeederLineLength &&
            FeederLineResistance == c.FeederLineResistance &&
            NumberOf2218 == c.NumberOf2218 &&
            NumberOf4418 == c.NumberOf4418;
        }
        /// <summary>
        /// Written by GetRecords through ref parameters and by the TotalQuiescentConsumption
        /// setter. ComputeMaxCableResistance reads it as the current when quiescent is true.
        /// </summary>
        double _TotalQuiescentConsumption;
        /// <summary>
        /// Has the same lifetime as the quiescent total. It is used as the current for cable
        /// resistance when quiescent is false and the manual value is not selected.
        /// </summary>
        double _TotalMaxConsumption;

        /// <summary>
        /// Old loop units use one fixed slope. Otherwise the slope changes at a current of 120, and
        /// FormulaConstant switches at the same point, so the two must keep the same threshold.
        /// </summary>
        double FormulaCoefficient(double current)
        {
            // UsingOldLoopUnits comes from the last GetRecords call, so this slope belongs to that
            // loop. The literals are floats widened to double, so -0.385f is not exactly -0.385 as
            // a double.
            if (UsingOldLoopUnits)
                return -0.11f;
            else
            {
                // With new units the two pieces meet at 120: -0.385*120+78.4 and -0.0838*120+42.3
                // both give about 32.2. Example: current 100 gives -38.5+78.4 = 39.9.
                if (current < 120)
                    return -0.385f;
                else
                    return -0.08380f;
            }
        }

        /// <summary>
        /// The constant does not look at UsingOldLoopUnits, so with old units the fixed slope meets
        /// a jump at 120. Current 119 gives -13.09+78.4 = 65.31, and current 120 gives -13.2+42.3 =
        /// 29.1.
        /// </summary>
        double FormulaConstant(double current)
        {
            if (current < 120)
                return 78.4f;
            else
                return 42.3f;
        }

        /// <summary>
        /// Set only inside GetRecords from loop.HasOldLoopUnits, and read only by
        /// FormulaCoefficient. Until GetRecords has run it is false.
        /// </summary>
        public bool UsingOldLoopUnits
        {
            get;private set;
        }

        /// <summary>
        /// This returns true for a MIO4461 or MIO3361 whose first input is a zone line input, or
        /// for any VisualAlarmDevice4381. Each unit needs at least one input, because Inputs[0] is
        /// read directly.
        /// </summary>
        private bool IsLoopUsingMIO4461WithZoneLineInput(ILoop loop)
        {
            // Starts false, so a loop without units gives false.
            bool hasMIO4461WithZoneLineInput = false;
            // The first matching unit ends the scan, so the result does not depend on how many
            // matches the loop holds or in what order they come.
            foreach (LoopUnit lu in loop.LoopUnits)
            {

                // The as casts give null for other unit types, so each test falls through to the
                // next check without throwing.
                MIO4461 mio4461 = lu as MIO4461;
                if (mio4461 != null && mio4461.Inputs[0].Type.IsZoneLineInput)
                {
                    hasMIO4461WithZoneLineInput = true;
                    break;
                }

                MIO3361 mio3361 = lu as MIO3361;
                if (mio3361 != null && mio3361.Inputs[0].Type.IsZoneLineInput)
                {
                    hasMIO4461WithZoneLineInput = true;
                    break;
                }

                // A VisualAlarmDevice4381 counts without any input check, so it switches to the
                // zone-line thresholds even though it is neither MIO type.
                if (lu is VisualAlarmDevice4381)
                {
                    hasMIO4461WithZoneLineInput = true;
                    break;
                }
            }
            return hasMIO4461WithZoneLineInput;
        }

        /// <summary>
        /// Below the threshold u is divided by current + 100. Above it u drops and the offset goes
        /// to 0, and with a zone-line-input unit present the threshold falls from 180 to 70. The
        /// cap of 129.1 is applied before the isolator resistance is subtracted. Example: current
        /// 100, no zone input gives 12.91/200*1000 = 64.55. The max parameter is not read.
        /// </summary>
        public double ComputeLoopMaxCableResistance_5012(double current, double isolatorResistance, bool isUsing4461ZI, bool max=false)
        {
            // u and Rid start at their low-current values. Example: current 0 gives 12.91/100*1000
            // = 129.1, so the formula meets the cap at zero current and falls as current rises.
            double u = 12.91f;
            double Rid = 100;
            // With a zone-line-input unit only the 70 threshold is checked, and the 180 branch is
            // skipped even for higher currents. So current 200 gives 5.3/200*1000 = 26.5.
            if (isUsing4461ZI)
            {
                if (current > 70)
                {
                    u = 5.3f;
                    Rid = 0;
                }
            }
            else if (current > 180)
            {
                // Current of exactly 180 stays on the first formula, giving 12.91/280*1000, about
                // 46.1. Current 181 gives 8.3/181*1000, about 45.9, so the switch is nearly
                // continuous.
                u = 8.3f;
                Rid = 0;
            }

            // Rid drops to 0 only above a positive threshold, so the divisor current + Rid cannot
            // be zero for a non-negative current.
            double rm = u / (current + Rid) * 1000;
            if (rm > 129.1f)
            {
                rm = 129.1f;
            }
            // The result can go negative when isolatorResistance exceeds rm.
            // ComputeCableLengthWithFeederLine then returns a negative length, which
            // ComputeMaxCableResistanceForSSD raises to zero.
            return rm - isolatorResistance;
        }

        /// <summary>
        /// Same shape as the 5012 case with lower figures: thresholds 160, or 56 with a zone input,
        /// and a cap of 119.1. Example: current 200 without a zone input gives 7.3/200*1000 = 36.5.
        /// </summary>
        public double ComputeLoopMaxCableResistance_2010(double current, double isolatorResistance, bool isUsing4461ZI, bool max = false)
        {
            // At zero current, 11.91/100*1000 = 119.1 matches the cap, as in the 5012 case.
            double u = 11.91f;
            double Rid = 100;
            if (isUsing4461ZI)
            {
                // Example with a zone-line-input unit: current 60 gives 4.3/60*1000, about 71.7,
                // before isolator resistance is subtracted. Current 56 still uses 11.91/156*1000,
                // about 76.3.
                if (current > 56)
                {
                    u = 4.3f;
                    Rid = 0;
                }
            }
            else if (current > 160)
            {
                u = 7.3f;
                Rid = 0;
            }

            // Same divisor rule as the 5012 case: Rid is 0 only above a positive threshold.
            double rm = u / (current + Rid) * 1000;
            if (rm > 119.1f)
            {
                rm = 119.1f;
            }

            return rm - isolatorResistance;
        }

        /// <summary>
        /// A zone-line-input unit forces u=4.3 with no offset at any current, overriding the
        /// &gt;160 branch, and the result is capped at 53.9.
        /// </summary>
        public double ComputeLoopMaxCableResistance_4585(double current, double isolatorResistance, bool isUsing4461ZI, bool max = false)
        {
            // Without a zone input the cap dominates at moderate current: current 100 gives
            // 11.91/200*1000 = 59.55, which is cut to 53.9.
            double u = 11.91f;
            double Rid = 100;
            if (current > 160)
            {
                u = 7.3f;
                Rid = 0;
            }

            // This check comes after the 160 test so that it wins at every current. Example:
            // current 50 with a zone input gives 4.3/50*1000 = 86, which is cut to 53.9.
            if (isUsing4461ZI)
            {
                u = 4.3f;
                Rid = 0;
            }

            // With a zone input and zero current the divisor is 0. Double division then yields
            // infinity, which the cap turns into 53.9 instead of an exception.
            double rm = u / (current + Rid) * 1000;
            if (rm > 53.9f)
            {
                rm = 53.9f;
            }

            return rm - isolatorResistance;
        }

        /// <summary>
        /// Counts units that implement IShortCircuitIsolator, whatever their type number. A loop
        /// without units gives 0.
        /// </summary>
        public double ComputeIsolatorResistance(ILoop loop)
        {
            int count = 0;
            foreach (LoopUnit lu in loop.LoopUnits)
            {
                if (lu is IShortCircuitIsolator)
                {
                    count++;
                }
            }

            // Each short-circuit isolator counts as 0.08 of resistance. Example: 10 isolators give
            // 0.8.
            return count * 0.08f;
        }

        /// <summary>
        /// Scales a value by 100/155 in double arithmetic and returns it as float; for example, 31
        /// becomes 20 and 155 becomes 100. Zero stays zero, and values above 155 give more than
        /// 100.
        /// </summary>
        public float Percent(float value)
        {
            double v = value;
            double dpercent = 100;
            double d = 155;
            return (float)(v * dpercent / d);
        }

        /// <summary>
        /// The result is rounded and capped at comp (129.1 for HRC_CX_S/HRC_CX_ER, 119.1 otherwise)
        /// and never goes below zero.
        /// </summary>
        public double ComputeMaxCableResistanceForSSD(ILoop loop)
        {
            // A negative cable length from the limited calculation is treated as zero.
            double ref_transm_half = Math.Max(0, ComputeCableLengthWithFeederLine(false, loop));
            // Both percent values are rescaled against 155 and the smaller one is used, as a
            // fraction of 1. Example: 77.5 becomes 50 percent, which is 0.5.
            double clen = Math.Min(Percent(CableLengthUpperValue), Percent(CableLengthLowerValue)) / 100.0;

            // The direct cast requires the loop to be a Loop; any other ILoop throws
            // InvalidCastException. Both the cable length call above and the resistance call in
            // the return run GetRecords, so the totals are refreshed twice per call.
            eControlUnitType type = ((Loop)loop).ParentControlUnit.GetControlUnitType();

            // ref_transm_half is a one-way length, so it is doubled before it is compared with k.
            // Example: a one-way length of 500 gives 1000, below a k of about 1317, so 1000 is
            // kept.
            double dist = ref_transm_half * 2;
            // comp is both the resistance budget for k and the ceiling of the result. Example of
            // the final sum: base resistance 40, no feeder line, clen 0.5, dist 1000 and
            // CableResistance 24.5 give 40 + 0.5*1000*49/1000 = 64.5. Math.Round rounds halves to
            // even, so that becomes 64.
            float comp = (type == eControlUnitType.HRC_CX_S || type == eControlUnitType.HRC_CX_ER) ? 129.1f : 119.1f;

            // k is the cable distance that the budget comp still allows after isolators and four
            // times the feeder line resistance. Example: comp 129.1, no isolators, no feeder line,
            // CableResistance 24.5 gives 129.1 / 49 * 1000 / 2, which is about 1317.
            double k = (comp - ComputeIsolatorResistance(loop) - FeederLineLength / 1000.0f * FeederLineResistance * 4) / (CableResistance * 2) * 1000 / 2;
            dist = Math.Min(dist, k);
            // k goes negative when isolators and feeder line use up more than comp. dist is then
            // held at 0, so the added cable share cannot be negative.
            if (dist < 0)
            {
                dist = 0;
            }


            // The max resistance here is computed with limited=true and without isolator
            // resistance, then the feeder line round trip and the clen share of the cable distance
            // are added back.
            return Math.Min(Math.Round(Math.Max(0, ComputeMaxCableResistance(loop, false, true, false) + FeederLineLength * FeederLineResistance * 2 / 1000.0f + clen * dist * CableResistance * 2 / 1000.0)), comp);

        }

        /// <summary>
        /// The current used depends on the mode. Quiescent uses the total at rest. Otherwise the
        /// manual value is used when UseManualTotalMaxConsumption is set, and the computed maximum
        /// when it is not.
        /// </summary>
        public double ComputeMaxCableResistance(ILoop loop, bool quiescent = false, bool limited=false, bool isolater=true)
        {

            Loop _loop = loop as Loop;
            // The two as casts decide the formula family below. A Loop takes the 5012 or 2010 path
            // by control unit type, and a Repeater4585 takes the 4585 path whatever its control
            // unit type.
            Repeater4585 repeater = loop as Repeater4585;
            // The loop must be a Loop or a Repeater4585. Any other kind reaches
            // repeater.ParentControlUnit with a null repeater.
            eControlUnitType type = (_loop != null ? _loop.ParentControlUnit : repeater.ParentControlUnit).GetControlUnitType();

            // GetRecords refreshes _TotalQuiescentConsumption, _TotalMaxConsumption and
            // UsingOldLoopUnits, all of which are read below; skipping it would compute with stale
            // values from an earlier loop.
            GetRecords(loop); // need to be call before, so consumptions are calculated/set
            // Example: quiescent false, UseManualTotalMaxConsumption true and
            // ManualTotalMaxConsumption 150 give a current of 150, whatever the loop holds. With
            // quiescent true the manual value is ignored.
            double current = (quiescent) ? _TotalQuiescentConsumption : (UseManualTotalMaxConsumption) ? ManualTotalMaxConsumption : _TotalMaxConsumption;

            // The generic formula is kept only for Loop parents whose control unit type matches
            // neither branch below; the 5012, 2010 and repeater branches overwrite it.
            double rm = FormulaCoefficient(current) * current + FormulaConstant(current);

            // A Loop whose control unit type is neither 5012 nor 2010 keeps the generic value.
            // With current 100 and no old units that is 39.9, with no isolator subtraction and no
            // cap.
            if (_loop != null)
            {
                if (type == eControlUnitType.HRC_CX_S || type == eControlUnitType.HRC_CX_ER)//5012
                {
                    // Each branch rescans the units for zone-line inputs and counts isolators.
                    // With isolater false, isolatorResistance stays at 0, which is what
                    // ComputeMaxCableResistanceForSSD asks for.
                    bool _with4461ZI = IsLoopUsingMIO4461WithZoneLineInput(_loop);
                    double isolatorResistance = 0;
                    if (isolater)
                        isolatorResistance = ComputeIsolatorResistance(_loop);
                    rm = ComputeLoopMaxCableResistance_5012(current, isolatorResistance, _with4461ZI, limited);
                }
                else if (type == eControlUnitType.HRC_CXCx_S || type == eControlUnitType.HRC_CXCx_ER)  //2010
                {
                    // Same steps as the 5012 branch, with the 2010 thresholds and cap.
                    bool _with4461ZI = IsLoopUsingMIO4461WithZoneLineInput(_loop);
                    double isolatorResistance = 0;
                    if (isolater)
                        isolatorResistance = ComputeIsolatorResistance(_loop);
                    rm = ComputeLoopMaxCableResistance_2010(current, isolatorResistance, _with4461ZI, limited);
                }
            }
            else if (repeater != null)
            {
                // The repeater itself is passed as the loop to scan, so its own LoopUnits decide
                // the zone-line case and the isolator count.
                bool _with4461ZI = IsLoopUsingMIO4461WithZoneLineInput(loop);
                double isolatorResistance = 0;
                if (isolater)
                    isolatorResistance = ComputeIsolatorResistance(loop);
                rm = ComputeLoopMaxCableResistance_4585(current, isolatorResistance, _with4461ZI, limited);
            }
            // The value may be negative after isolator subtraction, and callers decide whether to
            // clamp it.
            return rm;
        }

        /// <summary>
        /// For 5012/2010 loops and repeaters the length is 250 * (Rm - feeder) / CableResistance,
        /// and limited doubles it. Other loops use 1000/2, which is twice as long for the same
        /// resistance. The feeder line term is length*2/1000 times its resistance. Example: Rm
        /// 64.55, no feeder line, 24.5 per km gives about 659 at 250.
        /// </summary>
        public double ComputeCableLengthWithFeederLine(bool quiescent, ILoop loop, bool limited = false)
        {
            // This call runs GetRecords, so the consumption totals are refreshed for this loop
            // before the length is derived.
            double Rm_max = ComputeMaxCableResistance(loop, quiescent, limited);
            // FeederLineLength * 2 is computed as a uint before dividing by 1000.0. So 200 m at
            // 24.5 gives 24.5*0.4 = 9.8.
            double feederLine = FeederLineResistance * (FeederLineLength * 2 / 1000.0);

            // Example for the other-loop path: Rm_max 39.9 with no feeder line and a resistance of
            // 24.5 gives 1000*39.9/24.5/2, about 814.3.
            double CableLength;
            // The loop must be an EBLObject, or this throws on null.
            eControlUnitType type = (loop as EBLObject).ParentControlUnit.GetControlUnitType();

            bool is5012Loop = (type == eControlUnitType.HRC_CX_S || type == eControlUnitType.HRC_CX_ER);
            bool is2010Loop = (type == eControlUnitType.HRC_CXCx_S || type == eControlUnitType.HRC_CXCx_ER);

            // && binds tighter than ||, so this reads as (5012 and Loop) or (2010 and Loop) or
            // Repeater4585. A Repeater4585 takes the 250 factor whatever its control unit type.
            if (is5012Loop && loop is Loop || is2010Loop && loop is Loop || loop is Repeater4585)
            {
                // Example with feeder line: Rm_max 64.55 less 9.8 is 54.75, and 250*54.75/24.5 is
                // about 558.7. limited doubles that to about 1117.3.
                CableLength = 250 * (Rm_max - feederLine) / CableResistance;
                if (limited)
                    CableLength = CableLength * 2;
            }
            else
                CableLength = 1000 * (Rm_max - feederLine) / CableResistance / 2;

            // If feederLine exceeds Rm_max the length is negative, and it is returned as is.
            return CableLength;
        }

        /// <summary>
        /// Types are 1-based, so type 1 is at index 0. Type 0 or a type above 121 throws, and types
        /// without a counter return null.
        /// </summary>
        public LoopUnitCounter GetLoopUnitCounter(uint LoopUnitType)
        {
            // The uint is cast to int before subtracting, so type 0 gives index -1. Unlike
            // GetNumberOfLoopUnits, a null slot is returned without an assertion.
            return loopUnitCounters[(int)LoopUnitType - 1];
        }

        /// <summary>
        /// An override must build an array of at least 121 slots, because NMASTAddressCount reads
        /// types 1 to 121. It must also keep a counter for each type that GetRecords queries,
        /// because GetNumberOfLoopUnits asserts on a null slot.
        /// </summary>
        protected virtual void CreateLoopUnitCounters()
        {
            // There are 121 slots, one for each type from 1 to 121. Unlisted types such as 7 and
            // 20 stay null, and the lookups below check for that. The arguments after the type
            // look like the quiescent and active draw per unit and a count limit, with type 12
            // limited to 128.
            loopUnitCounters = new LoopUnitCounter[121];
            // Each slot index is the type passed to the counter minus one, so the order of these
            // assignments does not matter. Checked slot by slot, the only empty ones are 7, 20 and
            // 118.
            loopUnitCounters[110 - 1] = new LoopUnitCounter(110, 0, 0, 255);
            loopUnitCounters[109 - 1] = new LoopUnitCounter(109, 0, 0, 255);
            loopUnitCounters[105 - 1] = new LoopUnitCounter(105, 0, 0, 255);
            loopUnitCounters[106 - 1] = new LoopUnitCounter(106, 0, 0, 255);
            loopUnitCounters[107 - 1] = new LoopUnitCounter(107, 0, 0, 255);
            loopUnitCounters[108 - 1] = new LoopUnitCounter(108, 0, 0, 255);
            loopUnitCounters[104 - 1] = new LoopUnitCounter(104, 0, 0, 255);
            loopUnitCounters[103 - 1] = new LoopUnitCounter(103, 0, 0, 255);
            loopUnitCounters[102 - 1] = new LoopUnitCounter(102, 0, 0, 255);
            loopUnitCounters[101 - 1] = new LoopUnitCounter(101, 0, 0, 255);
            loopUnitCounters[100 - 1] = new LoopUnitCounter(100, 3, 3, 255);
            loopUnitCounters[99 - 1] = new LoopUnitCounter(99, 0.75, 3.5, 255);
            loopUnitCounters[1 - 1] = new LoopUnitCounter(1, 5, 20, 255);
            loopUnitCounters[2 - 1] = new LoopUnitCounter(2, 0.3, 2.3, 255);
            loopUnitCounters[3 - 1] = new LoopUnitCounter(3, 0.3, 2.3, 255);
            loopUnitCounters[4 - 1] = new LoopUnitCounter(4, 0.3, 2.3, 255);
            loopUnitCounters[5 - 1] = new LoopUnitCounter(5, 2, 5, 255);
            loopUnitCounters[6 - 1] = new LoopUnitCounter(6, 2.2, 2.2, 255);
            loopUnitCounters[97 - 1] = new LoopUnitCounter(97, 4.3, 4.3, 255);
            loopUnitCounters[8 - 1] = new LoopUnitCounter(8, 6, 6, 255);
            loopUnitCounters[9 - 1] = new LoopUnitCounter(9, 15, 15, 255);
            loopUnitCounters[95 - 1] = new LoopUnitCounter(95, 6, 6, 255);
            loopUnitCounters[10 - 1] = new LoopUnitCounter(10, 1, 13, 255);
            loopUnitCounters[11 - 1] = new LoopUnitCounter(11, 2, 12, 255);
            loopUnitCounters[12 - 1] = new LoopUnitCounter(12, 1.3, 1.3, 128);
            loopUnitCounters[13 - 1] = new LoopUnitCounter(13, 2.2, 2.2, 255);
            loopUnitCounters[14 - 1] = new LoopUnitCounter(14, 2.2, 2.2, 255);
            loopUnitCounters[15 - 1] = new LoopUnitCounter(15, 2.2, 12, 255);
            loopUnitCounters[16 - 1] = new LoopUnitCounter(16, 2.2, 2.2, 255);
            loopUnitCounters[17 - 1] = new LoopUnitCounter(17, 4, 4, 255);
            loopUnitCounters[18 - 1] = new LoopUnitCounter(18, 2.2, 2.2, 255);
            loopUnitCounters[19 - 1] = new LoopUnitCounter(19, 2.2, 2.2, 255);
            loopUnitCounters[21 - 1] = new LoopUnitCounter(21, 2.2, 2.2, 255);
            loopUnitCounters[22 - 1] = new LoopUnitCounter(22, 2.2, 2.2, 255);
            loopUnitCounters[23 - 1] = new LoopUnitCounter(23, 2.2, 2.2, 255);
            loopUnitCounters[24 - 1] = new LoopUnitCounter(24, 4, 4, 255);
            loopUnitCounters[25 - 1] = new LoopUnitCounter(25, 4, 4, 255);
            loopUnitCounters[26 - 1] = new LoopUnitCounter(26, 4, 4, 255);
            loopUnitCounters[27 - 1] = new LoopUnitCounter(27, 2.2, 2.2, 255);
            loopUnitCounters[28 - 1] = new LoopUnitCounter(28, 2, 5, 255);
            loopUnitCounters[29 - 1] = new LoopUnitCounter(29, 2.2, 2.2, 255);
            loopUnitCounters[30 - 1] = new LoopUnitCounter(30, 2.2, 2.2, 255);
            loopUnitCounters[31 - 1] = new LoopUnitCounter(31, 2.2, 2.2, 255);
            loopUnitCounters[111 - 1] = new LoopUnitCounter(111, 0, 0, 255);
            loopUnitCounters[113 - 1] = new LoopUnitCounter(113, 0, 0, 255);
            loopUnitCounters[70 - 1] = new LoopUnitCounter(70, 1.7, 5, 255);
            loopUnitCounters[82 - 1] = new LoopUnitCounter(82, 1.5, 3.5, 255);
            loopUnitCounters[98 - 1] = new LoopUnitCounter(98, 1.6, 5, 255);
            loopUnitCounters[71 - 1] = new LoopUnitCounter(71, 6, 6, 255);
            loopUnitCounters[73 - 1] = new LoopUnitCounter(73, 2, 5, 255);
            loopUnitCounters[74 - 1] = new LoopUnitCounter(74, 2, 5, 255);
            loopUnitCounters[75 - 1] = new LoopUnitCounter(75, 1.7, 3.7, 255);
            loopUnitCounters[76 - 1] = new LoopUnitCounter(76, 1.8, 3.8, 255);
            loopUnitCounters[72 - 1] = new LoopUnitCounter(72, 1.6, 2.7, 255);
            loopUnitCounters[77 - 1] = new LoopUnitCounter(77, 1.8, 10, 255);
            loopUnitCounters[78 - 1] = new LoopUnitCounter(78, 0.325, 1.325, 255);
            loopUnitCounters[96 - 1] = new LoopUnitCounter(96, 0.325, 1.325, 255);
            loopUnitCounters[79 - 1] = new LoopUnitCounter(79, 0.325, 1.325, 255);
            loopUnitCounters[112 - 1] = new LoopUnitCounter(112, 0.325, 1.325, 255);
            loopUnitCounters[80 - 1] = new LoopUnitCounter(80, 1.7, 3.9, 255);
            loopUnitCounters[81 - 1] = new LoopUnitCounter(81, 0.75, 2.5, 255);
            loopUnitCounters[83 - 1] = new LoopUnitCounter(83, 2.1, 2.1, 255);
            loopUnitCounters[84 - 1] = new LoopUnitCounter(84, 2.1, 2.1, 255);
            loopUnitCounters[85 - 1] = new LoopUnitCounter(85, 0.325, 1.325, 255);
            loopUnitCounters[86 - 1] = new LoopUnitCounter(86, 2.3, 2.3, 255);
            loopUnitCounters[87 - 1] = new LoopUnitCounter(87, 5.7, 5.7, 255);
            loopUnitCounters[88 - 1] = new LoopUnitCounter(88, 5.7, 5.7, 255);
            // Types 89 and 90 are the only entries whose second figure is lower than the first.
            loopUnitCounters[89 - 1] = new LoopUnitCounter(89, 2.5, 0, 255);
            loopUnitCounters[90 - 1] = new LoopUnitCounter(90, 2.5, 0, 255);
            loopUnitCounters[91 - 1] = new LoopUnitCounter(91, 0, 0, 255);
            loopUnitCounters[92 - 1] = new LoopUnitCounter(92, 1, 1, 255);
            loopUnitCounters[93 - 1] = new LoopUnitCounter(93, 2, 10, 255);
            loopUnitCounters[94 - 1] = new LoopUnitCounter(94, 5.3, 5.3, 255);
            loopUnitCounters[114 - 1] = new LoopUnitCounter(114, 1.6, 8, 255);
            loopUnitCounters[115 - 1] = new LoopUnitCounter(115, 1.7, 1.7, 255);
            loopUnitCounters[116 - 1] = new LoopUnitCounter(116, 1.5, 3.5, 255);
            loopUnitCounters[117 - 1] = new LoopUnitCounter(117, 0.325, 1.325, 255);
            loopUnitCounters[121 - 1] = new LoopUnitCounter(121, 0.325, 1.325, 255);
            loopUnitCounters[120 - 1] = new LoopUnitCounter(120, 6, 6, 255);
            loopUnitCounters[119 - 1] = new LoopUnitCounter(119, 0, 0, 255);
            loopUnitCounters[32 - 1] = new LoopUnitCounter(32, 0.3, 0.3, 255);
            loopUnitCounters[33 - 1] = new LoopUnitCounter(33, 0.3, 0.3, 255);
            loopUnitCounters[34 - 1] = new LoopUnitCounter(34, 0.3, 0.3, 255);
            loopUnitCounters[35 - 1] = new LoopUnitCounter(35, 1.5, 1.5, 255);
            loopUnitCounters[36 - 1] = new LoopUnitCounter(36, 1.5, 1.5, 255);
            loopUnitCounters[37 - 1] = new LoopUnitCounter(37, 0.3, 0.3, 255);
            loopUnitCounters[38 - 1] = new LoopUnitCounter(38, 0.3, 0.3, 255);
            loopUnitCounters[39 - 1] = new LoopUnitCounter(39, 0.3, 0.3, 255);
            loopUnitCounters[40 - 1] = new LoopUnitCounter(40, 0.3, 0.3, 255);
            loopUnitCounters[41 - 1] = new LoopUnitCounter(41, 0.3, 0.3, 255);
            loopUnitCounters[42 - 1] = new LoopUnitCounter(42, 0.3, 0.3, 255);
            loopUnitCounters[43 - 1] = new LoopUnitCounter(43, 1, 1, 255);
            loopUnitCounters[44 - 1] = new LoopUnitCounter(44, 4, 4, 255);
            loopUnitCounters[45 - 1] = new LoopUnitCounter(45, 0.3, 0.3, 255);
            loopUnitCounters[46 - 1] = new LoopUnitCounter(46, 4, 4, 255);
            loopUnitCounters[47 - 1] = new LoopUnitCounter(47, 4, 4, 255);
            loopUnitCounters[48 - 1] = new LoopUnitCounter(48, 1.5, 1.5, 255);
            loopUnitCounters[49 - 1] = new LoopUnitCounter(49, 4, 4, 255);
            loopUnitCounters[50 - 1] = new LoopUnitCounter(50, 2, 2, 255);
            loopUnitCounters[51 - 1] = new LoopUnitCounter(51, 4, 4, 255);
            loopUnitCounters[52 - 1] = new LoopUnitCounter(52, 4, 4, 255);
            loopUnitCounters[53 - 1] = new LoopUnitCounter(53, 4, 4, 255);
            loopUnitCounters[54 - 1] = new LoopUnitCounter(54, 4, 4, 255);
            loopUnitCounters[55 - 1] = new LoopUnitCounter(55, 4, 4, 255);
            loopUnitCounters[56 - 1] = new LoopUnitCounter(56, 4, 4, 255);
            loopUnitCounters[57 - 1] = new LoopUnitCounter(57, 4, 4, 255);
            loopUnitCounters[58 - 1] = new LoopUnitCounter(58, 4, 4, 255);
            loopUnitCounters[59 - 1] = new LoopUnitCounter(59, 2, 2, 255);
            loopUnitCounters[60 - 1] = new LoopUnitCounter(60, 4, 4, 255);
            loopUnitCounters[61 - 1] = new LoopUnitCounter(61, 2, 2, 255);
            loopUnitCounters[62 - 1] = new LoopUnitCounter(62, 4, 4, 255);
            loopUnitCounters[63 - 1] = new LoopUnitCounter(63, 2, 2, 255);
            loopUnitCounters[64 - 1] = new LoopUnitCounter(64, 2, 2, 255);
            loopUnitCounters[65 - 1] = new LoopUnitCounter(65, 4, 4, 255);
            loopUnitCounters[66 - 1] = new LoopUnitCounter(66, 2, 2, 255);
            loopUnitCounters[67 - 1] = new LoopUnitCounter(67, 2, 2, 255);
            loopUnitCounters[68 - 1] = new LoopUnitCounter(68, 2, 2, 255);
            loopUnitCounters[69 - 1] = new LoopUnitCounter(69, 2, 2, 255);
        }

        /// <summary>
        /// Counts addresses by summing the counter for every type from 1 to 121 and then adding
        /// type 4 once more. For example, 3 units of type 4 and 2 of type 10 give 3 + 2 + 3 = 8.
        /// </summary>
        public int NMASTAddressCount
        {
            get
            {
                uint count = 0;
                // Each non-null slot is fetched twice, once for the null test and once for its
                // count. Null slots add nothing.
                for (uint i = 1; i <= 121; i++)
                {
                    if (GetLoopUnitCounter(i) != null)
                        count += GetLoopUnitCounter(i).Count;
                }

                // Type 4 is counted a second time on purpose, so each unit of that type takes two
                // addresses.
                count += GetLoopUnitCounter(4).Count;

                // The uint sum is cast to int only at the end.
                return (int)count;
            }
        }

        /// <summary>
        /// The count comes from the counter, not from a loop, so it reflects whatever Increase,
        /// Decrease and Clear have done.
        /// </summary>
        public uint GetNumberOfLoopUnits(uint Type)
        {
            // A null counter is reported as a program error. Type 0 would underflow the uint index
            // and fail before that.
            ProgramErrorException.Assert(loopUnitCounters[Type - 1] != null, string.Format("Missing LoopUnitCounter for lu type {0}", Type));
            return loopUnitCounters[Type - 1].Count;
        }

        /// <summary>
        /// The ++ result is stored back into the slot, so whichever instance the LoopUnitCounter
        /// operator returns becomes the counter that later lookups see.
        /// </summary>
        public void Increase(uint type)
        {
            // Type 0 underflows the uint index, so the array access inside the assertion argument
            // fails before any message is used.
            ProgramErrorException.Assert(loopUnitCounters[type - 1] != null, string.Format("Missing LoopUnitCounter for lu type {0}", type));
            // This relies on the ++ and -- operators of LoopUnitCounter.
            loopUnitCounters[type - 1]++;
        }

        /// <summary>
        /// Mirrors Increase: the -- result is written back into the same slot.
        /// </summary>
        public void Decrease(uint type)
        {
            ProgramErrorException.Assert(loopUnitCounters[type - 1] != null, string.Format("Missing LoopUnitCounter for lu type {0}", type));
            loopUnitCounters[type - 1]--;
        }

        public void Clear()
        {
            // Counters are reset in place rather than replaced, so any references held elsewhere
            // stay valid.
            foreach (LoopUnitCounter c in loopUnitCounters)
            {
                // Empty slots are skipped, so holes in the table do not stop the reset.
                if (c != null)
                {
                    c.Reset();
                }
            }
        }

        /// <summary>
        /// Sums the counters' own quiescent totals. These are separate from the
        /// TotalQuiescentConsumption property, which GetRecords fills from the loop's units. With
        /// no counters the result is 0.
        /// </summary>
        public double ComputeQuiescentConsumption()
        {
            double consumption = 0;

            foreach (LoopUnitCounter loopUnitCounter in loopUnitCounters)
            {
                if (loopUnitCounter != null)
                {
                    consumption += loopUnitCounter.TotalQuiescentConsumption;
                }
            }
            return consumption;
        }

        /// <summary>
        /// A value set here lasts only until the next GetRecords call, which restarts the total
        /// from zero through the out parameter of GetTotalConsumptionLoopUnits.
        /// </summary>
        public double TotalQuiescentConsumption
        {
            get
            {
                return _TotalQuiescentConsumption;
            }
            set
            {
                _TotalQuiescentConsumption = value;
            }
        }

        /// <summary>
        /// As with the quiescent total, GetRecords overwrites any value set here.
        /// ComputeMaxCableResistance uses it as the current unless quiescent is true or the manual
        /// value is selected.
        /// </summary>
        public double TotalMaxConsumption
        {
            get
            {
                return _TotalMaxConsumption;
            }
            set
            {
                _TotalMaxConsumption = value;
            }
        }

        /// <summary>
        /// A whole-number current that replaces the computed maximum in ComputeMaxCableResistance
        /// when UseManualTotalMaxConsumption is true and quiescent is false.
        /// </summary>
        public uint ManualTotalMaxConsumption { get; set; }

        /// <summary>
        /// Neither this flag nor the manual value is read by GetRecords, so the records and totals
        /// still show the computed maximum.
        /// </summary>
        public bool UseManualTotalMaxConsumption { get; set; }

        /// <summary>
        /// N and Limit are both widened to long for Math.Min, so N - Math.Min(N, Limit) cannot wrap
        /// below zero even though N is a uint.
        /// </summary>
        private double ComputeLimited(uint N, int Limit, double Normal, double Active)
        {
            // The first min(N, Limit) units count at Active and the rest at Normal. Example: N=7,
            // Limit=5, Normal=1.6, Active=5.2 gives 5*5.2 + 2*1.6 = 29.2. With Limit 0 the result
            // is N*Normal.
            return Math.Min(N, Limit) * Active + (N - Math.Min(N, Limit)) * Normal;
        }

        /// <summary>
        /// Only one shared budget of five applies here, whatever the unit class, so for MIO or
        /// acknowledge types this per-type record can differ from the share those units get in
        /// GetTotalConsumptionLoopUnits.
        /// </summary>
        public static LoopConsumptionRecord GetConsumptionRecord(List<LoopUnit> loopunits, uint lutype, string name)
        {
            // count and limit are local, so each call starts a fresh budget of five for the one
            // type it scans.
            int count = 0;
            int limit = 5;
            double normalconsumption = 0;
            double maxconsumption = 0;

            // The list order decides which limited units get their active draw. GetRecords sorts
            // by ascending active consumption, so the five with the lowest active draw count at
            // active. Example: seven limited units at 1.6 quiescent and 5 active give 5*5 + 2*1.6
            // = 28.
            foreach (LoopUnit lu in loopunits)
            {
                if (lu.Type == lutype)
                {
                    normalconsumption += lu.QuiescentConsumption;
                    // Units that are not limited add their active draw and do not use up the
                    // budget.
                    if (lu.IsLimitedActive == true)
                    {
                        if (limit > 0)
                        {
                            maxconsumption += lu.ActiveConsumption;
                            limit--;
                        }
                        else
                        {
                            maxconsumption += lu.QuiescentConsumption;
                        }
                    }
                    else
                    {
                        maxconsumption += lu.ActiveConsumption;
                    }
                    count++;
                }
            }
            // The count is taken from the list itself, not from the per-type counter that
            // GetRecords checked before calling.
            return new LoopConsumptionRecord(name, lutype, (uint)count, normalconsumption, maxconsumption, true);
        }

        /// <summary>
        /// Type 71 consumption is taken from the loop rather than from the unit list and added on
        /// top of the unit totals.
        /// </summary>
        public static void GetTotalConsumptions(ILoop loop, List<LoopUnit> loopunits, ref double normal, ref double max)
        {
            // GetTotalConsumptionLoopUnits assigns normal and max through out, so any value the
            // caller passed in is discarded before the type 71 figures are added.
            GetTotalConsumptionLoopUnits(loopunits, out normal, out max);
            normal += loop.GetQuiescentConsumption(71);
            max += loop.GetActiveConsumption(71);
        }

        /// <summary>
        /// Limited-active units share three separate budgets of five: MIO3361/MIO4461, alarm
        /// acknowledge controls, and everything else. Within a budget the first five units add
        /// their active current and every later one adds only its quiescent current. Example: seven
        /// limited MIO4461 units at 0.3 quiescent and 4.3 active give a max of 5*4.3 + 2*0.3 =
        /// 22.1.
        /// </summary>
        public static void GetTotalConsumptionLoopUnits(List<LoopUnit> loopunits, out double normal, out double max)
        {
            // The three budgets are counted separately, so up to fifteen limited units can add
            // their active draw: five MIO units, five acknowledge controls and five others.
            normal = 0.0;
            max = 0.0;
            int limit = 5;
            int MIO3361_4461Limit = 5;
            int AAFCLimit = 5;
            // Units are taken in list order. GetRecords passes a list sorted by ascending active
            // draw, so in each budget the lowest-draw units take the active slots.
            foreach (LoopUnit lu in loopunits)
            {
                // Every unit adds its quiescent draw to normal once; the max total differs from it
                // only through the branches below.
                normal += lu.QuiescentConsumption;
                if (lu.IsLimitedActive)
                {
                    if (lu is MIO3361 || lu is MIO4461)
                    {
                        if (MIO3361_4461Limit > 0)
                        {
                            max += lu.ActiveConsumption;
                            MIO3361_4461Limit--;
                        }
                        else
                        {
                            max += lu.QuiescentConsumption;
                        }
                    }
                    else if (lu is AlarmAcknowledgeFacilityControl)
                    {
                        if (AAFCLimit > 0)
                        {
                            max += lu.ActiveConsumption;
                            AAFCLimit--;
                        }
                        else
                        {
                            max += lu.QuiescentConsumption;
                        }
                    }
                    else
                    {

                        if (limit > 0)
                        {
                            max += lu.ActiveConsumption;
                            limit--;
                        }
                        else
                        {
                            max += lu.QuiescentConsumption;
                        }
                    }

                }
                else
                {
                    // A unit that is not limited adds its active draw to max with no budget.
                    max += lu.ActiveConsumption;
                }
            }
        }

        /// <summary>
        /// Must run before the cable formulas read the totals or UsingOldLoopUnits, and
        /// ComputeMaxCableResistance calls it itself. A loop without units still yields a Total
        /// record, holding the type 71 figures and the 2218 and 4418 draw.
        /// </summary>
        public List<LoopConsumptionRecord> GetRecords(ILoop loop)
        {
            // The units are copied into a new list, so the sort below reorders the copy and leaves
            // loop.LoopUnits unchanged.
            List<LoopUnit> loopunits = new List<LoopUnit>();
            foreach (LoopUnit lu in loop.LoopUnits)
            {
                loopunits.Add(lu);
            }
            //sorting loop units list

            loopunits.Sort(new ActiveConsumptionComparer());
            // Set here, ahead of any formula, so FormulaCoefficient sees this loop's flag.
            UsingOldLoopUnits = loop.HasOldLoopUnits;

            List<LoopConsumptionRecord> list = new List<LoopConsumptionRecord>();
            LoopConsumptionRecord rec = null;
            // Records come out in the order of these checks, not by type number, with Total last.
            // Each check asks GetNumberOfLoopUnits, which asserts that the slot has a counter, so
            // a table without one of these types fails here.
            if (GetNumberOfLoopUnits(79) > 0)
            {
                // In this form the count comes from the counter and both draws come from the loop
                // for that type, so the per-type budget of GetConsumptionRecord is not applied.
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4401, 79, GetNumberOfLoopUnits(79), loop.GetQuiescentConsumption(79), loop.GetActiveConsumption(79), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(112) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4401i, 112, GetNumberOfLoopUnits(112), loop.GetQuiescentConsumption(112), loop.GetActiveConsumption(112), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(78) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4400, 78, GetNumberOfLoopUnits(78), loop.GetQuiescentConsumption(78), loop.GetActiveConsumption(78), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(96) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4400i, 96, GetNumberOfLoopUnits(96), loop.GetQuiescentConsumption(96), loop.GetActiveConsumption(96), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(3) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort3308, 3, GetNumberOfLoopUnits(3), loop.GetQuiescentConsumption(3), loop.GetActiveConsumption(3), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(72) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4433, 72, GetNumberOfLoopUnits(72), loop.GetQuiescentConsumption(72), loop.GetActiveConsumption(72), true);
                list.Add(rec);
            }
            // Types 6, 97, 100, 94, 95, 99, 88, 98 and 101 to 109 go through GetConsumptionRecord
            // instead. There the count and draws come from the sorted unit list, and at most five
            // limited units count at active draw.
            if (GetNumberOfLoopUnits(6) > 0)
            {
                list.Add(GetConsumptionRecord(loopunits, 6, Resources.LoopUnitTypeNameShort3361));
            }
            if (GetNumberOfLoopUnits(97) > 0)
            {
                list.Add(GetConsumptionRecord(loopunits, 97, Resources.LoopUnitTypeNameShort4461));
            }
            if (GetNumberOfLoopUnits(100) > 0)
            {
                list.Add(GetConsumptionRecord(loopunits, 100, Resources.LoopUnitTypeNameShort4462));
            }
            if (GetNumberOfLoopUnits(94) > 0)
            {
                list.Add(GetConsumptionRecord(loopunits, 94, Resources.LoopUnitTypeNameShort4464));
            }
            if (GetNumberOfLoopUnits(95) > 0)
            {
                list.Add(GetConsumptionRecord(loopunits, 95, Resources.LoopUnitTypeNameShort4466));
            }
            if (GetNumberOfLoopUnits(87) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4471, 87, GetNumberOfLoopUnits(87), loop.GetQuiescentConsumption(87), loop.GetActiveConsumption(87), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(89) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4480, 89, GetNumberOfLoopUnits(89), loop.GetQuiescentConsumption(89), loop.GetActiveConsumption(89), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(90) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4482, 90, GetNumberOfLoopUnits(90), loop.GetQuiescentConsumption(90), loop.GetActiveConsumption(90), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(99) > 0)
            {
                list.Add(GetConsumptionRecord(loopunits, 99, Resources.LoopUnitTypeNameShort4479));
            }
            if (GetNumberOfLoopUnits(88) > 0)
            {
                list.Add(GetConsumptionRecord(loopunits, 88, Resources.LoopUnitTypeNameShort4585));
            }
            if (GetNumberOfLoopUnits(93) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4487, 93, GetNumberOfLoopUnits(93), loop.GetQuiescentConsumption(93), loop.GetActiveConsumption(93), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(98) > 0)
            {
                list.Add(GetConsumptionRecord(loopunits, 98, Resources.LoopUnitTypeNameShort4418));
            }
            if (GetNumberOfLoopUnits(5) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort3333, 5, GetNumberOfLoopUnits(5), loop.GetQuiescentConsumption(5), loop.GetActiveConsumption(5), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(81) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort3379, 81, GetNumberOfLoopUnits(81), loop.GetQuiescentConsumption(81), loop.GetActiveConsumption(81), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(77) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4477, 77, GetNumberOfLoopUnits(77), loop.GetQuiescentConsumption(77), loop.GetActiveConsumption(77), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(85) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShortCODetector, 85, GetNumberOfLoopUnits(85), loop.GetQuiescentConsumption(85), loop.GetActiveConsumption(85), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(30) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4610, 30, GetNumberOfLoopUnits(30), loop.GetQuiescentConsumption(30), loop.GetActiveConsumption(30), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(31) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4601, 31, GetNumberOfLoopUnits(31), loop.GetQuiescentConsumption(31), loop.GetActiveConsumption(31), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(111) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4614, 111, GetNumberOfLoopUnits(111), loop.GetQuiescentConsumption(111), loop.GetActiveConsumption(111), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(113) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4645, 113, GetNumberOfLoopUnits(113), loop.GetQuiescentConsumption(113), loop.GetActiveConsumption(113), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(27) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort3361FC, 27, GetNumberOfLoopUnits(27), loop.GetQuiescentConsumption(27), loop.GetActiveConsumption(27), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(8) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort3364, 8, GetNumberOfLoopUnits(8), loop.GetQuiescentConsumption(8), loop.GetActiveConsumption(8), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(9) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort3366, 9, GetNumberOfLoopUnits(9), loop.GetQuiescentConsumption(9), loop.GetActiveConsumption(9), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(70) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4380, 70, GetNumberOfLoopUnits(70), loop.GetQuiescentConsumption(70), loop.GetActiveConsumption(70), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(82) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4383, 82, GetNumberOfLoopUnits(82), loop.GetQuiescentConsumption(82), loop.GetActiveConsumption(82), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(83) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShortAspectLazeer, 83, GetNumberOfLoopUnits(83), loop.GetQuiescentConsumption(83), loop.GetActiveConsumption(83), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(84) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShortAspectNitroGrizzle, 84, GetNumberOfLoopUnits(84), loop.GetQuiescentConsumption(84), loop.GetActiveConsumption(84), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(28) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShortAAFC, 28, GetNumberOfLoopUnits(28), loop.GetQuiescentConsumption(28), loop.GetActiveConsumption(28), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(86) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShortExitLight, 86, GetNumberOfLoopUnits(86), loop.GetQuiescentConsumption(86), loop.GetActiveConsumption(86), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(71) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4582, 71, GetNumberOfLoopUnits(71), loop.GetQuiescentConsumption(71), loop.GetActiveConsumption(71), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(104) > 0)
            {
                list.Add(GetConsumptionRecord(loopunits, 104, Resources.LoopUnitTypeNameShort1200));
            }
            if (GetNumberOfLoopUnits(103) > 0)
            {
                list.Add(GetConsumptionRecord(loopunits, 103, Resources.LoopUnitTypeNameShort1201));
            }
            if (GetNumberOfLoopUnits(102) > 0)
            {
                list.Add(GetConsumptionRecord(loopunits, 102, Resources.LoopUnitTypeNameShort1202));
            }
            if (GetNumberOfLoopUnits(101) > 0)
            {
                list.Add(GetConsumptionRecord(loopunits, 101, Resources.LoopUnitTypeNameShort1203));
            }
            if (GetNumberOfLoopUnits(109) > 0)
            {
                list.Add(GetConsumptionRecord(loopunits, 109, Resources.LoopUnitTypeNameShort1204));
            }
            if (GetNumberOfLoopUnits(105) > 0)
            {
                list.Add(GetConsumptionRecord(loopunits, 105, Resources.LoopUnitTypeNameShort1207));
            }
            if (GetNumberOfLoopUnits(106) > 0)
            {
                list.Add(GetConsumptionRecord(loopunits, 106, Resources.LoopUnitTypeNameShort1208));
            }
            if (GetNumberOfLoopUnits(107) > 0)
            {
                list.Add(GetConsumptionRecord(loopunits, 107, Resources.LoopUnitTypeNameShort1209));
            }
            if (GetNumberOfLoopUnits(108) > 0)
            {
                list.Add(GetConsumptionRecord(loopunits, 108, Resources.LoopUnitTypeNameShort1210));
            }
            if (GetNumberOfLoopUnits(114) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4381, 114, GetNumberOfLoopUnits(114), loop.GetQuiescentConsumption(114), loop.GetActiveConsumption(114), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(115) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4460, 115, GetNumberOfLoopUnits(115), loop.GetQuiescentConsumption(115), loop.GetActiveConsumption(115), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(120) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4630, 120, GetNumberOfLoopUnits(120), loop.GetQuiescentConsumption(120), loop.GetActiveConsumption(120), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(121) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort5401i, 121, GetNumberOfLoopUnits(121), loop.GetQuiescentConsumption(121), loop.GetActiveConsumption(121), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(117) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort5400i, 117, GetNumberOfLoopUnits(117), loop.GetQuiescentConsumption(117), loop.GetActiveConsumption(117), true);
                list.Add(rec);
            }
            // Types that have counters but no check here, such as 13 to 26, 29, 32 to 69, 91, 92,
            // 110, 116 and 119, get no record of their own. Their units still count in the totals
            // below, because those come from the whole unit list.
            if (GetNumberOfLoopUnits(4) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4300, 4, GetNumberOfLoopUnits(4), loop.GetQuiescentConsumption(4), loop.GetActiveConsumption(4), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(2) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4301, 2, GetNumberOfLoopUnits(2), loop.GetQuiescentConsumption(2), loop.GetActiveConsumption(2), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(10) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort3377, 10, GetNumberOfLoopUnits(10), loop.GetQuiescentConsumption(10), loop.GetActiveConsumption(10), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(11) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort3378, 11, GetNumberOfLoopUnits(11), loop.GetQuiescentConsumption(11), loop.GetActiveConsumption(11), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(12) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort4313, 12, GetNumberOfLoopUnits(12), loop.GetQuiescentConsumption(12), loop.GetActiveConsumption(12), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(1) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort2821, 1, GetNumberOfLoopUnits(1), loop.GetQuiescentConsumption(1), loop.GetActiveConsumption(1), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(73) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort2333, 73, GetNumberOfLoopUnits(73), loop.GetQuiescentConsumption(73), loop.GetActiveConsumption(73), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(74) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort2340_2341, 74, GetNumberOfLoopUnits(74), loop.GetQuiescentConsumption(74), loop.GetActiveConsumption(74), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(75) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort2300, 75, GetNumberOfLoopUnits(75), loop.GetQuiescentConsumption(75), loop.GetActiveConsumption(75), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(76) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort2304, 76, GetNumberOfLoopUnits(76), loop.GetQuiescentConsumption(76), loop.GetActiveConsumption(76), true);
                list.Add(rec);
            }
            if (GetNumberOfLoopUnits(80) > 0)
            {
                rec = new LoopConsumptionRecord(Resources.LoopUnitTypeNameShort2330, 80, GetNumberOfLoopUnits(80), loop.GetQuiescentConsumption(80), loop.GetActiveConsumption(80), true);
                list.Add(rec);
            }
            if (NumberOf2218 > 0)
            {
                // With Limit 0 the quiescent figure is N*0.0, so 2218 units add nothing at rest;
                // the max allows at most Limit2218 of them at 1 each.
                list.Add(new LoopConsumptionRecord(Resources.LU2218, 0, NumberOf2218, ComputeLimited(NumberOf2218, 0, 0.0, 1), ComputeLimited(NumberOf2218, Limit2218, 0, 1), true));
            }
            // The quiescent figure uses Limit 0, so every 4418 unit counts at 1.6; only the
            // maximum applies Limit4418NormalMode.
            if (NumberOf4418 > 0)
            {
                list.Add(new LoopConsumptionRecord(Resources.LU4418NormalMode, 0, NumberOf4418, ComputeLimited(NumberOf4418, 0, 1.6, 5.2), ComputeLimited(NumberOf4418, Limit4418NormalMode, 1.6, 5.2), true));

            }

            // Totals are recomputed on every call from the sorted unit list, so callers that need
            // current totals must call GetRecords first; the 2218 and 4418 counts are added
            // afterwards because they are not loop units.
            GetTotalConsumptions(loop, loopunits, ref _TotalQuiescentConsumption, ref _TotalMaxConsumption);
            // These are the same ComputeLimited terms as in the 2218 and 4418 records above, so
            // the totals include exactly what those records show. Both terms are 0 when the counts
            // are 0.
            _TotalQuiescentConsumption += ComputeLimited(NumberOf2218, 0, 0.0, 1) + ComputeLimited(NumberOf4418, 0, 1.6, 5.2);
            _TotalMaxConsumption += ComputeLimited(NumberOf2218, Limit2218, 0, 1) + ComputeLimited(NumberOf4418, Limit4418NormalMode, 1.6, 5.2);

            // The unit count adds IO matrix boards and the 2218 and 4418 counts to loop.Count, so
            // it can exceed the number of loop units listed in the records above.
            list.Add(new LoopConsumptionRecord(Resources.Total, 0, (uint)(loop.Count + loop.IOMatrixBoards.Count + NumberOf2218 + NumberOf4418), _TotalQuiescentConsumption, _TotalMaxConsumption, true));

            // The last entry is the Total record.
            return list;
        }

        /// <summary>
        /// Sorts by ascending ActiveConsumption, which puts the lowest active draw first in the
        /// lists scanned by GetConsumptionRecord and GetTotalConsumptionLoopUnits.
        /// </summary>
        public class ActiveConsumptionComparer : Comparer<LoopUnit>
        {
            /// <summary>
            /// Both arguments are dereferenced, so the list must hold no null units. Example: draws
            /// of 5 and 1.6 put the 1.6 unit first, and two units at 5 are ordered by Type.
            /// </summary>
            public override int Compare(LoopUnit x, LoopUnit y)
            {

                // Ties are broken by type so that the sort order is deterministic.
                if (x.ActiveConsumption == y.ActiveConsumption)
                    return x.Type.CompareTo(y.Type);
                else
                    return x.ActiveConsumption.CompareTo(y.ActiveConsumption);
            }

        }
    }

}
