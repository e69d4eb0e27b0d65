/*
 * Builds the fixed table of alarm algorithms for a G3 document, and later copies the current
 * default thresholds from Constants back onto those same objects. AddAlgorithms1_0 appends
 * nineteen algorithm objects to _Algorithms, numbered 0 through 18, and builds each one with
 * threshold values read from Constants. SetDefaultValuesOnAlgorithms then fetches algorithms by
 * number through FindAlgorithm, casts each one to its concrete type and overwrites its Default
 * properties. Both methods share _Algorithms and Constants, and the numbers in the second must
 * match the types created by the first, so AddAlgorithms1_0 has to run first. Numbers 19, 20 and
 * 34 to 36 are also looked up, behind null checks.
 */
using BRARINIA.ZENRELIA.Data.Units;
namespace BRARINIA.ZENRELIA.Data
{
    public partial class DocumentG3
    {
        /// <summary>
        /// Holds the document's algorithm objects. AddAlgorithms1_0 only appends to it, so the
        /// collection must already exist before that call. Otherwise the first Add throws a
        /// NullReferenceException. Each object's position must match the number given to its
        /// constructor and later passed to FindAlgorithm.
        /// </summary>
        protected EBLObjectCollection<Algorithm> _Algorithms;

        /// <summary>
        /// Appends nineteen algorithms in a fixed sequence and numbers them 0 to 18 in that order:
        /// six smoke entries for the 4300 panel, six for 4301, three temperature entries for 4300,
        /// three for 3308 and one combined decision entry. Every constructor call passes the same
        /// shape of arguments: a long name, a second name, the running number, FireAlarmSystem, a
        /// small integer that is 4, 2 or 3 depending on the panel block, and then the thresholds
        /// read from Constants. Constants is read without a null check, so it must be set before
        /// this runs. To insert a new entry anywhere but the end, every later number here and in
        /// SetDefaultValuesOnAlgorithms must be shifted to match.
        /// </summary>
        private void AddAlgorithms1_0()
        {

            //
            // very important: the order of adding these algoritms is relevant, because everything accesses
            // the algorithms over the index and NOT by using GUIDs !!
            //

            #region Fire panel 4300-------------------------------------------------------------------------------------------------------------

            //== ION CLASSIC 4300------------------------

            //== L15 - 4300
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmL15, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmL15, 0, this.FireAlarmSystem, 4,
                this.Constants.DefaultAlgorithmValue_L15_4300_Smouldering,
                this.Constants.DefaultAlgorithmValue_L15_4300_PreWarning,
                this.Constants.DefaultAlgorithmValue_L15_4300_Alarm,
                this.Constants.DefaultAlgorithmValue_L15_4300_HeavyAlarm,
                this.Constants.DefaultAlgorithmValue_L15_4300_MaximumStep));
            //== L35 - 4300
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmL35, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmL35, 1, this.FireAlarmSystem, 4,
                this.Constants.DefaultAlgorithmValue_L35_4300_Smouldering,
                this.Constants.DefaultAlgorithmValue_L35_4300_PreWarning,
                this.Constants.DefaultAlgorithmValue_L35_4300_Alarm,
                this.Constants.DefaultAlgorithmValue_L35_4300_HeavyAlarm,
                this.Constants.DefaultAlgorithmValue_L35_4300_MaximumStep));


            //== OPT N15 - 4300
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmN15, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmN15, 2, this.FireAlarmSystem, 4,
                this.Constants.DefaultAlgorithmValue_N15_4300_Smouldering,
                this.Constants.DefaultAlgorithmValue_N15_4300_PreWarning,
                this.Constants.DefaultAlgorithmValue_N15_4300_Alarm,
                this.Constants.DefaultAlgorithmValue_N15_4300_HeavyAlarm,
                this.Constants.DefaultAlgorithmValue_N15_4300_MaximumStep));
            //== OPT N35 - 4300
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmN35, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmN35, 3, this.FireAlarmSystem, 4,
                this.Constants.DefaultAlgorithmValue_N35_4300_Smouldering,
                this.Constants.DefaultAlgorithmValue_N35_4300_PreWarning,
                this.Constants.DefaultAlgorithmValue_N35_4300_Alarm,
                this.Constants.DefaultAlgorithmValue_N35_4300_HeavyAlarm,
                this.Constants.DefaultAlgorithmValue_N35_4300_MaximumStep));


            //== HEAT H15 - 4300
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmH15, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmH15, 4, this.FireAlarmSystem, 4,
                this.Constants.DefaultAlgorithmValue_H15_4300_Smouldering,
                this.Constants.DefaultAlgorithmValue_H15_4300_PreWarning,
                this.Constants.DefaultAlgorithmValue_H15_4300_Alarm,
                this.Constants.DefaultAlgorithmValue_H15_4300_HeavyAlarm,
                this.Constants.DefaultAlgorithmValue_H15_4300_MaximumStep));
            //== HEAT H35 - 4300
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmH35, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmH35, 5, this.FireAlarmSystem, 4,
                this.Constants.DefaultAlgorithmValue_H35_4300_Smouldering,
                this.Constants.DefaultAlgorithmValue_H35_4300_PreWarning,
                this.Constants.DefaultAlgorithmValue_H35_4300_Alarm,
                this.Constants.DefaultAlgorithmValue_H35_4300_HeavyAlarm,
                this.Constants.DefaultAlgorithmValue_H35_4300_MaximumStep));

            //== ION DOUBLE 4301------------------------

            //== L15 - 4301
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmL15, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmL15, 6, this.FireAlarmSystem, 2,
                this.Constants.DefaultAlgorithmValue_L15_4301_Smouldering,
                this.Constants.DefaultAlgorithmValue_L15_4301_PreWarning,
                this.Constants.DefaultAlgorithmValue_L15_4301_Alarm,
                this.Constants.DefaultAlgorithmValue_L15_4301_HeavyAlarm,
                this.Constants.DefaultAlgorithmValue_L15_4301_MaximumStep));
            //== L35 - 4301
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmL35, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmL35, 7, this.FireAlarmSystem, 2,
                this.Constants.DefaultAlgorithmValue_L35_4301_Smouldering,
                this.Constants.DefaultAlgorithmValue_L35_4301_PreWarning,
                this.Constants.DefaultAlgorithmValue_L35_4301_Alarm,
                this.Constants.DefaultAlgorithmValue_L35_4301_HeavyAlarm,
                this.Constants.DefaultAlgorithmValue_L35_4301_MaximumStep));


            //== OPT N15 - 4301
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmN15, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmN15, 8, this.FireAlarmSystem, 2,
                this.Constants.DefaultAlgorithmValue_N15_4301_Smouldering,
                this.Constants.DefaultAlgorithmValue_N15_4301_PreWarning,
                this.Constants.DefaultAlgorithmValue_N15_4301_Alarm,
                this.Constants.DefaultAlgorithmValue_N15_4301_HeavyAlarm,
                this.Constants.DefaultAlgorithmValue_N15_4301_MaximumStep));
            //== OPT N35 - 4301
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmN35, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmN35, 9, this.FireAlarmSystem, 2,
                this.Constants.DefaultAlgorithmValue_N35_4301_Smouldering,
                this.Constants.DefaultAlgorithmValue_N35_4301_PreWarning,
                this.Constants.DefaultAlgorithmValue_N35_4301_Alarm,
                this.Constants.DefaultAlgorithmValue_N35_4301_HeavyAlarm,
                this.Constants.DefaultAlgorithmValue_N35_4301_MaximumStep));

            //== HEAT H15 - 4301
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmH15, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmH15, 10, this.FireAlarmSystem, 2,
                this.Constants.DefaultAlgorithmValue_H15_4301_Smouldering,
                this.Constants.DefaultAlgorithmValue_H15_4301_PreWarning,
                this.Constants.DefaultAlgorithmValue_H15_4301_Alarm,
                this.Constants.DefaultAlgorithmValue_H15_4301_HeavyAlarm,
                this.Constants.DefaultAlgorithmValue_H15_4301_MaximumStep));
            //== HEAT H35 - 4301
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmH35, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmH35, 11, this.FireAlarmSystem, 2,
                this.Constants.DefaultAlgorithmValue_H35_4301_Smouldering,
                this.Constants.DefaultAlgorithmValue_H35_4301_PreWarning,
                this.Constants.DefaultAlgorithmValue_H35_4301_Alarm,
                this.Constants.DefaultAlgorithmValue_H35_4301_HeavyAlarm,
                this.Constants.DefaultAlgorithmValue_H35_4301_MaximumStep));

            //== TEMPERATURE DIFF FIXED A1 - 4300
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmClassA1, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmClassA1Short, 12, this.FireAlarmSystem, 4,
                this.Constants.DefaultAlgorithmValue_ClassA1_4300_PreWarning,
                this.Constants.DefaultAlgorithmValue_ClassA1_4300_Alarm,
                this.Constants.DefaultAlgorithmValue_ClassA1_4300_HeavyAlarm,
                0, this.Constants.DefaultAlgorithmValue_ClassA1_4300_DeltaValueForStepDown,
                this.Constants.DefaultAlgorithmValue_ClassA1_4300_StepDown));
            //== TEMPERATURE FIXED A2S - 4300
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmClassA2S, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmClassA2SShort, 13, this.FireAlarmSystem, 4,
                this.Constants.DefaultAlgorithmValue_ClassA2_4300_PreWarning,
                this.Constants.DefaultAlgorithmValue_ClassA2_4300_Alarm,
                this.Constants.DefaultAlgorithmValue_ClassA2_4300_HeavyAlarm));
            //== TEMPERATURE FIXED BS - 4300
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmClassBS, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmClassBSShort, 14, this.FireAlarmSystem, 4,
                this.Constants.DefaultAlgorithmValue_ClassB_4300_PreWarning,
                this.Constants.DefaultAlgorithmValue_ClassB_4300_Alarm,
                this.Constants.DefaultAlgorithmValue_ClassB_4300_HeavyAlarm));
            #endregion


            #region Fire Panel 3308-------------------------------------------------------------------------------------------------------------

            //== TEMPERATURE DIFF FIXED A1 - 3308
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmClassA1, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmClassA1Short, 15, this.FireAlarmSystem, 3,
                this.Constants.DefaultAlgorithmValue_ClassA1_3308_PreWarning,
                this.Constants.DefaultAlgorithmValue_ClassA1_3308_Alarm,
                this.Constants.DefaultAlgorithmValue_ClassA1_3308_HeavyAlarm,
                0, this.Constants.DefaultAlgorithmValue_ClassA1_3308_DeltaValueForStepDown,
                this.Constants.DefaultAlgorithmValue_ClassA1_3308_StepDown));
            //== TEMPERATURE FIXED A2S - 3308
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmClassA2S, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmClassA2SShort, 16, this.FireAlarmSystem, 3,
                this.Constants.DefaultAlgorithmValue_ClassA2_3308_PreWarning,
                this.Constants.DefaultAlgorithmValue_ClassA2_3308_Alarm,
                this.Constants.DefaultAlgorithmValue_ClassA2_3308_HeavyAlarm));
            //== TEMPERATURE FIXED BS - 3308
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmClassBS, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmClassBSShort, 17, this.FireAlarmSystem, 3,
                this.Constants.DefaultAlgorithmValue_ClassB_3308_PreWarning,
                this.Constants.DefaultAlgorithmValue_ClassB_3308_Alarm,
                this.Constants.DefaultAlgorithmValue_ClassB_3308_HeavyAlarm));
            #endregion


            #region Fire Panel 4100---------------------------------------------------------------------------------------------------
            // Number 18 is the only CombinedDecisionAlgorithm. It takes four thresholds, a
            // prewarning and an alarm value for smoke and another pair for heat, and not the
            // five-value smoke layout. SetDefaultValuesOnAlgorithms later maps the two smoke
            // values to Offset properties and the two heat values to Level properties of this
            // object.
            this._Algorithms.Add(new BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm(BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmDecision, BRARINIA.ZENRELIA.Resources.DefaultNameAlgorithmDecisionShort, 18, this.FireAlarmSystem, 4,
                this.Constants.DefaultAlgorithmValue_Decision_SmokePreWarning,
                this.Constants.DefaultAlgorithmValue_Decision_SmokeAlarm,
                this.Constants.DefaultAlgorithmValue_Decision_HeatPreWarning,
                this.Constants.DefaultAlgorithmValue_Decision_HeatAlarm));
            #endregion
        }
        /// <summary>
        /// Sets the default values on algorithms.
        /// </summary>
        public void SetDefaultValuesOnAlgorithms()
        {

            #region Setting the alarm algorithm default values for the panels in the document
            // With no Constants object the whole method does nothing, and every algorithm keeps
            // the values it already holds. Inside this block, numbers 0 to 18 are dereferenced
            // without null checks. So the method assumes AddAlgorithms1_0 has already filled
            // _Algorithms with the types it created.
            if (this.Constants != null)
            {

                #region ion4300
                // Number 0 was constructed as a SmokeAlgorithm, so the as-cast succeeds. If
                // FindAlgorithm returned nothing, or an object of another type, the cast would
                // yield null and the next assignment would throw a NullReferenceException.
                SmokeAlgorithm SmokeAlarmAlgorithm = this.FindAlgorithm(0) as SmokeAlgorithm;
                // Four of the five smoke constants passed to the constructor are reapplied here:
                // smouldering, prewarning, alarm and heavy alarm. The MaximumStep value given at
                // construction is not touched by this method.
                SmokeAlarmAlgorithm.DefaultOffsetSmouldering = this.Constants.DefaultAlgorithmValue_L15_4300_Smouldering;
                SmokeAlarmAlgorithm.DefaultOffsetPreWarning = this.Constants.DefaultAlgorithmValue_L15_4300_PreWarning;
                SmokeAlarmAlgorithm.DefaultOffsetAlarm = this.Constants.DefaultAlgorithmValue_L15_4300_Alarm;
                SmokeAlarmAlgorithm.DefaultLevelHeavySmoke = this.Constants.DefaultAlgorithmValue_L15_4300_HeavyAlarm;
                // The same local is reused for number 1. The values are still written through
                // properties rather than by building a new object, so the instance already held in
                // the collection is the one that changes.
                SmokeAlarmAlgorithm = this.FindAlgorithm(1) as SmokeAlgorithm;
                SmokeAlarmAlgorithm.DefaultOffsetSmouldering = this.Constants.DefaultAlgorithmValue_L35_4300_Smouldering;
                SmokeAlarmAlgorithm.DefaultOffsetPreWarning = this.Constants.DefaultAlgorithmValue_L35_4300_PreWarning;
                SmokeAlarmAlgorithm.DefaultOffsetAlarm = this.Constants.DefaultAlgorithmValue_L35_4300_Alarm;
                SmokeAlarmAlgorithm.DefaultLevelHeavySmoke = this.Constants.DefaultAlgorithmValue_L35_4300_HeavyAlarm;

                // Numbers 2 and 3 follow the same four-property pattern with the N15 and N35
                // constants for the 4300 panel. They are held in a separate local only for
                // readability, and the type is still SmokeAlgorithm.
                SmokeAlgorithm opticalAlarmAlgorithm = this.FindAlgorithm(2) as SmokeAlgorithm;
                opticalAlarmAlgorithm.DefaultOffsetSmouldering = this.Constants.DefaultAlgorithmValue_N15_4300_Smouldering;
                opticalAlarmAlgorithm.DefaultOffsetPreWarning = this.Constants.DefaultAlgorithmValue_N15_4300_PreWarning;
                opticalAlarmAlgorithm.DefaultOffsetAlarm = this.Constants.DefaultAlgorithmValue_N15_4300_Alarm;
                opticalAlarmAlgorithm.DefaultLevelHeavySmoke = this.Constants.DefaultAlgorithmValue_N15_4300_HeavyAlarm;
                // Number 3 reuses the local variable, and its properties come from the N35
                // constants, matching the arguments used when it was created.
                opticalAlarmAlgorithm = this.FindAlgorithm(3) as SmokeAlgorithm;
                opticalAlarmAlgorithm.DefaultOffsetSmouldering = this.Constants.DefaultAlgorithmValue_N35_4300_Smouldering;
                opticalAlarmAlgorithm.DefaultOffsetPreWarning = this.Constants.DefaultAlgorithmValue_N35_4300_PreWarning;
                opticalAlarmAlgorithm.DefaultOffsetAlarm = this.Constants.DefaultAlgorithmValue_N35_4300_Alarm;
                opticalAlarmAlgorithm.DefaultLevelHeavySmoke = this.Constants.DefaultAlgorithmValue_N35_4300_HeavyAlarm;

                // Numbers 4 and 5 were also constructed as SmokeAlgorithm, so they are cast to
                // that type even though the local is named for heat. They receive the same four
                // Default properties, filled from the H15 and H35 constants.
                SmokeAlgorithm heatAlarmAlgorithm = this.FindAlgorithm(4) as SmokeAlgorithm;
                heatAlarmAlgorithm.DefaultOffsetSmouldering = this.Constants.DefaultAlgorithmValue_H15_4300_Smouldering;
                heatAlarmAlgorithm.DefaultOffsetPreWarning = this.Constants.DefaultAlgorithmValue_H15_4300_PreWarning;
                heatAlarmAlgorithm.DefaultOffsetAlarm = this.Constants.DefaultAlgorithmValue_H15_4300_Alarm;
                heatAlarmAlgorithm.DefaultLevelHeavySmoke = this.Constants.DefaultAlgorithmValue_H15_4300_HeavyAlarm;
                // Number 5 takes the H35 constants for the 4300 panel, the same set given to its
                // constructor.
                heatAlarmAlgorithm = this.FindAlgorithm(5) as SmokeAlgorithm;
                heatAlarmAlgorithm.DefaultOffsetSmouldering = this.Constants.DefaultAlgorithmValue_H35_4300_Smouldering;
                heatAlarmAlgorithm.DefaultOffsetPreWarning = this.Constants.DefaultAlgorithmValue_H35_4300_PreWarning;
                heatAlarmAlgorithm.DefaultOffsetAlarm = this.Constants.DefaultAlgorithmValue_H35_4300_Alarm;
                heatAlarmAlgorithm.DefaultLevelHeavySmoke = this.Constants.DefaultAlgorithmValue_H35_4300_HeavyAlarm;
                #endregion
                #region ion4301
                // Numbers 6 to 11 repeat the 0 to 5 pattern for the 4301 panel: two L entries, two
                // N entries and two H entries. The property names match exactly, and only the 4301
                // constants differ.
                SmokeAlarmAlgorithm = this.FindAlgorithm(6) as SmokeAlgorithm;
                SmokeAlarmAlgorithm.DefaultOffsetSmouldering = this.Constants.DefaultAlgorithmValue_L15_4301_Smouldering;
                SmokeAlarmAlgorithm.DefaultOffsetPreWarning = this.Constants.DefaultAlgorithmValue_L15_4301_PreWarning;
                SmokeAlarmAlgorithm.DefaultOffsetAlarm = this.Constants.DefaultAlgorithmValue_L15_4301_Alarm;
                SmokeAlarmAlgorithm.DefaultLevelHeavySmoke = this.Constants.DefaultAlgorithmValue_L15_4301_HeavyAlarm;


                // Number 7 reuses the smoke local and takes the L35 constants for the 4301 panel.
                SmokeAlarmAlgorithm = this.FindAlgorithm(7) as SmokeAlgorithm;
                SmokeAlarmAlgorithm.DefaultOffsetSmouldering = this.Constants.DefaultAlgorithmValue_L35_4301_Smouldering;
                SmokeAlarmAlgorithm.DefaultOffsetPreWarning = this.Constants.DefaultAlgorithmValue_L35_4301_PreWarning;
                SmokeAlarmAlgorithm.DefaultOffsetAlarm = this.Constants.DefaultAlgorithmValue_L35_4301_Alarm;
                SmokeAlarmAlgorithm.DefaultLevelHeavySmoke = this.Constants.DefaultAlgorithmValue_L35_4301_HeavyAlarm;

                // Numbers 8 and 9 take the N15 and N35 constants for 4301, matching their
                // constructor arguments.
                opticalAlarmAlgorithm = this.FindAlgorithm(8) as SmokeAlgorithm;
                opticalAlarmAlgorithm.DefaultOffsetSmouldering = this.Constants.DefaultAlgorithmValue_N15_4301_Smouldering;
                opticalAlarmAlgorithm.DefaultOffsetPreWarning = this.Constants.DefaultAlgorithmValue_N15_4301_PreWarning;
                opticalAlarmAlgorithm.DefaultOffsetAlarm = this.Constants.DefaultAlgorithmValue_N15_4301_Alarm;
                opticalAlarmAlgorithm.DefaultLevelHeavySmoke = this.Constants.DefaultAlgorithmValue_N15_4301_HeavyAlarm;
                opticalAlarmAlgorithm = this.FindAlgorithm(9) as SmokeAlgorithm;
                opticalAlarmAlgorithm.DefaultOffsetSmouldering = this.Constants.DefaultAlgorithmValue_N35_4301_Smouldering;
                opticalAlarmAlgorithm.DefaultOffsetPreWarning = this.Constants.DefaultAlgorithmValue_N35_4301_PreWarning;
                opticalAlarmAlgorithm.DefaultOffsetAlarm = this.Constants.DefaultAlgorithmValue_N35_4301_Alarm;
                opticalAlarmAlgorithm.DefaultLevelHeavySmoke = this.Constants.DefaultAlgorithmValue_N35_4301_HeavyAlarm;

                // Numbers 10 and 11 take the H15 and H35 constants for 4301, again through
                // SmokeAlgorithm, the type they were constructed with.
                heatAlarmAlgorithm = this.FindAlgorithm(10) as SmokeAlgorithm;
                heatAlarmAlgorithm.DefaultOffsetSmouldering = this.Constants.DefaultAlgorithmValue_H15_4301_Smouldering;
                heatAlarmAlgorithm.DefaultOffsetPreWarning = this.Constants.DefaultAlgorithmValue_H15_4301_PreWarning;
                heatAlarmAlgorithm.DefaultOffsetAlarm = this.Constants.DefaultAlgorithmValue_H15_4301_Alarm;
                heatAlarmAlgorithm.DefaultLevelHeavySmoke = this.Constants.DefaultAlgorithmValue_H15_4301_HeavyAlarm;
                heatAlarmAlgorithm = this.FindAlgorithm(11) as SmokeAlgorithm;
                heatAlarmAlgorithm.DefaultOffsetSmouldering = this.Constants.DefaultAlgorithmValue_H35_4301_Smouldering;
                heatAlarmAlgorithm.DefaultOffsetPreWarning = this.Constants.DefaultAlgorithmValue_H35_4301_PreWarning;
                heatAlarmAlgorithm.DefaultOffsetAlarm = this.Constants.DefaultAlgorithmValue_H35_4301_Alarm;
                heatAlarmAlgorithm.DefaultLevelHeavySmoke = this.Constants.DefaultAlgorithmValue_H35_4301_HeavyAlarm;
                #endregion
                #region Temperature 4300
                // Number 12 is the only DiffFixedAlgorithm in the 4300 block. All five threshold
                // constants given to its constructor are reapplied here. The literal 0 passed
                // between the heavy-alarm value and the step-down delta has no matching setter in
                // this method.
                DiffFixedAlgorithm temperatureA1Algorithm = this.FindAlgorithm(12) as DiffFixedAlgorithm;
                temperatureA1Algorithm.DefaultLevelPreWarning = this.Constants.DefaultAlgorithmValue_ClassA1_4300_PreWarning;
                temperatureA1Algorithm.DefaultLevelAlarm = this.Constants.DefaultAlgorithmValue_ClassA1_4300_Alarm;
                temperatureA1Algorithm.DefaultLevelHeavyHeat = this.Constants.DefaultAlgorithmValue_ClassA1_4300_HeavyAlarm;
                // The step-down delta and step-down values exist only on DiffFixedAlgorithm. The
                // two FixedAlgorithm entries below get just the three level properties.
                temperatureA1Algorithm.DefaultDeltaValueForStepDown = this.Constants.DefaultAlgorithmValue_ClassA1_4300_DeltaValueForStepDown;
                temperatureA1Algorithm.DefaultStepDown = this.Constants.DefaultAlgorithmValue_ClassA1_4300_StepDown;

                // Number 13 is a FixedAlgorithm, so only prewarning, alarm and heavy-heat levels
                // are set. Its properties are read from the ClassA2 constants, matching the A2S
                // entry created in AddAlgorithms1_0.
                FixedAlgorithm temperatureA2SAlgorithm = this.FindAlgorithm(13) as FixedAlgorithm;
                temperatureA2SAlgorithm.DefaultLevelPreWarning = this.Constants.DefaultAlgorithmValue_ClassA2_4300_PreWarning;
                temperatureA2SAlgorithm.DefaultLevelAlarm = this.Constants.DefaultAlgorithmValue_ClassA2_4300_Alarm;
                temperatureA2SAlgorithm.DefaultLevelHeavyHeat = this.Constants.DefaultAlgorithmValue_ClassA2_4300_HeavyAlarm;

                // Number 14 takes the ClassB constants and uses the same three-level layout as
                // number 13.
                FixedAlgorithm temperatureBSAlgorithm = this.FindAlgorithm(14) as FixedAlgorithm;
                temperatureBSAlgorithm.DefaultLevelPreWarning = this.Constants.DefaultAlgorithmValue_ClassB_4300_PreWarning;
                temperatureBSAlgorithm.DefaultLevelAlarm = this.Constants.DefaultAlgorithmValue_ClassB_4300_Alarm;
                temperatureBSAlgorithm.DefaultLevelHeavyHeat = this.Constants.DefaultAlgorithmValue_ClassB_4300_HeavyAlarm;
                #endregion
                #region Temperature 3308

                // Numbers 15 to 17 mirror numbers 12 to 14 with the 3308 constants. The types must
                // line up: 15 is a DiffFixedAlgorithm, while 16 and 17 are FixedAlgorithm.
                temperatureA1Algorithm = this.FindAlgorithm(15) as DiffFixedAlgorithm;
                temperatureA1Algorithm.DefaultLevelPreWarning = this.Constants.DefaultAlgorithmValue_ClassA1_3308_PreWarning;
                temperatureA1Algorithm.DefaultLevelAlarm = this.Constants.DefaultAlgorithmValue_ClassA1_3308_Alarm;
                temperatureA1Algorithm.DefaultLevelHeavyHeat = this.Constants.DefaultAlgorithmValue_ClassA1_3308_HeavyAlarm;
                temperatureA1Algorithm.DefaultDeltaValueForStepDown = this.Constants.DefaultAlgorithmValue_ClassA1_3308_DeltaValueForStepDown;
                temperatureA1Algorithm.DefaultStepDown = this.Constants.DefaultAlgorithmValue_ClassA1_3308_StepDown;

                // Number 16 is a FixedAlgorithm and takes the ClassA2 constants for the 3308
                // panel.
                temperatureA2SAlgorithm = this.FindAlgorithm(16) as FixedAlgorithm;
                temperatureA2SAlgorithm.DefaultLevelPreWarning = this.Constants.DefaultAlgorithmValue_ClassA2_3308_PreWarning;
                temperatureA2SAlgorithm.DefaultLevelAlarm = this.Constants.DefaultAlgorithmValue_ClassA2_3308_Alarm;
                temperatureA2SAlgorithm.DefaultLevelHeavyHeat = this.Constants.DefaultAlgorithmValue_ClassA2_3308_HeavyAlarm;

                // Number 17 is a FixedAlgorithm and takes the ClassB constants for the 3308 panel.
                temperatureBSAlgorithm = this.FindAlgorithm(17) as FixedAlgorithm;
                temperatureBSAlgorithm.DefaultLevelPreWarning = this.Constants.DefaultAlgorithmValue_ClassB_3308_PreWarning;
                temperatureBSAlgorithm.DefaultLevelAlarm = this.Constants.DefaultAlgorithmValue_ClassB_3308_Alarm;
                temperatureBSAlgorithm.DefaultLevelHeavyHeat = this.Constants.DefaultAlgorithmValue_ClassB_3308_HeavyAlarm;
                #endregion
                #region Decision 4300
                // Number 18 is labelled 4300 here and was added under the 4100 region. Only its
                // number and type matter for the lookup, so the labels do not affect which object
                // is updated.
                CombinedDecisionAlgorithm decisionAlgorithm = this.FindAlgorithm(18) as CombinedDecisionAlgorithm;
                decisionAlgorithm.DefaultOffsetPreWarning = this.Constants.DefaultAlgorithmValue_Decision_SmokePreWarning;
                decisionAlgorithm.DefaultOffsetAlarm = this.Constants.DefaultAlgorithmValue_Decision_SmokeAlarm;
                decisionAlgorithm.DefaultLevelPreWarning = this.Constants.DefaultAlgorithmValue_Decision_HeatPreWarning;
                decisionAlgorithm.DefaultLevelAlarm = this.Constants.DefaultAlgorithmValue_Decision_HeatAlarm;
                #endregion
                #region Temperature 3002
                // AddAlgorithms1_0 creates only numbers 0 to 18. From here on each lookup is
                // checked for null, and defaults are applied only when FindAlgorithm returns an
                // object of the expected type. If nothing is found, that entry is skipped silently
                // and the method carries on.
                temperatureA1Algorithm = this.FindAlgorithm(34) as DiffFixedAlgorithm;
                if (temperatureA1Algorithm != null)
                {
                    //Same as 4300 classA1
                    temperatureA1Algorithm.DefaultLevelPreWarning = this.Constants.DefaultAlgorithmValue_ClassA1_4300_PreWarning;
                    temperatureA1Algorithm.DefaultLevelAlarm = this.Constants.DefaultAlgorithmValue_ClassA1_4300_Alarm;
                    temperatureA1Algorithm.DefaultLevelHeavyHeat = this.Constants.DefaultAlgorithmValue_ClassA1_4300_HeavyAlarm;
                    temperatureA1Algorithm.DefaultDeltaValueForStepDown = this.Constants.DefaultAlgorithmValue_ClassA1_4300_DeltaValueForStepDown;
                    temperatureA1Algorithm.DefaultStepDown = this.Constants.DefaultAlgorithmValue_ClassA1_4300_StepDown;
                }

                // Number 35 is handled the same way as 34: the as-cast to FixedAlgorithm yields
                // null when the entry is absent or of another type, and the block is then skipped.
                temperatureA2SAlgorithm = this.FindAlgorithm(35) as FixedAlgorithm;
                if (temperatureA2SAlgorithm != null)
                {
                    //Same as 4300 classA2
                    temperatureA2SAlgorithm.DefaultLevelPreWarning = this.Constants.DefaultAlgorithmValue_ClassA2_4300_PreWarning;
                    temperatureA2SAlgorithm.DefaultLevelAlarm = this.Constants.DefaultAlgorithmValue_ClassA2_4300_Alarm;
                    temperatureA2SAlgorithm.DefaultLevelHeavyHeat = this.Constants.DefaultAlgorithmValue_ClassA2_4300_HeavyAlarm;
                }

                // Number 36 takes the ClassB constants for 4300 under the same null guard.
                temperatureBSAlgorithm = this.FindAlgorithm(36) as FixedAlgorithm;
                if (temperatureBSAlgorithm != null)
                {
                    //Same as 4300 classB
                    temperatureBSAlgorithm.DefaultLevelPreWarning = this.Constants.DefaultAlgorithmValue_ClassB_4300_PreWarning;
                    temperatureBSAlgorithm.DefaultLevelAlarm = this.Constants.DefaultAlgorithmValue_ClassB_4300_Alarm;
                    temperatureBSAlgorithm.DefaultLevelHeavyHeat = this.Constants.DefaultAlgorithmValue_ClassB_4300_HeavyAlarm;
                }
                #endregion 
                #region ION4100 and OPT4100
                // Numbers 19 and 20 are ClassicAlgorithm entries. Their constants are named
                // ION_2300 and OPT_2304, and the region label is taken as it stands. Only the
                // check on number 19 decides whether this block runs, and number 20 is updated
                // only inside it.
                ClassicAlgorithm ionClassicAlgorithm = this.FindAlgorithm(19) as ClassicAlgorithm;
                if (ionClassicAlgorithm != null)
                {
                    ionClassicAlgorithm.DefaultOffsetPreWarning = this.Constants.DefaultAlgorithmValue_ION_2300_Prewarning;
                    ionClassicAlgorithm.DefaultOffsetAlarm = this.Constants.DefaultAlgorithmValue_ION_2300_Alarm;
                    ionClassicAlgorithm.DefaultLevelHeavySmoke = this.Constants.DefaultAlgorithmValue_ION_2300_HeavyAlarm;
                    // The sample interval is set only on ClassicAlgorithm entries. None of the
                    // other algorithm types updated in this method receive one.
                    ionClassicAlgorithm.DefaultSampleInterval = this.Constants.DefaultAlgorithmValue_ION_2300_SampleInterval;

                    // Number 20 is cast without its own null check. Whenever number 19 exists, it
                    // must be present and must be a ClassicAlgorithm, or the next assignment
                    // throws a NullReferenceException.
                    ClassicAlgorithm opticalClassicAlgorithm = this.FindAlgorithm(20) as ClassicAlgorithm;
                    opticalClassicAlgorithm.DefaultOffsetPreWarning = this.Constants.DefaultAlgorithmValue_OPT_2304_Prewarning;
                    opticalClassicAlgorithm.DefaultOffsetAlarm = this.Constants.DefaultAlgorithmValue_OPT_2304_Alarm;
                    opticalClassicAlgorithm.DefaultLevelHeavySmoke = this.Constants.DefaultAlgorithmValue_OPT_2304_HeavyAlarm;
                    // The four values for number 20 come from the OPT_2304 constants, in the same
                    // order as for number 19: prewarning, alarm, heavy smoke and sample interval.
                    opticalClassicAlgorithm.DefaultSampleInterval = this.Constants.DefaultAlgorithmValue_OPT_2304_SampleInterval;
                }
                #endregion 
            }
            #endregion

        }


    }
}
