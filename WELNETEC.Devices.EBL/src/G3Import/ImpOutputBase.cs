/*
 * Common part of imported relay and voltage outputs. The constructor builds a display name from a
 * type label and the source name, then stores the type and control expression. SetParam can later
 * replace the type or the expression from text.
 */
using System;

namespace WELNETEC.Devices.EBL.G3Import
{

	public class ImpOutputBase : ImpIOBase
	{
		public EBLG3OutputType Type { get; private set; }
		public string ControlExpression { get; private set; }

		public ImpOutputBase(BRARINIA.ZENRELIA.Data.Units.Output pEBLObj)
			: base(pEBLObj)
		{
			// Example: type 3 with source name Bell gives the AlarmDevice label, a dash and Bell;
			// an unlisted type 12 gives "Output ID 12 - Bell".
			Name = string.Format("{0} - {1}", ProjectOutputTypeToString(pEBLObj.Type), pEBLObj.Name);
			// Type is the raw number cast to the enum, so it depends on the enum's numbering,
			// while the label comes from the table in ProjectOutputTypeToString.
			Type = (EBLG3OutputType)pEBLObj.Type;
			ControlExpression = pEBLObj.ControlExpression;
		}

		private string ProjectOutputTypeToString(uint iType)
		{
			switch (iType)
			{
				case 3: return Properties.Resources.OutputType_AlarmDevice;
				case 4: return Properties.Resources.OutputType_AlarmTransmitter;
				case 0: return Properties.Resources.OutputType_Control;
				case 5: return Properties.Resources.OutputType_ControlNeutral;
				case 2: return Properties.Resources.OutputType_Extinguishing;
				case 1: return Properties.Resources.OutputType_FireVentilation;
				case 6: return Properties.Resources.OutputType_Interlocking;
				case 7: return Properties.Resources.OutputType_AlarmDeviceForEvacuation;
				case 8: return Properties.Resources.OutputType_RoutingEquipment;
				default:
					return string.Format("Output ID {0}", iType);
			}
		}

		protected override void SetParam(string strParam, string strValue)
		{
			if (strParam == "TYPE") { Type = ParseType(strValue); return; }
			if (strParam == "CONTROLEXPRESSION") { ControlExpression = strValue; return; }
			base.SetParam(strParam, strValue);
		}

		/// <summary>
		/// Text form of the type: ROUTINGEQUIPMENT maps to FaultlAlarmTransmitter, and any text not
		/// listed throws.
		/// </summary>
		EBLG3OutputType ParseType(string strValue)
		{
			switch (strValue)
			{
				case "INTERLOCKING": return EBLG3OutputType.Interlocking;
				case "CONTROL": return EBLG3OutputType.Control;
				case "EXTINGUISHING": return EBLG3OutputType.Extinguishing;
				case "ALARMDEVICE": return EBLG3OutputType.AlarmDevice;
				case "ROUTINGEQUIPMENT": return EBLG3OutputType.FaultlAlarmTransmitter;
				case "CONTROLNEUTRAL": return EBLG3OutputType.ControlNeutral;
				case "FIREVENTILATION": return EBLG3OutputType.FireVentilation;
			}
			throw new Exception(string.Format("No OutputType for {0}", strValue));
		}
	}
	
}
