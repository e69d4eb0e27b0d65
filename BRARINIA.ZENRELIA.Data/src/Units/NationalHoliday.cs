/*
 * Holds one national holiday: a date, a recurring flag and a comment. It is ordered by date alone
 * through CompareTo, while NHComparer also uses the recurring flag to put recurring holidays
 * first.
 */
using System;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class NationalHoliday : EBLObject, IComparable
    {
        /// <summary>
        /// Passes an empty name and id 0 to the base, so holidays are told apart by their fields.
        /// </summary>
        public NationalHoliday(EBLObject theParent) : base(String.Empty, 0, theParent)
        {
        }

        private DateTime date;

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }


        private bool recurring;

        public bool Recurring
        {
            set => recurring = value;
            get => recurring;
        }


        private String comment;

        public string Comment
        {
            set => comment = value;
            get => comment;
        }

        /// <summary>
        /// Builds a new DateTime from the same ticks and copies the comment and recurring flag to
        /// the same parent.
        /// </summary>
        public override EBLObject Clone()
        {
            return new NationalHoliday(Parent)
            {
                Date = new DateTime(Date.Ticks),
                Comment = Comment, Recurring = Recurring
            };
        }

        /// <summary>
        /// Compares by date only and ignores Recurring; null or any object that is not a
        /// NationalHoliday gives 0, the same as an equal date.
        /// </summary>
        public int CompareTo(Object ob)
        {
            var NH = ob as NationalHoliday;
            var cmp = 0;

            if (NH != null)
                cmp = Date.CompareTo(NH.Date);

            return cmp;
        }
    }
}
