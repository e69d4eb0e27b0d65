/*
 * Sorts and holds the rows of a loop unit grid. The list keeps inserted records in ascending (Id,
 * SubId) order. A column sort sorts its backing List in place with a comparer built from the
 * column's property and direction, then raises a Reset. RecordChanged turns an edited record into
 * a replacement unit through CloneFromLoopUnitDGVRecord and the document's Replace.
 */
using BRARINIA.ZENRELIA.Data.Units;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Trace = System.Diagnostics.Trace;

namespace BRARINIA.ZENRELIA.Data.Units
{
	#region LoopUnitComparer : IComparer<LoopUnitDGVRecord>
	public class LoopUnitDGVRecordComparer : IComparer<LoopUnitDGVRecord>
	{
		PropertyDescriptor _P;
		ListSortDirection _D;

		public LoopUnitDGVRecordComparer(PropertyDescriptor propDesc, ListSortDirection direction)
		{
			_P = propDesc;
			if (_P != null)
				Debug.WriteLine(_P.Name, "Sorting", ".ctor");
			_D = direction;
		}

		#region IComparer<LoopUnitDGVREcord> Members
		/// <summary>
		/// With no property every pair compares equal. DisplayId orders by Id then SubId. Other
		/// columns compare SignificantRecord values, except that records sharing an Id are ordered
		/// by SubId.
		/// </summary>
		int IComparer<LoopUnitDGVRecord>.Compare(LoopUnitDGVRecord x, LoopUnitDGVRecord y)
		{
			int res = 0;
			if (_P != null)
			{
				if (_P.Name == "DisplayId")
				{
					res = CompareId(x, y);
				}
				else // Compute result according to metadata.
					if (x.Id == y.Id)
					res = CompareSubId(x, y);
				else
					res = CompareValues(x, y, _D);

				// Invert result if needed.
				if (_D == ListSortDirection.Descending)
					res = -res;
			}
			return res;
		}

		private int CompareId(LoopUnitDGVRecord x, LoopUnitDGVRecord y)
		{
			if (x.Id < y.Id)
				return -1;
			else if (x.Id > y.Id)
				return 1;

			return CompareSubId(x, y);
		}

		private int CompareSubId(LoopUnitDGVRecord x, LoopUnitDGVRecord y)
		{
			int res = 0;
			if (x.SubId < y.SubId)
				res = -1;
			else if (x.SubId > y.SubId)
				res = 1;

			// Compare negates again for Descending, so within one Id the SubId order stays
			// ascending in both directions.
			if (_D == ListSortDirection.Descending)
				res = -res;
			return res;
		}

		/// <summary>
		/// A value without IComparable falls back to the other side's CompareTo, then to string
		/// order, and a null sorts before a non-null. An exception, such as CompareTo given a value
		/// of another type, is traced and leaves the result at 0.
		/// </summary>
		private int CompareValues(LoopUnitDGVRecord x, LoopUnitDGVRecord y, ListSortDirection direction)
		{
			int res = 0;
			try
			{
				object o1 = _P.GetValue(x.SignificantRecord);
				object o2 = _P.GetValue(y.SignificantRecord);
				if (o1 is IComparable)
					res = ((IComparable)o1).CompareTo(o2);
				else
					if (o2 is IComparable)
						res = -((IComparable)o2).CompareTo(o1);
					else
						if (o1 != null && o2 != null && !o1.Equals(o2))
							res = o1.ToString().CompareTo(o2.ToString());
						else
							if (o1 != null && o2 == null)
								res = 1;
							else
								if (o1 == null && o2 != null)
									res = -1;
								else
									res = 0;
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				Trace.WriteLine(ex.StackTrace);
			}
			return res;
		}
		#endregion
	}

	#endregion

	#region LoopUnitDGVRecordList
	public class LoopUnitDGVRecordList : BindingList<LoopUnitDGVRecord>
	{
		private bool m_Sorted;
		private ListSortDirection m_SortDirection;
		private System.ComponentModel.PropertyDescriptor m_SortProperty;
		private IDocument _Document;


		public IDocument Document
		{
			get { return _Document; }
			set { _Document = value; }
		}

		public LoopUnitDGVRecordList()
		{
			_Document = null;
		}

