/*
 * Base for control unit messages that carry which input was involved. When read from a stream, one
 * byte after the control unit data becomes the input type with no range check.
 * InputTypeDescription turns that type into resource text for display and falls back to a readable
 * unknown text for values outside the enumeration.
 */
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class ControlUnitInputMessage: ControlUnitMessage
	{
		#region Enumeration
		/// <summary>
		/// Each value equals the byte read from the stream, so the numbers must stay as they are.
		/// </summary>
		public enum eInput
		{
			ActivatedAlarmTransmitterInput = 0, 
			ActivatedExtinguisherInput = 1,	
			ActivatedVentilationInput = 2,	
			MainsFaultInput = 3,
			EvacuateInput = 4,
			ActivatedFaultTransmitterInput = 5,
			FaultWarningRoutingEquipmentFaultInput = 6, 
			ExtinguishingSystemFaultInput = 7,
			KeyCabinetInput = 8,
			AlertAnnunciationFunctionVirtualInput = 9
		}
		
		protected eInput _InputType;
		public eInput InputType
		{
			get{ return _InputType; }
			set{ _InputType = value; }
			}
		#endregion Enumeration

		#region Ctor
		protected ControlUnitInputMessage( ushort MessageId, eInput theInputType, byte theControlUnit )
			: base( MessageId , theControlUnit)
		{
			_InputType = theInputType;
		}

		protected ControlUnitInputMessage( ByteArrayReader D ): base( D )
		{
			// Any byte is accepted, so values above 9 are kept as undefined enum values rather
			// than rejected.
			_InputType = (eInput)D.NextByte();
		}			
		#endregion Ctor

		#region specific implementation
		protected string InputTypeDescription
		{
			get 
			{
				switch(_InputType)
				{
					case eInput.ActivatedAlarmTransmitterInput: return DotNetResources.ResManager.MESSAGE_G2_ControlUnitInputPoint_ActivatedAlarmTransmitterInput;
					case eInput.ActivatedExtinguisherInput: return DotNetResources.ResManager.MESSAGE_G2_ControlUnitInputPoint_ActivatedExtinguisherInput;
					case eInput.ActivatedVentilationInput: return DotNetResources.ResManager.MESSAGE_G2_ControlUnitInputPoint_ActivatedVentilationInput;
					case eInput.MainsFaultInput: return DotNetResources.ResManager.MESSAGE_G2_ControlUnitInputPoint_MainsFaultInput;
					case eInput.EvacuateInput: return DotNetResources.ResManager.MESSAGE_G2_ControlUnitInputPoint_EvacuateInput;
					case eInput.ActivatedFaultTransmitterInput: return DotNetResources.ResManager.MESSAGE_G2_ControlUnitInputPoint_ActivatedFaultTransmitterInput;
					case eInput.FaultWarningRoutingEquipmentFaultInput: return DotNetResources.ResManager.MESSAGE_G2_ControlUnitInputPoint_FaultWarningRoutingEquipmentFaultInput;
					case eInput.ExtinguishingSystemFaultInput: return DotNetResources.ResManager.MESSAGE_G2_ControlUnitInputPoint_ExtinguishingSystemFaultInput;
					case eInput.KeyCabinetInput: return DotNetResources.ResManager.MESSAGE_G2_ControlUnitInputPoint_KeyCabinetInput;
					// The virtual input has a fixed English text instead of a resource entry.
					case eInput.AlertAnnunciationFunctionVirtualInput: return "Alert Annunciation Function Virtual Input";
    

					// An undefined value prints as its number, so a byte of 12 gives "Unknown
					// input type: 12".
					default: return "Unknown input type: "+_InputType;
				}				
			}
		}
		#endregion specific implementation
	}
}
