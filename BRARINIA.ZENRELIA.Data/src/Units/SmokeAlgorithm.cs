using System;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Collections;

namespace BRARINIA.ZENRELIA.Data.Units
{
    #region SmokeAlgorithm class declaration

    /// <summary>
    /// Class that represents a SmokeAlgorithm.
    /// </summary>
    public class SmokeAlgorithm : Algorithm
    {
        /// <summary>
        /// Default Smouldering offset.
        /// </summary>
        public uint DefaultOffsetSmouldering;

        /// <summary>
        /// Default Pre-alarm offset.
        /// </summary>
        public uint DefaultOffsetPreWarning;

        /// <summary>
        /// Default Alarm offset.
        /// </summary>
        public uint DefaultOffsetAlarm;

        /// <summary>
        /// Default Heavy smoke level.
        /// </summary>
        public uint DefaultLevelHeavySmoke;

        /// <summary>
        /// Default Getting less sensitive step.
        /// </summary>
        public uint DefaultStep;

        /// <summary>
        /// Sensitivity threshold for smouldering.
        /// </summary>
        public uint OffsetSmouldering;

        /// <summary>
        /// Sensitivity threshold for pre alarm.
        /// </summary>
        public uint OffsetPreWarning;

        /// <summary>
        /// Sensitivity threshold for alarm.
        /// </summary>
        public uint OffsetAlarm;

        /// <summary>
        /// Threshold for sensor considered to be in heavy fog.
        /// </summary>
        public uint LevelHeavySmoke;

        /// <summary>
        /// Step size when changing sensitivity.
        /// </summary>
        public uint Step;

        #region Constructors

        /// <summary>
        /// Full parameterized constructor.
        /// </summary>
        /// <param name="theName">Name of the algorithm.</param>
        /// <param name="theAbbreviation">Abbreviation of the name.</param>
        /// <param name="theId">Id in the library.</param>
        /// <param name="Parent">Parent object.</param>
        /// <param name="theLoopUnitType">Type of operating loop unit that uses this algorithm.</param>
        /// <param name="theOffsetSmouldering">Sesistivity threshold for smouldering.</param>
        /// <param name="theOffsetPreWarning">Sensitivity threshold for pre alarm.</param>
        /// <param name="theOffsetAlarm">Sensitivity threshold for alarm.</param>
        /// <param name="theLevelHeavySmoke">Threshold for sensor considered to be in heavy fog.</param>
        /// <param name="theStep">Step size when changing sensitivity.</param>
        public SmokeAlgorithm(string theName, string theAbbreviation, uint theId, EBLObject Parent, uint theLoopUnitType,
                              uint theOffsetSmouldering, uint theOffsetPreWarning, uint theOffsetAlarm,
                              uint theLevelHeavySmoke, uint theStep)
        : base(theName, theAbbreviation, theId, Parent, theLoopUnitType, 0)
        {
            // Current values and defaults start equal, so a freshly constructed algorithm reports
            // no sensitivity change until a caller alters a current field.
            OffsetSmouldering = theOffsetSmouldering;
            OffsetPreWarning = theOffsetPreWarning;
            OffsetAlarm = theOffsetAlarm;
            LevelHeavySmoke = theLevelHeavySmoke;
            Step = theStep;
            // Defaults are set from the same arguments as the current values. Clone overwrites
            // them afterwards, so a copy keeps defaults that differ from its current values.
            DefaultOffsetSmouldering = theOffsetSmouldering;
            DefaultOffsetPreWarning = theOffsetPreWarning;
            DefaultOffsetAlarm = theOffsetAlarm;
            DefaultLevelHeavySmoke = theLevelHeavySmoke;
            DefaultStep = theStep;
        }

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public SmokeAlgorithm()
        : base("", "", 0, null, 0, 0)
        { }

        /// <summary>
        /// Ctor to only set parent.
        /// </summary>
        /// <param name="Parent">Parent.</param>
        public SmokeAlgorithm(EBLObject Parent)
        : base("", "", 0, Parent, 0, 0)
        { }

        #endregion

        #region EBLObject implemented methods

