/*
 * Sorts national holidays so that every recurring holiday comes before every non-recurring one,
 * and holidays of the same kind are ordered by date.
 */
using System;
using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class NHComparer : IComparer<NationalHoliday>
    {
        public int Compare(NationalHoliday NH1, NationalHoliday NH2)
        {
            if (NH1.Recurring == true && NH2.Recurring == false)
                return -1;
            if (NH2.Recurring == true && NH1.Recurring == false)
                return 1;

            // Both holidays are recurring or both are not, so the date decides the order.
            return (NH1.Date.CompareTo(NH2.Date));
        }
    }
}
