/*
 * Interlocking combination read from string parameters. AREA, POINT, TEXT, BUZZER, LATCHINGOUTPUT,
 * FAULT and FAULTDETECTIONTIME each set one property, and ID sets Id through IdNameBase. Area,
 * Point and FaultDetectionTime start at -1 so an unset value stays distinct from zero, and
 * malformed numbers or flags make int.Parse or bool.Parse throw.
 */
namespace WELNETEC.Devices.EBL.Import
{
	public class InterlockingCombination : IdNameBase
	{
		public int Area { get; private set; }

		public int Point { get; private set; }

		public string Text { get; private set; }

		public bool Buzzer { get; private set; }

		public bool LatchingOutput { get; private set; }

		public bool Fault { get; private set; }

		public int FaultDetectionTime { get; private set; }

		public InterlockingCombination() { Area = -1; Point = -1; FaultDetectionTime = -1; }

		protected override void SetParam(string strParam, string strValue)
		{
			if (strParam == "AREA") { Area = int.Parse(strValue); return; }
			if (strParam == "POINT") { Point = int.Parse(strValue); return; }
			if (strParam == "TEXT") { Text = strValue; return; }
			if (strParam == "BUZZER") { Buzzer = bool.Parse(strValue); return; }
			if (strParam == "LATCHINGOUTPUT") { LatchingOutput = bool.Parse(strValue); return; }
			if (strParam == "FAULT") { Fault = bool.Parse(strValue); return; }
			if (strParam == "FAULTDETECTIONTIME") { FaultDetectionTime = int.Parse(strValue); return; }
			base.SetParam(strParam, strValue);
		}
	}
}