        /// <summary>
        /// Checks if two SmokeAlgorithms are EBLEqual by checking all values and references expect references to parent.
        /// </summary>
        /// <param name="obj">Object to compare to.</param>
        /// <returns>Are SmokeAlgorithms EBLEqual?</returns>
        public override bool EBLEquals(EBLObject obj)
        {
            // A null argument or an object of any other Algorithm subclass returns false here,
            // before base.EBLEquals is reached.
            SmokeAlgorithm newAlg = obj as SmokeAlgorithm;
            if (newAlg == null)
                return false;
            // Both current values and defaults take part, so two algorithms with the same
            // thresholds but different factory defaults are not EBLEqual.
            return base.EBLEquals(obj) &&
                   OffsetSmouldering == newAlg.OffsetSmouldering &&
                   OffsetPreWarning == newAlg.OffsetPreWarning &&
                   OffsetAlarm == newAlg.OffsetAlarm &&
                   LevelHeavySmoke == newAlg.LevelHeavySmoke &&
                   Step == newAlg.Step &&
                   DefaultOffsetSmouldering == newAlg.DefaultOffsetSmouldering &&
                   DefaultOffsetPreWarning == newAlg.DefaultOffsetPreWarning &&
                   DefaultOffsetAlarm == newAlg.DefaultOffsetAlarm &&
                   DefaultLevelHeavySmoke == newAlg.DefaultLevelHeavySmoke &&
                   DefaultStep == newAlg.DefaultStep;
        }

        /// <summary>
        /// Clones the SmokeAlgorithm.
        /// </summary>
        /// <returns>Cloned object.</returns>
        public override EBLObject Clone()
        {
            // The constructor copies the current values into the defaults too. The initializer
            // then restores this instance's own defaults. Without it, a clone of an altered
            // algorithm would take its altered values as defaults and lose the sensitivity-changed
            // flags.
            return new SmokeAlgorithm(Name, Abbreviation, Id, Parent, LoopUnitType, OffsetSmouldering, OffsetPreWarning,
                                      OffsetAlarm, LevelHeavySmoke, Step)
                {
                    DefaultOffsetSmouldering = DefaultOffsetSmouldering,
                    DefaultOffsetPreWarning = DefaultOffsetPreWarning,
                    DefaultOffsetAlarm = DefaultOffsetAlarm,
                    DefaultLevelHeavySmoke = DefaultLevelHeavySmoke,
                    DefaultStep = DefaultStep
                };
        }

        #endregion

        #region Data methods

        /// <summary>
        /// Method for assigning default values.
        /// </summary>
        /// <param name="A">New default values.</param>
        public override void AssignDefaultValues(Algorithm A)
        {
            // The cast yields null if A is not a SmokeAlgorithm, and the next line then throws
            // NullReferenceException. Callers must pass the same subclass.
            SmokeAlgorithm a = A as SmokeAlgorithm;
            // Only the defaults are replaced and the current values stay as they are. A current
            // value that equaled the old default can therefore start or stop counting as changed.
            DefaultOffsetSmouldering = a.DefaultOffsetSmouldering;
            DefaultOffsetPreWarning = a.DefaultOffsetPreWarning;
            DefaultOffsetAlarm = a.DefaultOffsetAlarm;
            DefaultLevelHeavySmoke = a.DefaultLevelHeavySmoke;
            DefaultStep = a.DefaultStep;
        }

        #endregion

        #region New methods

        /// <summary>
        /// Has decreased step value.
        /// </summary>
        public override bool HasDecreasedStepValue
        {
            // Step is unsigned, so the comparison is plain: for example Step 2 with DefaultStep 5
            // gives true, and Step 5 or 7 gives false.
            get
            {
                return Step < DefaultStep;
            }
        }

        /// <summary>
        /// Has decreased alarm offset.
        /// </summary>
        public override bool HasDecreasedAlarmOffset
        {
            // Only a lower alarm offset is reported. A raised offset returns false, for example
            // OffsetAlarm 30 against DefaultOffsetAlarm 40 gives true, and 50 gives false.
            get
            {
                return OffsetAlarm < DefaultOffsetAlarm;
            }
        }

        #endregion
    }

    #endregion

    #region FixedAlgorithm class declaration

    /// <summary>
    /// Class that represents a FixedAlgorithm.
    /// </summary>
    public class FixedAlgorithm : Algorithm
    {
        /// <summary>
        /// Default Pre-warning level.
        /// </summary>
        public uint DefaultLevelPreWarning;

        /// <summary>
        /// Default Alarm level.
        /// </summary>
        public uint DefaultLevelAlarm;

        /// <summary>
        /// Default Heavy heat level.
        /// </summary>
        public uint DefaultLevelHeavyHeat;

        /// <summary>
        /// Temperature level for operating loop unit to send Pre-warning.
        /// </summary>
        public uint LevelPreWarning;

        /// <summary>
        /// Temperature level for operating loop unit to send Alarm.
        /// </summary>
        public uint LevelAlarm;

