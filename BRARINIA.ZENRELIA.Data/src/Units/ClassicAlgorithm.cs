using System;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Collections;

namespace BRARINIA.ZENRELIA.Data.Units
{
    #region ClassicAlgorithm class declaration

    /// <summary>
    /// Class that represents a ClassicAlgorithm.
    /// </summary>
    public class ClassicAlgorithm : Algorithm
    {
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
        /// Default Sample interval in seconds.
        /// </summary>
        public uint DefaultSampleInterval;

        /// <summary>
        /// Sensitivity threshold for pre alarm.
        /// </summary>
        public uint OffsetPreWarning;

        /// <summary>
        /// Sensitivity threshold for alarm.
        /// </summary>
        public uint OffsetAlarm;

        /// <summary>
        /// Threshold for sensor considered to be in heavy smoke.
        /// </summary>
        public uint LevelHeavySmoke;

        /// <summary>
        /// Sample interval in seconds.
        /// </summary>
        public uint SampleInterval;

        #region Constructors

        /// <summary>
        /// Full parameterized constructor.
        /// </summary>
        /// <param name="theName">Name of the algorithm.</param>
        /// <param name="theAbbreviation">Abbreviation of the name.</param>
        /// <param name="theId">Id in the library.</param>
        /// <param name="Parent">Parent object.</param>
        /// <param name="theLoopUnitType">Type of operating loop unit that uses this algorithm.</param>
        /// <param name="theOffsetPreWarning">Sensitivity threshold for pre alarm.</param>
        /// <param name="theOffsetAlarm">Sensitivity threshold for alarm.</param>
        /// <param name="theLevelHeavySmoke">Threshold for sensor considered to be in heavy smoke.</param>
        /// <param name="theSampleInterval">Sample interval in seconds.</param>
        public ClassicAlgorithm(string theName, string theAbbreviation, uint theId, EBLObject Parent, uint theLoopUnitType,
                               uint theOffsetPreWarning, uint theOffsetAlarm, uint theLevelHeavySmoke,
                               uint theSampleInterval)
            : base(theName, theAbbreviation, theId, Parent, theLoopUnitType, 3)
        {
            // Current values and defaults start equal. The last base argument is 3.
            OffsetPreWarning = theOffsetPreWarning;
            OffsetAlarm = theOffsetAlarm;
            LevelHeavySmoke = theLevelHeavySmoke;
            SampleInterval = theSampleInterval;
            DefaultOffsetPreWarning = theOffsetPreWarning;
            DefaultOffsetAlarm = theOffsetAlarm;
            DefaultLevelHeavySmoke = theLevelHeavySmoke;
            DefaultSampleInterval = theSampleInterval;
        }

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public ClassicAlgorithm()
        : base("", "", 0, null, 0, 3)
        { }

        /// <summary>
        /// Ctor to only set parent.
        /// </summary>
        /// <param name="Parent">Parent.</param>
        public ClassicAlgorithm(EBLObject Parent)
        : base("", "", 0, Parent, 0, 3)
        { }

        #endregion

        #region EBLObject implemented methods

        /// <summary>
        /// Clones the ClassicAlgorithm.
        /// </summary>
        /// <returns>Cloned object.</returns>
        public override EBLObject Clone()
        {
            // The initializer restores this instance's defaults, which the constructor would
            // otherwise set to the current values.
            return new ClassicAlgorithm(Name, Abbreviation, Id, Parent, LoopUnitType, OffsetPreWarning,
                                       OffsetAlarm, LevelHeavySmoke, SampleInterval)
            {
                DefaultOffsetPreWarning = DefaultOffsetPreWarning,
                DefaultOffsetAlarm = DefaultOffsetAlarm,
                DefaultLevelHeavySmoke = DefaultLevelHeavySmoke,
                DefaultSampleInterval = DefaultSampleInterval
            };
        }

        /// <summary>
        /// Checks if two ClassicAlgorithms are EBLEqual by checking all values and references expect references to parent.
        /// </summary>
        /// <param name="obj">Object to compare to.</param>
        /// <returns>Are ClassicAlgorithms EBLEqual?</returns>
        public override bool EBLEquals(EBLObject obj)
        {
            // Null or a different subclass returns false.
            ClassicAlgorithm newAlg = obj as ClassicAlgorithm;
            if (newAlg == null)
                return false;
            return base.EBLEquals(obj) &&
                   OffsetAlarm == newAlg.OffsetAlarm &&
                   OffsetPreWarning == newAlg.OffsetPreWarning &&
                   LevelHeavySmoke == newAlg.LevelHeavySmoke &&
                   SampleInterval == newAlg.SampleInterval &&
                   DefaultOffsetAlarm == newAlg.DefaultOffsetAlarm &&
                   DefaultOffsetPreWarning == newAlg.DefaultOffsetPreWarning &&
                   DefaultLevelHeavySmoke == newAlg.DefaultLevelHeavySmoke &&
                   DefaultSampleInterval == newAlg.DefaultSampleInterval;
        }

        #endregion

        #region Data methods

        /// <summary>
        /// Method for assigning default values.
        /// </summary>
        /// <param name="A">New default values.</param>
        public override void AssignDefaultValues(Algorithm A)
        {
            // Throws NullReferenceException on the next line when A is not a ClassicAlgorithm.
            // Only the defaults are replaced.
            ClassicAlgorithm a = A as ClassicAlgorithm;
            DefaultOffsetPreWarning = a.DefaultOffsetPreWarning;
            DefaultOffsetAlarm = a.DefaultOffsetAlarm;
            DefaultLevelHeavySmoke = a.DefaultLevelHeavySmoke;
            DefaultSampleInterval = a.DefaultSampleInterval;
        }

        #endregion

        #region New methods

        /// <summary>
        /// Has decreased step value.
        /// </summary>
        public override bool HasDecreasedStepValue
        {
            // This class implements HasDecreasedStepValue by comparing SampleInterval instead of a
            // step field. A shorter interval, for example 5 against a default of 10, gives true.
            get
            {
                return SampleInterval < DefaultSampleInterval;
            }
        }

        /// <summary>
        /// Has decreased alarm offset.
        /// </summary>
        public override bool HasDecreasedAlarmOffset
        {
            get
            {
                // Only an alarm offset below the default is reported, and an equal or higher value
                // gives false.
                return OffsetAlarm < DefaultOffsetAlarm;
            }
        }

        #endregion
    }

    #endregion
}
