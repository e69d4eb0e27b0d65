/*
 * A time channel that sorts by EBL address, sits in the tree under its parent's tree parent, and
 * shows a one-based number.
 */
using System;

namespace BRARINIA.ZENRELIA.Data.Units
{
	public class ExternalTimeChannel : EBLObject, System.IComparable
	{
		public ExternalTimeChannel(string theName, uint theId, EBLObject Parent) :
			base(theName, theId, Parent)
		{
		}

		#region System.IComparable Members

		public int CompareTo(object o)
		{
			return this.CompareToEBLAddress(o);
		}
		#endregion

		public override EBLObject TreeViewParent
		{
			get
			{
				return this.Parent.TreeViewParent;
			}
		}

		public uint DisplayId
    {
      // Id is zero-based, so Id 0 is shown as 1.
      get { return this.Id + 1; }
    }
	}
}