		/// <summary>
		/// Useful method in case we added elements a bit brutally the the sorted list without updating the sorting.
		/// </summary>
		public void Resort()
		{
			// Reuses the last property and direction; if none was ever applied, every pair
			// compares equal.
			m_Sorted = false;
			DoApplySortCore(new LoopUnitDGVRecordComparer(m_SortProperty, m_SortDirection));
		}

		#region Methods and properties supporting search and sort.
		protected override bool SupportsSearchingCore
		{
			get { return true; }
		}

		protected override bool SupportsSortingCore
		{
			get { return true; }
		}

		protected override bool IsSortedCore
		{
			get { return m_Sorted; }
		}

		protected override System.ComponentModel.ListSortDirection SortDirectionCore
		{
			// Reports the direction of the last applied sort.
			get { return m_SortDirection; }
		}
		#endregion

		#region InsertItem
		#region InsertItem
		/// <summary>
		/// This method is overloaded in order to handle the insertion of a new element in an already sorted list.
		/// It relies on the fact that the list is always sorted by id.
		/// </summary>
		/// <param name="item"></param>
		protected override void InsertItem(int index, LoopUnitDGVRecord item)
		{
			// The index argument is ignored. With keys written as Id.SubId, inserting 3.0 into
			// 1.0, 2.0, 4.0 stops at position 2, and an equal key goes before the record it
			// matches.
			int i = 0;
			while (i < base.Count && ((base[i].Id < item.Id) || (base[i].Id == item.Id && base[i].SubId < item.SubId)))
				i++;
			// A failure here is only traced; the lines after it run either way.
			try
			{
				base.InsertItem(i, item);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				Trace.WriteLine(ex.Source);
				Trace.WriteLine(ex.StackTrace);
				if (ex.InnerException != null)
				{
					Trace.WriteLine(ex.InnerException.Message);
					Trace.WriteLine(ex.InnerException.Source);
					Trace.WriteLine(ex.InnerException.StackTrace);
				}
			}
			item.List = this;

			Trace.WriteLine("Added " + item.ToString());
		}
		#endregion

		protected override void SetItem(int index, LoopUnitDGVRecord item)
		{
			base.SetItem(index, item);
			item.List = this;
		}
		#endregion

		#region ApplyCore
		protected override PropertyDescriptor SortPropertyCore
		{
			get { return m_SortProperty; }
		}

		protected override void ApplySortCore(System.ComponentModel.PropertyDescriptor prop, ListSortDirection direction)
		{
			this.m_SortDirection = direction;
			this.m_SortProperty = prop;
			LoopUnitDGVRecordComparer comparer = new LoopUnitDGVRecordComparer(prop, direction);
			DoApplySortCore(comparer);
		}

		private void DoApplySortCore(LoopUnitDGVRecordComparer comparer)
		{
			Debug.WriteLine(comparer, "comparer", "DoApplySortCore");
			// BindingList's default constructor backs Items with a List. With any other backing
			// the sort is skipped and m_Sorted is left unchanged.
			List<LoopUnitDGVRecord> list = this.Items as List<LoopUnitDGVRecord>;
			if (list == null)
				return;
			list.Sort(comparer);
			m_Sorted = true;
			// Reset makes bound controls reread the whole list.
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		#endregion

		/// <summary>
		/// Document must be set first, as the default constructor leaves it null. The clone is
		/// built from the record's values and swapped in for the old unit, and its records are then
		/// pointed at it.
		/// </summary>
		public void RecordChanged(LoopUnitDGVRecord Record)
		{
			// ASSERT : le Loop Unit dans Record pointe ver l'objet auquel il faut appliquer le changement.

			Record.Document = _Document;
			LoopUnit NewLoopUnit = Record.LoopUnit.CloneFromLoopUnitDGVRecord(Record);
			_Document.Replace(this, Record.LoopUnit, NewLoopUnit);

			foreach (LoopUnitDGVRecord r in NewLoopUnit.GetDGVRecords())
				r.LoopUnit = NewLoopUnit;

			#region Debug trace
			Debug.WriteLine("LoopUnitDGVRecord", "RecordChanged " + Record.Id.ToString() + "." + Record.SubId.ToString(), "RecordChanged");
			#endregion
		}
	}
	#endregion
}
