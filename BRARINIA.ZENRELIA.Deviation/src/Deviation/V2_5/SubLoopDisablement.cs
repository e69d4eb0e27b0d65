/*
 * Records that one sub-loop of a loop on a control unit was disabled, extending the loop
 * disablement with a sub-loop number used in its display text, equality and hash.
 */
using System;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts;

namespace BRARINIA.ZENRELIA.Deviation.V2_5
{
	public class SubLoopDisablement : Deviation.NMASTLoopDisablement
	{
		/// <summary>
		/// Get-only, so it is set once in a constructor; the parameterless one gives 0.
		/// </summary>
		public Int32 SubLoop { get; }
		public SubLoopDisablement():base()
		{
			SubLoop = 0;
		}
        public SubLoopDisablement(
            Int32 origin,
            DateTime dt,
            Int32 controlunit, 
            Int32 loop,
            Int32 subloop )
            : 
            base(origin,dt,controlunit,loop)
		{
			this.SubLoop = subloop;
		}

		public override string ToString()
		{
			return string.Format(
				Texts.NMASTSubLoopBlockedEventPattern,
				SubLoop,
				this.Loop, 
				this.ControlUnit);
		}
		public override bool Equals (object obj)
		{
			if (obj == null)
			{
				return false;
			}

			SubLoopDisablement f = obj as SubLoopDisablement;
			if (f== null)
			{
				return(false);
			}
			// Objects with the same control unit, loop and sub-loop are equal regardless of origin
			// and time.
			return ( this.ControlUnit == f.ControlUnit && this.Loop == f.Loop && this.SubLoop == f.SubLoop );
		}
		public bool Equals(SubLoopDisablement F)
		{
			if (F == null)
			{
				return false;
			}
			return( this.ControlUnit == F.ControlUnit && this.Loop == F.Loop && this.SubLoop == F.SubLoop );
		}
		public override int GetHashCode ()
		{
			return base.GetHashCode() ^ this.ControlUnit ^ this.Loop ^ this.SubLoop;
		}
	}
}
