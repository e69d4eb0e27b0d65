/*
 * Holds a weekly schedule as one list of intervals for each weekday plus an NH list. Both
 * constructors create all eight lists, so none of them is null after construction. SetAlwaysOn
 * replaces each list with the single interval 0 to 288, and Clone builds a copy whose intervals
 * are independent of the original's. ReadOnly and ManualActivationOnly are carried over by Clone;
 * nothing else in this class reads them.
 */
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data.Units
{
	public class InternalTimeChannel : EBLObject
	{
		public List<Interval> MondayIntervals;
		public List<Interval> TuesdayIntervals;
		public List<Interval> WednesdayIntervals;
		public List<Interval> ThursdayIntervals;
		public List<Interval> FridayIntervals;
		public List<Interval> SaturdayIntervals;
		public List<Interval> SundayIntervals;
		/// <summary>
		/// Handled exactly like the seven weekday lists by SetAlwaysOn and Clone.
		/// </summary>
		public List<Interval> NHIntervals;
		public bool ManualActivationOnly { get; set; }
		public bool ReadOnly;

		/// <summary>
		/// Gives an unnamed channel with id 0 and no parent.
		/// </summary>
		public InternalTimeChannel()
			: base("", 0, null)
		{
            MondayIntervals = new List<Interval>();
            TuesdayIntervals = new List<Interval>();
            WednesdayIntervals = new List<Interval>();
            ThursdayIntervals = new List<Interval>();
            FridayIntervals = new List<Interval>();
            SaturdayIntervals = new List<Interval>();
            SundayIntervals = new List<Interval>();
            NHIntervals = new List<Interval>();
		}

		public InternalTimeChannel(string theName, uint theId, EBLObject theParent)
			: base(theName, theId, theParent)
		{            
            MondayIntervals = new List<Interval>();
            TuesdayIntervals = new List<Interval>();
            WednesdayIntervals = new List<Interval>();
            ThursdayIntervals = new List<Interval>();
            FridayIntervals = new List<Interval>();
            SaturdayIntervals = new List<Interval>();
            SundayIntervals = new List<Interval>();
            NHIntervals = new List<Interval>();
		}

      public void SetAlwaysOn()
      {
         // Each list is cleared before the add, so earlier intervals do not stay next to the
         // full-range one; the NH list is reset as well.
         MondayIntervals.Clear();
         MondayIntervals.Add(new Interval(0, 288));
         TuesdayIntervals.Clear();
         TuesdayIntervals.Add(new Interval(0, 288));
         WednesdayIntervals.Clear();
         WednesdayIntervals.Add(new Interval(0, 288));
         ThursdayIntervals.Clear();
         ThursdayIntervals.Add(new Interval(0, 288));
         FridayIntervals.Clear();
         FridayIntervals.Add(new Interval(0, 288));
         SaturdayIntervals.Clear();
         SaturdayIntervals.Add(new Interval(0, 288));
         SundayIntervals.Clear();
         SundayIntervals.Add(new Interval(0, 288));
         NHIntervals.Clear();
         NHIntervals.Add(new Interval(0, 288));
      }

		/// <summary>
		/// Makes a new Interval from F and T for each entry, so editing the copy leaves the source
		/// alone; an empty list gives an empty list.
		/// </summary>
		protected List<Interval> CloneIntervals(List<Interval> Intervals)
		{
			List<Interval> result = new List<Interval>();
			foreach (Interval thisInterval in Intervals)
			{
				result.Add(new Interval(thisInterval.F, thisInterval.T));
			}
			return result;
		}

		public override EBLObject Clone()
		{
			// The constructor's empty lists are replaced below; Parent is the same reference, not
			// a copy.
			InternalTimeChannel result = new InternalTimeChannel(this.Name, this.Id, this.Parent);
			result.MondayIntervals = this.CloneIntervals(this.MondayIntervals);
			result.TuesdayIntervals = this.CloneIntervals(this.TuesdayIntervals);
			result.WednesdayIntervals = this.CloneIntervals(this.WednesdayIntervals);
			result.ThursdayIntervals = this.CloneIntervals(this.ThursdayIntervals);
			result.FridayIntervals = this.CloneIntervals(this.FridayIntervals);
			result.SaturdayIntervals = this.CloneIntervals(this.SaturdayIntervals);
			result.SundayIntervals = this.CloneIntervals(this.SundayIntervals);
			result.NHIntervals = this.CloneIntervals(this.NHIntervals);
			result.ReadOnly = this.ReadOnly;
			result.ManualActivationOnly = this.ManualActivationOnly;
			return result;
		}
   }
}
