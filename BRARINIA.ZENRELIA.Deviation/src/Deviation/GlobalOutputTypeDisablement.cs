/*
 * Records the disabling of one whole output type, such as control outputs or alarm devices, with a
 * caller-supplied reason and a flag for whether every output was disabled. ToString first branches
 * on the flag and then on the type. When all outputs succeeded, the reason picks an FBP or
 * open-door variant of the text pattern where one exists. Equality and hashing combine the
 * base-class comparison with the output type.
 */
using System;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Deviation
{
	/// <summary>
	/// Zusammenfassung für GlobalOutputTypeDisablement.
	/// </summary>
	public class GlobalOutputTypeDisablement : BRARINIA.ZENRELIA.Deviation.Disablement
	{
		protected const BRARINIA.ZENRELIA.Types.eDisableReason _DefaultReason = BRARINIA.ZENRELIA.Types.eDisableReason.ProCu;
		private BRARINIA.ZENRELIA.Types.eOutputType	_Type;
		private bool _AllSucceeded;

		public BRARINIA.ZENRELIA.Types.eOutputType Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		public GlobalOutputTypeDisablement()
		{
			// The default type is the enum value one above FireAlarmTransmitters, so ToString uses
			// whichever case, if any, has that number, and otherwise the generic fallback text.
			_Type			= BRARINIA.ZENRELIA.Types.eOutputType.FireAlarmTransmitters+1;
			_AllSucceeded	= false;
		}
		public GlobalOutputTypeDisablement(int origin, DateTime dt, BRARINIA.ZENRELIA.Types.eOutputType type, bool fAllSucceeded, BRARINIA.ZENRELIA.Types.eDisableReason reason )
			: base (origin,dt, reason)
		{
			_Type			= type;
			_AllSucceeded	= fAllSucceeded;
		}
		public override string ToString()
		{
			// The reason variants are chosen only when every output was disabled; the "not all"
			// branch below ignores Reason.
			if( _AllSucceeded )
			{
				switch( _Type )
				{
					case eOutputType.ControlOutputs:
					{
						if( Reason == eDisableReason.Fbp )
						{
							return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllControlOutputsByFBPPattern;
						}
						else
						{
							return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllControlOutputsPattern;
						}
					}
					case BRARINIA.ZENRELIA.Types.eOutputType.FireVentilation:
					{
						if( Reason == eDisableReason.Fbp )
						{
							return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllFireVentilationOutputsByFBPPattern;
						}
						else
						{
							return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllFireVentilationOutputsPattern;
						}
					}
					case BRARINIA.ZENRELIA.Types.eOutputType.Extinguishers:
					{
						if( Reason == eDisableReason.Fbp )
						{
							return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllExtinguisherOutputsByFBPPattern;
						}
						else
						{
							return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllExtinguisherOutputsPattern;
						}
					}
					case BRARINIA.ZENRELIA.Types.eOutputType.AlarmDevices:
					{
						if( Reason == eDisableReason.Fbp )
						{
							return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllAlarmDevicesByFBPPattern;
						}
						else
						{
							return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllAlarmDevicesPattern;
						}
					}
					// Fire alarm transmitters are the only type with both an FBP and an open-door
					// variant; any other reason gives the plain pattern.
					case BRARINIA.ZENRELIA.Types.eOutputType.FireAlarmTransmitters:
					{
						if( Reason == eDisableReason.Fbp )
						{
							return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllFireAlarmTransmittersByFBPPattern;
						}
						else if( Reason == eDisableReason.OpenDoor )
						{
							return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllFireAlarmTransmittersByOpenDoorPattern;
						}
						else
						{
							return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllFireAlarmTransmittersPattern;
						}
					}
					// Fault alarm transmitters have an open-door variant but no FBP variant, so an
					// Fbp reason gives the plain pattern here.
					case BRARINIA.ZENRELIA.Types.eOutputType.FaultAlarmTransmitters:
					{
						if( Reason == eDisableReason.OpenDoor )
						{
							return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllFaultAlarmTransmittersByOpenDoorPattern;
						}
						else
						{
							return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllFaultAlarmTransmittersPattern;
						}
					}
					case BRARINIA.ZENRELIA.Types.eOutputType.Interlocking:
					{
						return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllInterlockingOutputsPattern;
					}
					// A type with no text pattern of its own falls back to a fixed English string
					// that names the enum value, e.g. "All Devicetype X  disabled".
					default:
					{
						return string.Format("All Devicetype {0}  disabled", _Type.ToString() );
					}
				}
			}
			else
			{
				// Without full success, the text depends on the output type alone.
				switch( _Type )
				{
					case eOutputType.ControlOutputs:
					{
						return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllControlOutputsNotAllPattern;
					}
					case BRARINIA.ZENRELIA.Types.eOutputType.FireVentilation:
					{
						return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllFireVentilationOutputsNotAllPattern;
					}
					case BRARINIA.ZENRELIA.Types.eOutputType.Extinguishers:
					{
						return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllExtinguisherOutputsNotAllPattern;
					}
					case BRARINIA.ZENRELIA.Types.eOutputType.AlarmDevices:
					{
						return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllAlarmDevicesNotAllPattern;
					}
					case BRARINIA.ZENRELIA.Types.eOutputType.FireAlarmTransmitters:
					{
						return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllFireAlarmTransmittersNotAllPattern;
					}
					case BRARINIA.ZENRELIA.Types.eOutputType.FaultAlarmTransmitters:
					{
						return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllFaultAlarmTransmittersNotAllPattern;
					}
					case BRARINIA.ZENRELIA.Types.eOutputType.Interlocking:
					{
						return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledAllInterlockingOutputsNotAllPattern;
					}
					default:
					{
						return string.Format("Not All Devicetype {0} disabled", _Type.ToString() );
					}
				}
			}
		}
		public override bool Equals(object obj)
		{
			if (obj == null) 
				return false;

			GlobalOutputTypeDisablement F = obj as GlobalOutputTypeDisablement;

			if (F == null) 
				return false;
			
			// Both the base-class comparison and an equal Type are needed, so two records of the
			// same type with different base data can differ.
			return base.Equals (obj) 
				&& _Type == F.Type;
		}
		public bool Equals(GlobalOutputTypeDisablement F)
		{
			if (F == null) 
				return false;
			
			return base.Equals (F) 
				&& _Type == F.Type;
		}
		public override int GetHashCode()
		{
			// XOR mixes the base hash with the numeric enum value, so objects that are equal under
			// the rule above get equal hashes.
			return base.GetHashCode() ^ (int)_Type;
		}
	}
}