        /// <summary>
        /// Temperature level for operating loop unit to consider extreme heat.
        /// </summary>
        public uint LevelHeavyHeat;

        #region Constructors

        /// <summary>
        /// Full parameterized constructor.
        /// </summary>
        /// <param name="theName">Name of the algorithm.</param>
        /// <param name="theAbbreviation">Abbreviation of the name.</param>
        /// <param name="theId">Id in the library.</param>
        /// <param name="Parent">Parent object.</param>
        /// <param name="theLoopUnitType">Type of operating loop unit that uses this algorithm.</param>
        /// <param name="theLevelPreWarning">Temperature level for operating loop unit to send Pre-warning.</param>
        /// <param name="theLevelAlarm">Temperature level for operating loop unit to send Alarm.</param>
        /// <param name="theLevelHeavyHeat">Temperature level for operating loop unit to consider extreme heat.</param>
        public FixedAlgorithm(string theName, string theAbbreviation, uint theId, EBLObject Parent, uint theLoopUnitType,
                              uint theLevelPreWarning, uint theLevelAlarm, uint theLevelHeavyHeat)
        : base(theName, theAbbreviation, theId, Parent, theLoopUnitType, 1)
        {
            // Same pattern as SmokeAlgorithm: current values and defaults start equal, and the
            // last base argument is 1 here instead of 0.
            LevelPreWarning = theLevelPreWarning;
            LevelAlarm = theLevelAlarm;
            LevelHeavyHeat = theLevelHeavyHeat;
            DefaultLevelPreWarning = theLevelPreWarning;
            DefaultLevelAlarm = theLevelAlarm;
            DefaultLevelHeavyHeat = theLevelHeavyHeat;
        }

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public FixedAlgorithm()
        : base("", "", 0, null, 0, 1)
        { }

        /// <summary>
        /// Ctor to only set parent.
        /// </summary>
        /// <param name="Parent">Parent.</param>
        public FixedAlgorithm(EBLObject Parent)
        : base("", "", 0, Parent, 0, 1)
        { }

        #endregion

        #region EBLObject implemented methods

        /// <summary>
        /// Checks if two FixedAlgorithms are EBLEqual by checking all values and references expect references to parent.
        /// </summary>
        /// <param name="obj">Object to compare to.</param>
        /// <returns>Are FixedAlgorithms EBLEqual?</returns>
        public override bool EBLEquals(EBLObject obj)
        {
            // Fails for null or any other subclass. DiffFixedAlgorithm is not derived from
            // FixedAlgorithm, so comparing the two always returns false.
            FixedAlgorithm newAlg = obj as FixedAlgorithm;
            if (newAlg == null)
                return false;
            return base.EBLEquals(obj) &&
                   LevelPreWarning == newAlg.LevelPreWarning &&
                   LevelAlarm == newAlg.LevelAlarm &&
                   LevelHeavyHeat == newAlg.LevelHeavyHeat &&
                   DefaultLevelPreWarning == newAlg.DefaultLevelPreWarning &&
                   DefaultLevelAlarm == newAlg.DefaultLevelAlarm &&
                   DefaultLevelHeavyHeat == newAlg.DefaultLevelHeavyHeat;
        }

        #endregion

        #region Data methods

        /// <summary>
        /// Method for assigning default values.
        /// </summary>
        /// <param name="A">New default values.</param>
        public override void AssignDefaultValues(Algorithm A)
        {
            // A non-FixedAlgorithm argument makes a null here and a NullReferenceException on the
            // next line. Only the defaults change.
            FixedAlgorithm a = A as FixedAlgorithm;
            DefaultLevelPreWarning = a.DefaultLevelPreWarning;
            DefaultLevelAlarm = a.DefaultLevelAlarm;
            DefaultLevelHeavyHeat = a.DefaultLevelHeavyHeat;
        }

        /// <summary>
        /// This method creates a new FixedAlgorithm with the same values as this.
        /// </summary>
        /// <returns>Identical EBLObject.</returns>
        public override EBLObject Clone()
        {
            // The initializer puts back this instance's defaults after the constructor has set
            // them to the current levels.
            return new FixedAlgorithm(Name, Abbreviation, Id, Parent, LoopUnitType, LevelPreWarning, LevelAlarm, LevelHeavyHeat)
                {
                    DefaultLevelPreWarning = DefaultLevelPreWarning,
                    DefaultLevelAlarm = DefaultLevelAlarm,
                    DefaultLevelHeavyHeat = DefaultLevelHeavyHeat
                };
        }

