/*
 * Calculates battery capacity from two required backup times and two summed consumption totals.
 * Each result is rounded to two decimals, and the document supplies the formula for the total.
 */
using System;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data.Units
{
	public class BatteryCapacity
	{
        public float RequiredBatteryBackupTimeOnNormal { get; set; }

        public float RequiredBatteryBackupTimeOnAlarm { get; set; }

		public bool EBLEquals(BatteryCapacity u)
		{
			// Both times are compared with exact float equality. u is dereferenced without a
			// check, so a null argument throws.
			return ((this.RequiredBatteryBackupTimeOnNormal	== u.RequiredBatteryBackupTimeOnNormal) &&
				(this.RequiredBatteryBackupTimeOnAlarm == u.RequiredBatteryBackupTimeOnAlarm));
		}

        public void CalculateBatteryCapacity(IDocument doc, float totalquiscent, float totalactive,
                                              ref float quiscent, ref float active, ref float total)
        {
            // For example, a normal time of 24 with totalquiscent 150 gives 24*150/1000 = 3.6. The
            // alarm time is divided by 60 first, so 30 with totalactive 600 gives (30/60)*600/1000
            // = 0.3.
            quiscent = (float)System.Math.Round((RequiredBatteryBackupTimeOnNormal * totalquiscent) / 1000, 2);
            active = (float)System.Math.Round(((this.RequiredBatteryBackupTimeOnAlarm / 60) * totalactive) / 1000, 2);
            // The document gets the already rounded parts, and its result is rounded again.
            total = (float)System.Math.Round(doc.CalcRequiredBatteryTotal(quiscent, active), 2);
        }
	}
}
