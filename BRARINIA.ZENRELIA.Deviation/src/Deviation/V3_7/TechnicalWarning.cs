/*
 * Adds an EMEX fault type to the technical warning and overrides Fault so its text pattern follows
 * that type: battery data wrong, no reply and wrong type each map to a localized pattern, and
 * every other value gives an empty string. The full constructor passes the remaining values to the
 * base class.
 */
using System;
using BRARINIA.ZENRELIA.Types;


namespace BRARINIA.ZENRELIA.Deviation.V3_7
{
	public class TechnicalWarning : V2_8.TechnicalWarning
	{
		/// <summary>
		/// Settable after construction, and Fault reads it on every access, so changing it changes
		/// the pattern returned.
		/// </summary>
		public eEMEXFaultType EMEXFaultType { get; set; }
		public override string Fault
		{
			get
			{
				switch (EMEXFaultType)
				{
					case eEMEXFaultType.BATTERY_DATA_WRONG:
						return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisplayBatteryDataPattern;
					case eEMEXFaultType.NO_REPLY:
						return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.TechnicalWarningNoReplyPattern;
					case eEMEXFaultType.WRONG_TYPE:
						return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.TechnicalWarningWrongTypePattern;
					default:
								return string.Empty;
				}
			}
		}
		public TechnicalWarning()
		{
		}
		public TechnicalWarning(
			int origin,
			System.DateTime dt,
			ushort technicalwarningnumber ,
			byte[] text,
			bool displayonmainscreen,
			bool latched,
			bool buzzer,
			byte status,
			eEMEXFaultType emexfaulttype ) 
			: 
			base(origin,dt,technicalwarningnumber, text,displayonmainscreen,latched,buzzer,status)
		{
			EMEXFaultType = emexfaulttype;
		}
	}
}