        #endregion

        #region New methods

        /// <summary>
        /// Has increased alarm level.
        /// </summary>
        public override bool HasIncreasedAlarmLevel
        {
            get
            {
                // Only a higher alarm temperature is reported: LevelAlarm 70 with
                // DefaultLevelAlarm 60 gives true, and 55 gives false.
                return LevelAlarm > DefaultLevelAlarm;
            }
        }

        #endregion
    }

    #endregion

    #region DiffFixedAlgorithm class declaration

    /// <summary>
    /// Class that represents a Differential Fixed Algorithm.
    /// </summary>
    public class DiffFixedAlgorithm : Algorithm
    {
        /// <summary>
        /// Default Pre-warning level.
        /// </summary>
        public uint DefaultLevelPreWarning;

        /// <summary>
        /// Default Alarm level.
        /// </summary>
        public uint DefaultLevelAlarm;

        /// <summary>
        /// Default Heavy heat level.
        /// </summary>
        public uint DefaultLevelHeavyHeat;

        /// <summary>
        /// Default Delay time.
        /// </summary>
        public uint DefaultDelayTime;

        /// <summary>
        /// Default Delta value for step down.
        /// </summary>
        public uint DefaultDeltaValueForStepDown;

        /// <summary>
        /// Default Step down.
        /// </summary>
        public uint DefaultStepDown;

        /// <summary>
        /// Temperature level for operating loop unit to send Pre-warning.
        /// </summary>
        public uint LevelPreWarning;

        /// <summary>
        /// Temperature level for operating loop unit to send Alarm.
        /// </summary>
        public uint LevelAlarm;

        /// <summary>
        /// Temperature level for operating loop unit to consider extreme heat.
        /// </summary>
        public uint LevelHeavyHeat;

        /// <summary>
        /// Number of cycles the operating loop unit has to wait after sending Alarm level before it can send Alarm again.
        /// </summary>
        public uint DelayTime;

        /// <summary>
        /// Decreased sensitivity.
        /// </summary>
        public uint DeltaValueForStepDown;

        /// <summary>
        /// Value that the temperature has to be lowered with, compared with the mean temperature during Alarm level, before Pre-warning or OK can be sent.
        /// </summary>
        public uint StepDown;

        #region Constructors

        /// <summary>
        /// Full parameterized constructor.
        /// </summary>
        /// <param name="theName">Name of the algorithm.</param>
        /// <param name="theAbbreviation">Abbreviation of the name.</param>
        /// <param name="theId">Id in the library.</param>
        /// <param name="Parent">Parent object.</param>
        /// <param name="theLoopUnitType">Type of operating loop unit that uses this algorithm.</param>
        /// <param name="theLevelPreWarning">Temperature level for operating loop unit to send Pre-warning.</param>
        /// <param name="theLevelAlarm">Temperature level for operating loop unit to send Alarm.</param>
        /// <param name="theLevelHeavyHeat">Temperature level for operating loop unit to consider extreme heat.</param>
        /// <param name="theDelayTime">Number of cycles the operating loop unit has to wait after sending Alarm level before it can send Alarm again.</param>
        /// <param name="theDeltaValueForStepDown">Decreased sensitivity.</param>
        /// <param name="theStepDown">Value that the temperature has to be lowered with, compared with the mean temperature during Alarm level, before Pre-warning or OK can be sent.</param>
        public DiffFixedAlgorithm(string theName, string theAbbreviation, uint theId, EBLObject Parent, uint theLoopUnitType,
                                  uint theLevelPreWarning, uint theLevelAlarm, uint theLevelHeavyHeat, uint theDelayTime,
                                  uint theDeltaValueForStepDown, uint theStepDown)
        : base(theName, theAbbreviation, theId, Parent, theLoopUnitType, 1)
        {
            // All six current values are copied to their defaults, so nothing reports a change
            // until a current field is edited.
            LevelPreWarning = theLevelPreWarning;
            LevelAlarm = theLevelAlarm;
            LevelHeavyHeat = theLevelHeavyHeat;
            DelayTime = theDelayTime;
            DeltaValueForStepDown = theDeltaValueForStepDown;
            StepDown = theStepDown;
            DefaultLevelPreWarning = theLevelPreWarning;
            DefaultLevelAlarm = theLevelAlarm;
            DefaultLevelHeavyHeat = theLevelHeavyHeat;
            DefaultDelayTime = theDelayTime;
            DefaultDeltaValueForStepDown = theDeltaValueForStepDown;
            DefaultStepDown = theStepDown;
        }

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public DiffFixedAlgorithm()
        : base("", "", 0, null, 0, 1)
        { }

