using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Collections;

namespace BRARINIA.ZENRELIA.Data.Units
{
    #region CombinedDecisionAlgorithm class declaration

    /// <summary>
    /// Class that represents a CombinedDecisionAlgorithm.
    /// </summary>
    public class CombinedDecisionAlgorithm : Algorithm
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
        /// Default Pre-warning level.
        /// </summary>
        public uint DefaultLevelPreWarning;

        /// <summary>
        /// Default Alarm level.
        /// </summary>
        public uint DefaultLevelAlarm;

        /// <summary>
        /// Threshold for smoke value.
        /// </summary>
        public uint OffsetPreWarning;

        /// <summary>
        /// Threshold for smoke value.
        /// </summary>
        public uint OffsetAlarm;

        /// <summary>
        /// Temperature level for operating loop unit to send Pre-warning.
        /// </summary>
        public uint LevelPreWarning;

        /// <summary>
        /// Temperature level for operating loop unit to send Alarm.
        /// </summary>
        public uint LevelAlarm;

        #region Constructors

        /// <summary>
        /// Full parameterized constructor.
        /// </summary>
        /// <param name="theName">Name of the algorithm.</param>
        /// <param name="theAbbreviation">Abbreviation of the name.</param>
        /// <param name="theId">Id in the library.</param>
        /// <param name="theParent">Parent object.</param>
        /// <param name="theLoopUnitType">Type of operating loop unit that uses this algorithm.</param>
        /// <param name="theOffsetPreWarning">Threshold for smoke value.</param>
        /// <param name="theOffsetAlarm">Threshold for smoke value.</param>
        /// <param name="theLevelPreWarning">Temperature level for operating loop unit to send Pre-warning.</param>
        /// <param name="theLevelAlarm">>Temperature level for operating loop unit to send Alarm.</param>
        public CombinedDecisionAlgorithm(string theName, string theAbbreviation, uint theId, EBLObject theParent,
                              uint theLoopUnitType, uint theOffsetPreWarning, uint theOffsetAlarm,
                              uint theLevelPreWarning, uint theLevelAlarm)
            : base(theName, theAbbreviation, theId, theParent, theLoopUnitType, 2)
        {
            // This class sets the defaults before the current values, unlike the other algorithms.
            // The order does not matter because both come from the same arguments. The last base
            // argument is 2.
            DefaultOffsetPreWarning = theOffsetPreWarning;
            DefaultOffsetAlarm = theOffsetAlarm;
            DefaultLevelPreWarning = theLevelPreWarning;
            DefaultLevelAlarm = theLevelAlarm;
            OffsetPreWarning = theOffsetPreWarning;
            OffsetAlarm = theOffsetAlarm;
            LevelPreWarning = theLevelPreWarning;
            LevelAlarm = theLevelAlarm;
        }

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public CombinedDecisionAlgorithm()
        : base("", "", 0, null, 0, 2)
        { }

        /// <summary>
        /// Ctor to only set parent.
        /// </summary>
        /// <param name="Parent">Parent.</param>
        public CombinedDecisionAlgorithm(EBLObject Parent)
        : base("", "", 0, Parent, 0, 2)
        { }

        #endregion

        #region EBLObject implemented methods

        /// <summary>
        /// Clones the CombinedDecisionAlgorithm.
        /// </summary>
        /// <returns>Cloned object.</returns>
        public override EBLObject Clone()
        {
            // The constructor sets the defaults equal to the current values, and the initializer
            // then restores the defaults that were actually stored. Without it, every clone would
            // report no change.
            return new CombinedDecisionAlgorithm(Name, Abbreviation, Id, Parent, LoopUnitType, OffsetPreWarning, OffsetAlarm, LevelPreWarning, LevelAlarm)
            {
                DefaultOffsetPreWarning = DefaultOffsetPreWarning,
                DefaultOffsetAlarm = DefaultOffsetAlarm,
                DefaultLevelPreWarning = DefaultLevelPreWarning,
                DefaultLevelAlarm = DefaultLevelAlarm
            };
        }

        /// <summary>
        /// Checks if two CombinedDecisionAlgorithms are EBLEqual by checking all values and references expect references to parent.
        /// </summary>
        /// <param name="obj">Object to compare to.</param>
        /// <returns>Are CombinedDecisionAlgorithms EBLEqual?</returns>
        public override bool EBLEquals(EBLObject obj)
        {
            // A null argument or an object that is not a CombinedDecisionAlgorithm returns false
            // before the base comparison.
            CombinedDecisionAlgorithm newAlg = obj as CombinedDecisionAlgorithm;
            if (newAlg == null)
                return false;
            // The smoke offsets, the temperature levels and their defaults must all match for the
            // result to be true.
            return base.EBLEquals(obj) &&
                   LevelPreWarning == newAlg.LevelPreWarning &&
                   LevelAlarm == newAlg.LevelAlarm &&
                   OffsetAlarm == newAlg.OffsetAlarm &&
                   OffsetPreWarning == newAlg.OffsetPreWarning &&
                   DefaultLevelAlarm == newAlg.DefaultLevelAlarm &&
                   DefaultLevelPreWarning == newAlg.DefaultLevelPreWarning &&
                   DefaultOffsetAlarm == newAlg.DefaultOffsetAlarm &&
                   DefaultOffsetPreWarning == newAlg.DefaultOffsetPreWarning;
        }

        /// <summary>
        /// Method for assigning default values.
        /// </summary>
        /// <param name="A">New default values.</param>
        public override void AssignDefaultValues(Algorithm A)
        {
            // A is cast without a check, so passing another Algorithm subclass throws
            // NullReferenceException on the next line. The current thresholds are left unchanged.
            CombinedDecisionAlgorithm a = A as CombinedDecisionAlgorithm;
            DefaultOffsetPreWarning = a.DefaultOffsetPreWarning;
            DefaultOffsetAlarm = a.DefaultOffsetAlarm;
            DefaultLevelPreWarning = a.DefaultLevelPreWarning;
            DefaultLevelAlarm = a.DefaultLevelAlarm;
        }

        #endregion

        #region New methods

        /// <summary>
        /// Has decreased alarm offset.
        /// </summary>
        public override bool HasDecreasedAlarmOffset
        {
            get
            {
                // Smoke side: a lower alarm offset than the default counts as a change, for
                // example 20 against 25 gives true.
                return OffsetAlarm < DefaultOffsetAlarm;
            }
        }

        /// <summary>
        /// Has increased alarm level.
        /// </summary>
        public override bool HasIncreasedAlarmLevel
        {
            get
            {
                // Heat side: only a higher alarm temperature than the default counts, so the two
                // checks can be true independently.
                return LevelAlarm > DefaultLevelAlarm;
            }
        }

        #endregion
    }
    #endregion
}
