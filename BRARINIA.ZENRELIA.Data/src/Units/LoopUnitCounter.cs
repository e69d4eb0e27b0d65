using System;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Represents a counter that holds the number of Loop Units of one type</summary>
    public class LoopUnitCounter
    {
        #region Properties

        /// <summary>
        /// Returns the count of the LoopUnits belonging to the counter
        /// </summary>
        public uint Count
        {
            get
            {
                return _Count;
            }
        }

        /// <summary>
        /// Returns the quiescent current consumption of one Loop Unit
        /// </summary>
        public double QuiescentConsumption
        {
            get
            {
                return _QuiescentConsumption;
            }
        }

        /// <summary>
        /// Returns the quiescent consumption of all LoopUnits
        /// </summary>
        public double TotalQuiescentConsumption
        {
            get
            {
                // Scales the per-unit value by the current count, e.g. 0.3 per unit with 4 units
                // gives 1.2; an empty counter gives 0.
                return _QuiescentConsumption * _Count;
            }
        }

        /// <summary>
        /// Returns the active current consumption of one Loop Unit
        /// </summary>
        public double ActiveConsumption
        {
            get
            {
                return _ActiveConsumption;
            }
            // Changing the per-unit value immediately changes TotalActiveConsumption for all
            // counted units.
            set
            {
                _ActiveConsumption = value;
            }
        }

        /// <summary>
        /// Returns the active current consumption of all LoopUnits
        /// </summary>
        public double TotalActiveConsumption
        {
            get
            {
                return _ActiveConsumption * _Count;
            }
        }

        /// <summary>
        /// Returns the unit type of the Loop Unit
        /// </summary>
        public uint Type
        {
            get 
            {
                return type; 
            }
        }

        /// <summary>
        /// Returns true if the max count is reached
        /// </summary>
        public bool MaxReached
        {
            get
            {
                // Exact equality, not >=: the ++ operator never checks the limit, so a count
                // pushed past maxCount reports false again. A maxCount of 0 reports true for an
                // empty counter.
                return (_Count == maxCount);
            }
        }

        /// <summary>
        /// overload prefixed ++ operator to count increment of the current LoopUnitCounter
        /// </summary>
        public static LoopUnitCounter operator ++(LoopUnitCounter LUC)
        {
            // Mutates the instance passed in and returns that same object, so prefix and postfix
            // use both see the incremented counter and every reference to it shares the change.
            LUC._Count++;
            return LUC;
        }

        /// <summary>
        /// overload prefixed -- operator to count decrement of the current LoopUnitCounter
        /// </summary>
        public static LoopUnitCounter operator --(LoopUnitCounter LUC)
        {
            // Count is unsigned and unchecked by default, so decrementing at 0 wraps to
            // uint.MaxValue instead of going negative.
            LUC._Count--;
            return LUC;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for a new LoopUnitCounter
        /// </summary>
        public LoopUnitCounter(uint theLoopUnitType, double quiescentConsumption, double activeConsumption, uint theMaxCount)
        {
            type = theLoopUnitType;
            _Count = 0;

            // set consumption
            _QuiescentConsumption = quiescentConsumption;
            _ActiveConsumption = activeConsumption;

            maxCount = theMaxCount;
        }
        #endregion

        #region Private Fields

        /// <summary>
        /// Is the Count of the Loop Units
        /// </summary>
        private uint _Count;
        private uint maxCount;

        private double _QuiescentConsumption;
        private double _ActiveConsumption;
        private uint type;
        #endregion

        #region Public Methods

        /// <summary>
        /// Resets the Unit Counter
        /// </summary>
        public void Reset()
        {
            // Clears only the count; type, consumptions and the maximum are kept.
            _Count = 0;
        }
        #endregion
    }
}