        /// <summary>
        /// Ctor to only set parent.
        /// </summary>
        /// <param name="Parent">Parent.</param>
        public DiffFixedAlgorithm(EBLObject Parent)
        : base("", "", 0, Parent, 0, 1)
        { }

        #endregion

        #region EBLObject implemented methods

        /// <summary>
        /// Checks if two DiffFixedAlgorithms are EBLEqual by checking all values and references expect references to parent.
        /// </summary>
        /// <param name="obj">Object to compare to.</param>
        /// <returns>Are DiffFixedAlgorithms EBLEqual?</returns>
        public override bool EBLEquals(EBLObject obj)
        {
            // Null or a different subclass returns false. Every current and default field must
            // match, and Parent is compared only as far as base.EBLEquals does.
            DiffFixedAlgorithm newAlg = obj as DiffFixedAlgorithm;
            if (newAlg == null)
                return false;
            return base.EBLEquals(obj) &&
                   LevelPreWarning == newAlg.LevelPreWarning &&
                   LevelAlarm == newAlg.LevelAlarm &&
                   LevelHeavyHeat == newAlg.LevelHeavyHeat &&
                   DelayTime == newAlg.DelayTime &&
                   DeltaValueForStepDown == newAlg.DeltaValueForStepDown &&
                   StepDown == newAlg.StepDown &&
                   DefaultDelayTime == newAlg.DefaultDelayTime &&
                   DefaultDeltaValueForStepDown == newAlg.DefaultDeltaValueForStepDown &&
                   DefaultStepDown == newAlg.DefaultStepDown &&
                   DefaultLevelPreWarning == newAlg.DefaultLevelPreWarning &&
                   DefaultLevelAlarm == newAlg.DefaultLevelAlarm &&
                   DefaultLevelHeavyHeat == newAlg.DefaultLevelHeavyHeat;
        }

        /// <summary>
        /// This method creates a new DiffFixedAlgorithm with the same values as this.
        /// </summary>
        /// <returns>Identical EBLObject.</returns>
        public override EBLObject Clone()
        {
            // Eleven constructor arguments in fixed order. Swapping two uint arguments still
            // compiles and silently moves values between fields. The initializer restores the
            // defaults afterwards.
            return new DiffFixedAlgorithm(Name, Abbreviation, Id, Parent, LoopUnitType, LevelPreWarning, LevelAlarm, LevelHeavyHeat, DelayTime, DeltaValueForStepDown, StepDown)
                {
                    DefaultLevelPreWarning = DefaultLevelPreWarning,
                    DefaultLevelAlarm = DefaultLevelAlarm,
                    DefaultLevelHeavyHeat = DefaultLevelHeavyHeat,
                    DefaultDelayTime = DefaultDelayTime,
                    DefaultDeltaValueForStepDown = DefaultDeltaValueForStepDown,
                    DefaultStepDown = DefaultStepDown
                };
        }

        #endregion

        #region Data methods

        /// <summary>
        /// Method for assigning default values.
        /// </summary>
        /// <param name="A">New default values.</param>
        public override void AssignDefaultValues(Algorithm A)
        {
            // Throws NullReferenceException on the next line if A is not a DiffFixedAlgorithm.
            DiffFixedAlgorithm a = A as DiffFixedAlgorithm;
            DefaultLevelPreWarning = a.DefaultLevelPreWarning;
            DefaultLevelAlarm = a.DefaultLevelAlarm;
            DefaultLevelHeavyHeat = a.DefaultLevelHeavyHeat;
            DefaultDelayTime = a.DefaultDelayTime;
            DefaultDeltaValueForStepDown = a.DefaultDeltaValueForStepDown;
            DefaultStepDown = a.DefaultStepDown;
        }

        #endregion

        #region New methods

        /// <summary>
        /// Has increased alarm level.
        /// </summary>
        public override bool HasIncreasedAlarmLevel
        {
            get
            {
                // Reported as increased only when strictly above the default.
                return LevelAlarm > DefaultLevelAlarm;
            }
        }

        /// <summary>
        /// Has decreased step down.
        /// </summary>
        public override bool HasDecreasedStepDown
        {
            // A smaller StepDown is reported as decreased. For example StepDown 3 with
            // DefaultStepDown 5 gives true, and an equal value gives false.
            get
            {
                return StepDown < DefaultStepDown;
            }
        }

        #endregion
    }

    #endregion
}
