/*
 * Describes one detector evaluation algorithm as a serializable object: a name and id from
 * EBLObject, plus an abbreviation, the loop unit type it belongs to and a category. The public
 * constants give numeric ids for specific algorithms and a separate small range for the
 * categories. The Has flags and AssignDefaultValues are virtual hooks that do nothing here.
 * EBLEquals compares the base fields first and then the three added ones.
 */
using System;
using Resources = BRARINIA.ZENRELIA.Resources;
using Constants = BRARINIA.ZENRELIA.Constants;
using IDocument = BRARINIA.ZENRELIA.Data.IDocument;

namespace BRARINIA.ZENRELIA.Data.Units
{
    [Serializable]
    public class Algorithm : EBLObject
    {

        #region CONSTANTS
        /// <summary>
        /// Ids for individual algorithms, grouped by detector family and variant. They are plain
        /// numbers and are not tied to the AlgorithmType categories below.
        /// </summary>
        public const uint Smoke4300L15 = 0;
        public const uint Smoke4300L35 = 1;
        public const uint Smoke4300N15 = 2;
        public const uint Smoke4300N35 = 3;
        public const uint Smoke4300H15 = 4;
        public const uint Smoke4300H35 = 5;
        public const uint Smoke4301L15 = 6;
        public const uint Smoke4301L35 = 7;
        public const uint Smoke4301N15 = 8;
        public const uint Smoke4301N35 = 9;
        public const uint Smoke4301H15 = 10;
        public const uint Smoke4301H35 = 11;
        public const uint Heat4300A1 = 12;
        public const uint Heat4300A2 = 13;
        public const uint Heat4300B = 14;
        public const uint Heat3308A1 = 15;
        public const uint Heat3308A2 = 16;
        public const uint Heat3308B = 17;
        public const uint Decision = 18;
        public const uint Classic2300 = 19;
        public const uint Classic2304 = 20;
        /// <summary>
        /// These values repeat earlier ones: Heat9910A1S and Smoke9909L15 share 19 and 20 with
        /// Classic2300 and Classic2304, and the 9909 smoke ids share 21 to 25 with the 4400
        /// detector ids. A number alone therefore does not tell which constant it came from, and
        /// the two sets cannot appear as case labels in the same switch.
        /// </summary>
        public const uint Heat9910A1S = 19;
        public const uint Smoke9909L15 = 20;
        public const uint Smoke9909L35 = 21;
        public const uint Smoke9909N15 = 22;
        public const uint Smoke9909N35 = 23;
        public const uint Smoke9909H15 = 24;
        public const uint Smoke9909H35 = 25;
        public const uint DetectorAlarm4400Algorithm_Normal = 21;
        public const uint DetectorAlarm4400Algorithm_Clean = 22;
        public const uint DetectorAlarm4400Algorithm_SmokeSteam = 23;
        public const uint DetectorAlarm4400Algorithm_CookingWelding = 24;
        public const uint DetectorAlarm4400Algorithm_Heater = 25;
        public const uint DetectorAlarm4401Algorithm_Normal = 26;
        public const uint DetectorAlarm4401Algorithm_Clean = 27;
        public const uint DetectorAlarm4401Algorithm_SmokeSteam = 28;
        public const uint DetectorAlarm4400iAlgorithm_Normal = 29;
        public const uint DetectorAlarm4400iAlgorithm_Clean = 30;
        public const uint DetectorAlarm4400iAlgorithm_SmokeSteam = 31;
        public const uint DetectorAlarm4400iAlgorithm_CookingWelding = 32;
        public const uint DetectorAlarm4400iAlgorithm_Heater = 33;
        public const uint Heat4400iA1 = 34;
        public const uint Heat4400iA2 = 35;
        public const uint Heat4400iB = 36;
        public const uint DetectorAlarm4401iAlgorithm_Normal = 37;
        public const uint DetectorAlarm4401iAlgorithm_Clean = 38;
        public const uint DetectorAlarm4401iAlgorithm_SmokeSteam = 39;
        public const uint DetectorAlarm5400iAlgorithm_Normal = 40;
        public const uint DetectorAlarm5400iAlgorithm_Clean = 41;
        public const uint DetectorAlarm5400iAlgorithm_SmokeSteam = 42;
        public const uint DetectorAlarm5400iAlgorithm_CookingWelding = 43;
        public const uint DetectorAlarm5400iAlgorithm_Heater = 44;
        public const uint Heat5400iA1 = 45;
        public const uint Heat5400iA2 = 46;
        public const uint Heat5400iB = 47;
        public const uint DetectorAlarm5401iAlgorithm_Normal = 48;
        public const uint DetectorAlarm5401iAlgorithm_Clean = 49;
        public const uint DetectorAlarm5401iAlgorithm_SmokeSteam = 50;
        public const uint HeatA1R4621 = 51;
        public const uint HeatA2S4621 = 52;
        public const uint HeatBS4621 = 53;
        #endregion

