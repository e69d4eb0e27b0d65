/*
 * Builds the imported system from a project document. It copies the system name, file path,
 * point-alarm-presentation flag and alarm reset method. It then wraps each control unit of the
 * document in an ImpControlUnit and stores it through AddChild. SetParam offers a string path for
 * the presentation flag, the door type for disabling routing equipment and the reset method, using
 * two parse helpers that throw on unknown text.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;

namespace WELNETEC.Devices.EBL.G3Import
{

	public class ImpEBL512System : NameBase
	{
		public bool PointAlarmPresentation { get; private set; }
		public DoorType DisablementOfRoutingEquipment { get; private set; }
		public ResetMethodType ResetMethod { get; private set; }
		public List<ImpControlUnit> ControlUnits { get; private set; }
		public string FileName { get; private set; }

		/// <summary>
		/// The base gets null, so NameBase sets no name or id; Name comes from the fire alarm
		/// system below, and Id stays 0.
		/// </summary>
		public ImpEBL512System(BRARINIA.ZENRELIA.Data.IDocument pDoc) : base(null)
		{
			try
			{ 
				Name = pDoc.FireAlarmSystem.Name; 
				FileName = pDoc.FilePath;
				PointAlarmPresentation = pDoc.FireAlarmSystem.UseOnlyPointAlarmPresentation;
				ControlUnits = new List<ImpControlUnit>();
				// A reset method with no case here leaves ResetMethod at its default value.
				switch (pDoc.FireAlarmSystem.AlarmResetMethod)
				{
					case BRARINIA.ZENRELIA.Types.eAlarmResetMethod.Multiple:
						ResetMethod = ResetMethodType.Multiple;
						break;

					case BRARINIA.ZENRELIA.Types.eAlarmResetMethod.Single:
						ResetMethod = ResetMethodType.Single;
						break;

					case BRARINIA.ZENRELIA.Types.eAlarmResetMethod.SingleEncapsulated:
						ResetMethod = ResetMethodType.SingleEncapsulated;
						break;
				}

				foreach (ControlUnit pCU in pDoc.ControlUnits) { AddChild(new ImpControlUnit(pCU)); }
			}
			catch (Exception ex) { throw new Exception(string.Format("Exception In System:{0}, :{1}", Name, ex.Message)); }
		}

		protected override void SetParam(string strParam, string strValue)
		{
			if (strParam == "POINTALARMPRESENTATION") { PointAlarmPresentation = bool.Parse(strValue); return; }
			if (strParam == "DISABLEMENTOFROUTINGEQUIPMENT") { DisablementOfRoutingEquipment = ParseDoorType(strValue); return; }
			if (strParam == "RESETMETHOD") { ResetMethod = ParseResetMethod(strValue); return; }
			base.SetParam(strParam, strValue);
		}

		protected override void AddChild(G3Import.EBLG3Import pObject)
		{
			if (pObject is ImpControlUnit) { ControlUnits.Add((ImpControlUnit)pObject); return; }
			base.AddChild(pObject);
		}

		ResetMethodType ParseResetMethod(string strValue)
		{
			switch (strValue)
			{
				case "SINGLE": return ResetMethodType.Single;
				case "SINGLE_ENCAPSULATED": return ResetMethodType.SingleEncapsulated;
				case "MULTIPLE": return ResetMethodType.Multiple;
				// The transposed spelling is accepted too and gives the same result as MULTIPLE.
				case "MUTLIPLE":
					return ResetMethodType.Multiple;
				default:
					throw new Exception(string.Format("Unhandled ResetMethod {0}!", strValue));
			}
		}

		/// <summary>
		/// DisablementOfRoutingEquipment is set only through SetParam, so it keeps its default when
		/// the system is built from a document.
		/// </summary>
		DoorType ParseDoorType(string strValue)
		{
			switch (strValue)
			{
				case "NONE": return DoorType.None;
				case "ANYDOOR": return DoorType.AnyDoor;
				case "CONTROLUNITDOOR": return DoorType.ControlUnitDoor;
				case "ANYCONTROLUNITDOOR": return DoorType.AnyControlUnitDoor;
				case "CONTROLUNITDOOROROWNFBP": return DoorType.ControlUnitDoorOrOwnFBP;
				default:
					throw new Exception(string.Format("Unhandled DoorType {0}!", strValue));
			}
		}
	}
}
