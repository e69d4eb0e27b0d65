/*
 * Imports one input, either from a DET line of a loop or from a control unit's input object. Both
 * constructors first set the numeric cross-reference fields to C_NOT_USED (-1). They then fill
 * only what the input type needs: an alarm point or pre-warning from the trigger, an external
 * fault or technical warning id and text, or the owning control unit for key cabinet alarms.
 * AddChild accepts at most one alarm point and one pre-warning.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;

namespace WELNETEC.Devices.EBL.G3Import
{
	public class ImpInput : ImpIOBase
	{
		public EBLInputType Type { get; private set; }
		public string TypeDescription { get; private set; }
		public int KeyCabinetControlUnitId { get; private set; }
		public int ExternalTimeChannelId { get; private set; }
		public int TechnicalNumber { get; private set; }
		public int OutputNumber { get; private set; }
		public int Zone { get; private set; }
		public int ExternalFaultId { get; private set; }
		public string ExternalFaultText { get; private set; }
		public ImpAlarmPoint AlarmPoint { get; private set; }
		public ImpPreWarning PreWarning { get; private set; }
		public bool IsAlarmPoint = false;
		public bool IsPreWarning = false;
		public bool TechnicalWarningLatched = false;

		/// <summary>
		/// Builds an input from a DET line: the given index replaces the Id copied by the base and
		/// is formatted into Name through the S_Inputid resource.
		/// </summary>
		public ImpInput(int index, DETLine pLoop) : base(pLoop)
		{
			try
			{
				Id = index;
				Name = string.Format(Properties.Resources.S_Inputid, Id);

				KeyCabinetControlUnitId = C_NOT_USED;
				ExternalTimeChannelId = C_NOT_USED;
				TechnicalNumber = C_NOT_USED;
				OutputNumber = C_NOT_USED;
				Zone = C_NOT_USED;
				ExternalFaultId = C_NOT_USED;

				// Line types A, C and D all become alarm points, and Unused becomes Unused; any
				// other line type leaves Type at the enum's default.
				switch (pLoop.LineType)
				{
					case BRARINIA.ZENRELIA.Types.eDETLineType.TypeA:
						Type = EBLInputType.AlarmPoint;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.TypeD:
						Type = EBLInputType.AlarmPoint;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.TypeC:
						Type = EBLInputType.AlarmPoint;
						break;
					case BRARINIA.ZENRELIA.Types.eDETLineType.Unused:
						Type = EBLInputType.Unused;
						break;
				}

				// An alarm point is built from the line's DET alarm point for every Type other
				// than Unused.
				if (Type != EBLInputType.Unused)
				{
					AlarmPoint = new ImpAlarmPoint(pLoop.DETAlarmPoint);
				}
			}
			catch (Exception ex)
			{
				// Failures are rethrown with the input's name in front of the original message.
				throw new Exception(String.Format("Det8Line: {0} : {1}", Name, ex.Message));
			}
			
		}
		public ImpInput(Input pInput, AlarmPoint[] pAlarmPoints = null) : base(pInput)
		{
			try
			{
				// A field that this input's type does not fill stays -1; for example, Zone stays
				// -1 for a technical warning.
				KeyCabinetControlUnitId = C_NOT_USED;
				ExternalTimeChannelId = C_NOT_USED;
				TechnicalNumber = C_NOT_USED;
				OutputNumber = C_NOT_USED;
				Zone = C_NOT_USED;
				ExternalFaultId = C_NOT_USED;
				TypeDescription = pInput.TypeDescription;
				// For example, a type id of 9 gives ExternalFault, which the block below fills
				// only when the trigger really is an ExternalFault.
				Type = ParseType(pInput.Type.Id);
			
				if (pInput.IsAlarmPointType)
				{
					// The as cast yields null if the trigger is not an AlarmPoint, and that null
					// is what ImpAlarmPoint receives.
					AlarmPoint = new ImpAlarmPoint(pInput.Trigger as AlarmPoint);
				}
				
				if (pInput.IsPreAlarmPointType)
				{
					PreWarning = new ImpPreWarning(pInput.Trigger as AlarmPoint);
				}
				
				if (Type == EBLInputType.ExternalFault && pInput.Trigger is ExternalFault)
				{
					ExternalFaultId =(int) pInput.Trigger.Id;
					ExternalFaultText = (pInput.Trigger as ExternalFault).Text;
				}
				if (Type == EBLInputType.TechnicalWarning && pInput.Trigger is TechnicalWarning)
				{
					// A technical warning reuses ExternalFaultId and ExternalFaultText, takes the
					// id from DisplayId rather than Id, and records whether it latches.
					TechnicalWarning pTW = pInput.Trigger as TechnicalWarning;
					ExternalFaultId = (int)pTW.DisplayId;
					TechnicalWarningLatched = pTW.Latched;
					ExternalFaultText = pTW.Text; 
				}

				if (Type == EBLInputType.KeyCabinetAlarm)
				{
					// A key cabinet alarm records the id of the control unit that owns this input.
					KeyCabinetControlUnitId = (int)((EBLObject)pInput).ParentControlUnit.Id;
				}
			}
			catch (Exception ex)
			{
				throw new Exception(String.Format("Input:{0} : {1}", Name, ex.Message));
			}
		}

		/// <summary>
		/// Maps a numeric input type id. Ids 7 and 16 both give AlarmPoint, and 0 or any id not
		/// listed gives Unused rather than an error.
		/// </summary>
		EBLInputType ParseType(uint iId)
		{
			switch (iId)
			{
				case 8: return EBLInputType.ActivatedRoutingEquipment;
				case 18: return EBLInputType.ActivatedExtinguisher;
				case 15: return EBLInputType.ActivatedFaultTransmitter;
				case 24: return EBLInputType.ActivatedKeyCabinet;
				case 17: return EBLInputType.ActivatedFireVentilation;
				case 19: return EBLInputType.ActivateOutput;
				case 20: return EBLInputType.AlarmDevicesOffOrDisableZones;
				case 2: return EBLInputType.AlertAnnunciationAcknowledge;
				case 3: return EBLInputType.AlertAnnunciationReset;
				case 25: return EBLInputType.Evacuate;
				case 5: return EBLInputType.FaultSignalExternalFuses;
				case 4: return EBLInputType.LossOfMainPowerSourceToExternalPowerSupply;
				case 12: return EBLInputType.ExternalPowerSupplyDelayedBatteryFault;
				case 11: return EBLInputType.ExternalPowerSupplyDelayedMainsFault;
				case 9: return EBLInputType.ExternalFault;
				case 6: return EBLInputType.ExternalTimeChannel;
				case 21: return EBLInputType.ExtinguishingAlarm;
				case 26: return EBLInputType.ExtinguisherStart;
				case 27: return EBLInputType.ExtinguisherStop;
				case 23: return EBLInputType.ExtinguishingSystemFault;
				case 22: return EBLInputType.FaultWarningRoutingEquipmentFault;
				case 13: return EBLInputType.FireDoorClosingTest;
                case 7: return EBLInputType.AlarmPoint;
				case 10: return EBLInputType.Interlocking;
				case 1: return EBLInputType.KeyCabinetAlarm;
				case 0: return EBLInputType.Unused;
				case 14: return EBLInputType.PreWarning;
				case 28: return EBLInputType.TechnicalWarning;
				case 16: return EBLInputType.AlarmPoint;
				default: return EBLInputType.Unused;
			}
		}

		/// <summary>
		/// String form of the type mapping, which, unlike the numeric one, throws for any text it
		/// does not know.
		/// </summary>
		EBLInputType ParseType(string iId)
		{
			switch (iId)
			{
				case "UNUSED": return EBLInputType.Unused;
				case "KEYCABINET": return EBLInputType.KeyCabinetAlarm;
				case "ALERTANNUNCIATIONACKNOWLEDGE": return EBLInputType.AlertAnnunciationAcknowledge;
				case "ALERTANNUNCIATIONRESET":return EBLInputType.AlertAnnounciationReset;
				case "INTERLOCKING": return EBLInputType.Interlocking;
				case "FIREDOORCLOSINGTEST": return EBLInputType.FireDoorClosingTest;
                case "ALARMPOINT": return EBLInputType.AlarmPoint;
				case "FAULTSIGNALEXTERNALPOWERSUPPLY": return EBLInputType.FaultSignalExternalPowerSupply;
				case "EXTERNALTIMECHANNEL": return EBLInputType.ExternalTimeChannel;
				case "ACTIVATEDFIREVENTILATION": return EBLInputType.ActivatedFireVentilation;
				case "ACTIVATEDROUTINGEQUIPMENT": return EBLInputType.ActivatedRoutingEquipment;
				case "ACTIVATEDEXTINGUISHER": return EBLInputType.ActivatedExtinguisher;
				case "EXTERNALFAULT": return EBLInputType.ExternalFault;
				case "EXTINGUISHERSTART": return EBLInputType.ExtinguisherStart;
				case "EXTINGUISHERSTOP": return EBLInputType.ExtinguisherStop;
				case "LOSSOFMAINPOWERSOURCETOEXTERNALPOWERSUPPLY": return EBLInputType.LossOfMainPowerSourceToExternalPowerSupply;
				case "LOSSOFBATTERYCHARGERTOEXTERNALPOWERSUPPLY": return EBLInputType.LossOfBatteryChargeToExternalPowerSupply;
				case "PREWARNING": return EBLInputType.PreWarning;
				case "EVACUATE": return EBLInputType.Evacuate;
				case "ACTIVATEOUTPUT": return EBLInputType.ActivateOutput;
				case "EXTINGUISHINGALARM": return EBLInputType.ExtinguishingAlarm;
				case "SILENCEALARMS": return EBLInputType.SilenceAlarms;
				case "FAULTSIGNALEXTERNALFUSES": return EBLInputType.FaultSignalExternalFuses;
			}
			throw new Exception(string.Format("No EBLInputType for {0}", iId));
		}

		/// <summary>
		/// Attaches an alarm point or pre-warning; a second one of either kind throws, and any
		/// other child goes to the base, which throws.
		/// </summary>
		protected override void AddChild(EBLG3Import pObject)
		{
			if (pObject is ImpAlarmPoint)
			{
				if (AlarmPoint != null) throw new Exception(string.Format("Input {0} has multiple AlarmPoints", Name));
				AlarmPoint = pObject as ImpAlarmPoint; return;
			}
			if (pObject is ImpPreWarning)
			{
				if (PreWarning != null) throw new Exception(string.Format("Input {0} has multiple PreWarnings", Name));
				PreWarning = pObject as ImpPreWarning; return;
			}
			base.AddChild(pObject);
		}
	}
}