        #region FIELDS
        // Constant algorithm types
        public const uint SmokeAlgorithmType = 0;
        public const uint HeatAlgorithmType = 1;
        public const uint SmokeAndHeatAlgorithmType = 2;
        public const uint ClassicAlgorithmType = 3;
        public const uint AreaAlgorithmType = 4;

        /// <summary>
        /// Starts empty and takes part in EBLEquals, where == compares strings by value.
        /// </summary>
        public string Abbreviation = string.Empty;

        /// <summary>
        /// Set by the constructors and public for direct writes; nothing here checks that
        /// AlgorithmType holds one of the five category values.
        /// </summary>
        public uint LoopUnitType;
        public uint AlgorithmType;

        #endregion FIELDS

        #region PROPERTIES

        /// <summary>
        /// Each Has flag returns false in this class; being virtual, a derived algorithm can
        /// override it to return true.
        /// </summary>
        public virtual bool HasDecreasedStepDown
        {
            get
            {
                return false;
            }
        }

        public virtual bool HasDecreasedStepValue
        {
            get
            {
                return false;
            }
        }

        public virtual bool HasDecreasedAlarmOffset
        {
            get
            {
                return false;
            }
        }

        public virtual bool HasIncreasedAlarmLevel
        {
            get
            {
                return false;
            }
        }

        public virtual bool HasIncreasedRiseTime
        {
            get
            {
                return false;
            }
        }

        public virtual bool HasIncreasedMinimumTime
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the plain Name as the identifying name.
        /// </summary>
        public override string IdName
        {
            get
            {
                return Name;
            }
        }

        #endregion PROPERTIES

        #region CONSTRUCTORS

        /// <summary>
        /// Everything starts at zero or empty, with no parent.
        /// </summary>
        public Algorithm()
            : base("", 0u, null)
        {
            LoopUnitType = 0;
            AlgorithmType = 0;
            Abbreviation = "";
        }

        public Algorithm(string theName, string theAbbreviation, uint theId, EBLObject theParent, uint theLoopUnitType, uint theAlgorithmType)
            : base(theName, theId, theParent)
        {
            LoopUnitType = theLoopUnitType;
            AlgorithmType = theAlgorithmType;
            Abbreviation = theAbbreviation;
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Does nothing in this class and ignores A; derived algorithms can override it.
        /// </summary>
        public virtual void AssignDefaultValues(Algorithm A)
        {
        }

        /// <summary>
        /// The as cast also accepts derived algorithms. base.EBLEquals runs before the field
        /// checks, so a mismatch there ends the comparison early.
        /// </summary>
        public override bool EBLEquals(EBLObject obj)
        {
            Algorithm a = obj as Algorithm;
            return (a != null && base.EBLEquals(obj) && LoopUnitType == a.LoopUnitType && AlgorithmType == a.AlgorithmType && Abbreviation == a.Abbreviation);
        }
        #endregion METHODS
    } // Algorithm
}
