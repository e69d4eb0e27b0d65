/*
 * Base for control-unit messages that also name one input type. Subclasses supply the message id
 * through the protected constructors. When a message is parsed, the input type is the byte after
 * the control unit byte, and InputTypeDescription turns it into display text.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for ControlUnitInputMessage.
	/// </summary>
	public class ControlUnitInputMessage : ControlUnitMessage
	{
		/// <summary>
		/// Values count up from 0 in declaration order, and the reader casts a raw byte to this
		/// type, so reordering or inserting members changes how received bytes are read.
		/// </summary>
		public enum eInput
		{
			ActivatedAlarmTransmitterInput,
			ActivatedExtinguisherInput,
			ActivatedVentilationInput,
			MainsFaultInput,
			EvacuateInput,
			ActivatedFaultTransmitterInput,
			FaultWarningRoutingEquipmentFaultInput,
			ExtinguishingSystemFaultInput,
			KeyCabinetInput,
			AlertAnnunciationFunctionVirtualInput
		};
		protected eInput _InputType; 
		public eInput InputType
		{
			get { return _InputType; }
			set { _InputType = value; }
		}
		
		protected string InputTypeDescription
		{
			get
			{
				switch (_InputType)
				{
					case (eInput.ActivatedAlarmTransmitterInput) : 
						return ResManager.MESSAGE_G2_ControlUnitInputPoint_ActivatedAlarmTransmitterInput;
					case (eInput.ActivatedExtinguisherInput) :
						return ResManager.MESSAGE_G2_ControlUnitInputPoint_ActivatedExtinguisherInput;
					case (eInput.ActivatedVentilationInput) :
						return ResManager.MESSAGE_G2_ControlUnitInputPoint_ActivatedVentilationInput;
					case (eInput.MainsFaultInput) :
						return ResManager.MESSAGE_G2_ControlUnitInputPoint_MainsFaultInput;
					case (eInput.EvacuateInput) :
						return ResManager.MESSAGE_G2_ControlUnitInputPoint_EvacuateInput;
					case (eInput.ActivatedFaultTransmitterInput) :
						return ResManager.MESSAGE_G2_ControlUnitInputPoint_ActivatedFaultTransmitterInput;
					case (eInput.FaultWarningRoutingEquipmentFaultInput) :
						return ResManager.MESSAGE_G2_ControlUnitInputPoint_FaultWarningRoutingEquipmentFaultInput;
					case (eInput.ExtinguishingSystemFaultInput) :
						return ResManager.MESSAGE_G2_ControlUnitInputPoint_ExtinguishingSystemFaultInput;
					case (eInput.KeyCabinetInput) :
						return ResManager.MESSAGE_G2_ControlUnitInputPoint_KeyCabinetInput;
					case (eInput.AlertAnnunciationFunctionVirtualInput) :
						// This member has no resource string, so the same English phrase is shown
						// whatever the display language.
						return "Alert Annunciation Function Virtual Input";
					default :
						// Reached when a received byte matches no member; ToString then gives the
						// number, e.g. byte 12 yields "Unknown input type: 12".
						return "Unknown input type: " + _InputType.ToString();
				}
			}
		}
		protected ControlUnitInputMessage (ushort MessageId, eInput theInputType, byte theControlUnit) : base (MessageId, theControlUnit)
		{
			_InputType = theInputType;
		}
		protected ControlUnitInputMessage (ByteArrayReader  D) : base (D)
		{
			// The cast takes any byte value without checking it against the defined members.
			_InputType = (eInput) (D.NextByte());
		}

	}
}
