/*
 * Describes an interlocking fault identified by an area number and a point number. Both
 * constructors only store these two values, and equality and hashing use nothing else. ToString
 * puts the two values into one text pattern. No control unit is kept, and DescriptionControlUnit
 * is not overridden.
 */
#region Using Directives

using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using System;

using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
#endregion

namespace BRARINIA.ZENRELIA.G3.Deviation
{
	/// <summary>
	/// Summary description for InterlockingCombination.
	/// </summary>
	[Serializable]
    public class InterlockingCombinationFault : Fault
	{
		private ushort _Area;
		private byte _Point;

		public ushort Area
		{
			get { return _Area; }
			set { _Area = value; }
		}

		public byte Point
		{
			get { return _Point; }
			set { _Point = value; }
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
        public InterlockingCombinationFault(
            int origin, 
            FaultState theState, 
            int year, 
            int Month, 
            int Day, 
            int Hour, 
            int Minute, 
            int Second,
            ushort theArea, 
            byte thePoint
            ) : base(origin, theState, year, Month, Day, Hour, Minute, Second)
		{
			_Area = theArea;
			_Point= thePoint;
		}

        public InterlockingCombinationFault() : 
            base(0,FaultState.NonLatched,2020,1,1,12,0,0)
        {
            _Area   = 0;
            _Point  = 0;
        }
		
		public override bool  Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
            InterlockingCombinationFault C = obj as InterlockingCombinationFault;
			if (C == null) 
			{
				return false;
			}
			// Only area and point count, so two faults with the same pair are equal whatever their
			// base state or time.
			return C.Area == this._Area &&
				C.Point		== this._Point;
		}

		public bool Equals(InterlockingCombinationFault F)
		{
			if (F == null)
			{
				return false;
			}
			return F.Area == this._Area &&
				F.Point		== this._Point;
		}

		public override int GetHashCode()
		{
			// Area is widened to int, so its bits above 255 are kept. For example, area 5 with
			// point 5 gives 0, and area 256 with point 0 gives 256.
			return (int)_Area ^ (int)_Point;
		}

        public override string ToString()
        {
            // Passes area, then point. The result is not trimmed.
            return String.Format(Texts.InterlockingFaultPattern, this._Area, this._Point, "");
        }
	}
}
