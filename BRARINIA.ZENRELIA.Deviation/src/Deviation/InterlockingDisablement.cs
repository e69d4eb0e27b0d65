/*
 * Records a user-blocked interlocking output, identified by area and point. The pair drives the
 * text, the equality and the hash.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Messages;

namespace BRARINIA.ZENRELIA.Deviation
{
	/// <summary>
	/// Zusammenfassung für InterlockingDisablement.
	/// </summary>
	public class InterlockingDisablement : BRARINIA.ZENRELIA.Deviation.Disablement
	{
		protected const BRARINIA.ZENRELIA.Types.eDisableReason _DefaultReason = BRARINIA.ZENRELIA.Types.eDisableReason.BlockedByUser;

		private int	_Area;
		private int _Point;

		public int Area
		{
			get { return _Area; }
			set { _Area = value; }
		}

		public int Point
		{
			get { return _Point; }
			set { _Point = value; }
		}

		public InterlockingDisablement()
		{
			_Area		= 0;
			_Point		= 0;
		}
		public InterlockingDisablement(int origin, DateTime dt, int area, int point )
			: base (origin,dt, _DefaultReason)
		{
			_Area		= area;
			_Point		= point;
		}
		public override string ToString()
		{
			// The event pattern gets Area as {0} and Point as {1}.
			return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.InterlockingOutputBlockedEventPattern, _Area, _Point);
		}
		public override bool Equals(object obj)
		{
			if (obj == null) 
				return false;

			InterlockingDisablement F = obj as InterlockingDisablement;

			if (F == null) 
				return false;
			
			return _Area == F.Area 
				&& _Point == F.Point;
		}
		public bool Equals(InterlockingDisablement F)
		{
			if (F == null) 
				return false;
			
			return _Area == F.Area 
				&& _Point == F.Point;
		}
		public override int GetHashCode()
		{
			// Area is multiplied by 397 before the XOR so that swapped values usually differ: area
			// 1, point 2 gives 397 ^ 2 = 399, while area 2, point 1 gives 794 ^ 1 = 795.
			return (_Area * 397) ^ _Point;
		}
	}
}
