/*
 * Turns panel messages, picked by their extended id, into typed events, and turns acknowledge,
 * disconnect and reconnect calls into request messages. HandleMessageUnited switches on
 * ExtendedId, casts the message to its concrete class and hands it to a FireOn helper. Loop
 * enable, disable and fault messages are split further by the technical loop number type: NMAST,
 * LoopUnit, ExpansionBoard or BS4. Each public event forwards add and remove to a private backing
 * event, and each Fire helper checks for subscribers before unpacking message fields into handler
 * arguments. The outgoing methods validate their parameters where they call validators, build a
 * message and post it on the shared _Protocol.
 */
using System;
using System.ComponentModel;
using System.Text;

using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Messages;
using IProtocol = BRARINIA.ZENRELIA.Protocol.IProtocol;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using EBT = BRARINIA.ZENRELIA.Types.eEBL512ExpansionBoardFaultType;
using LFT = BRARINIA.ZENRELIA.Types.eEBL512LoopFaultType;
using BRARINIA.ZENRELIA.G3.Handlers;
using BRARINIA.ZENRELIA.G3.Messages;

namespace BRARINIA.ZENRELIA.IO.EBLClient
{
	public partial class EBLClient : IEBLClient, INotifyPropertyChanged
	{
		#region EBL512 messages
		/// <summary>
		/// The id alone picks the concrete class: each cast assumes the message object matches its
		/// id, and a mismatch throws InvalidCastException. Ids that no case lists pass through
		/// without raising any event.
		/// </summary>
		protected void HandleMessageUnited(IMessage theMessage, bool fIncoming)
		{
			ushort MessageId = theMessage.ExtendedId;
			switch (MessageId)
			{
				// Ids 1700, 1701 and 1702 take the same path. Nothing here tells them apart, so
				// any difference reaches subscribers only through the message's own fields, such
				// as State.
				case 1700:
				{
					var messageUI = (FBP1582FaultMessage)theMessage;
					FireOnFireBrigadePanel1582Fault(messageUI);
					break;
				}
				case 1701:
				{
					var messageUI = (FBP1582FaultMessage)theMessage;
					FireOnFireBrigadePanel1582Fault(messageUI);
					break;
				}
				case 1702:
				{
					var messageUI = (FBP1582FaultMessage)theMessage;
					FireOnFireBrigadePanel1582Fault(messageUI);
					break;
				}
				// Ids 1610 to 1612 share one path, the same way as the fire brigade panel ids
				// above.
				case 1610:
				{
					var messageUI = (DisplayUnit1587FaultMessage)theMessage;
					FireOnDisplayUnit1587Fault(messageUI);
					break;
				}
				case 1611:
				{
					var messageUI = (DisplayUnit1587FaultMessage)theMessage;
					FireOnDisplayUnit1587Fault(messageUI);
					break;
				}
				case 1612:
				{
					var messageUI = (DisplayUnit1587FaultMessage)theMessage;
					FireOnDisplayUnit1587Fault(messageUI);
					break;
				}
				// Ids 1510 to 1512 share the expansion board fault path.
				case 1510:
				{
					var messageUI = (EBL512ExpansionBoardFaultMessage)theMessage;
					FireOnEBL512ExpansionBoardFault(messageUI);
					break;
				}
				case 1511:
				{
					var messageUI = (EBL512ExpansionBoardFaultMessage)theMessage;
					FireOnEBL512ExpansionBoardFault(messageUI);
					break;
				}
				case 1512:
				{
					var messageUI = (EBL512ExpansionBoardFaultMessage)theMessage;
					FireOnEBL512ExpansionBoardFault(messageUI);
					break;
				}
				// Ids 1560 to 1562 share the fan control fault path.
				case 1560:
				{
					var messageUI = (EBL512FanControlFaultMessage)theMessage;
					FireOnEBL512FanControlFault(messageUI);
					break;
				}
				case 1561:
				{
					var messageUI = (EBL512FanControlFaultMessage)theMessage;
					FireOnEBL512FanControlFault(messageUI);
					break;
				}
				case 1562:
				{
					var messageUI = (EBL512FanControlFaultMessage)theMessage;
					FireOnEBL512FanControlFault(messageUI);
					break;
				}
				//EBL512 Messages
				case 1802:
				{
					// A disabled loop is routed by the type of its technical loop number. A type
					// outside the four checked raises no event.
					var messageUI = (EBL512LoopDisabledMessage)theMessage;
					if (messageUI.TechLoopNumber.Type == eTechnicalLoopNumberType.NMAST)
					{
						this.FireOnNMASTLoopDisconnected(messageUI);
					}
					else if (messageUI.TechLoopNumber.Type == eTechnicalLoopNumberType.LoopUnit)
					{
						this.FireOnLoopUnitZoneLineDisabled(messageUI);
					}
					else if (messageUI.TechLoopNumber.Type == eTechnicalLoopNumberType.ExpansionBoard)
					{
						this.FireOnExpansionBoardZoneLineDisabled(messageUI);
					}
					else if (messageUI.TechLoopNumber.Type == eTechnicalLoopNumberType.BS4)
					{
						this.FireOnBS4LoopDisconnected(messageUI);
					}
					break;
				}
				case 1803:
				{
					// Mirrors the disable case. The enabled handlers it reaches take no
					// IsSynchronised argument.
					var messageUI = (EBL512LoopEnabledMessage)theMessage;
					if (messageUI.TechLoopNumber.Type == eTechnicalLoopNumberType.NMAST)
					{
						this.FireOnNMASTLoopReconnected(messageUI);
					}
					else if (messageUI.TechLoopNumber.Type == eTechnicalLoopNumberType.LoopUnit)
					{
						this.FireOnLoopUnitZoneLineEnabled(messageUI);
					}
					else if (messageUI.TechLoopNumber.Type == eTechnicalLoopNumberType.ExpansionBoard)
					{
						this.FireOnExpansionBoardZoneLineEnabled(messageUI);
					}
					else if (messageUI.TechLoopNumber.Type == eTechnicalLoopNumberType.BS4)
					{
						this.FireOnBS4LoopReconnected(messageUI);
					}
					break;
				}

			case 1202:
				{
				// Uses a type pattern rather than a cast, so a 1202 message of another class is
				// ignored instead of throwing, unlike 1203 below.
				if (theMessage is EBL512FBPDoorOpenMessage M)
					{
						FireOnEBL512DisplayUnitDoorOpened(M);
					}
					break;
				}
			case 1203:
				{
					var messageUI = (EBL512FBPDoorClosedMessage)theMessage;
					this.FireOnEBL512DisplayUnitDoorClosed(messageUI);
					break;
				}
			case 1730:
				{
					// Ids 1730 to 1732 share the loop fault path, which splits again by loop type.
					var messageUI = (TechnicalLoopNumberFaultMessage)theMessage;
					this.FireOnTechnicalLoopNumberFaultMessage(messageUI);
					break;
				}
			case 1731:
				{
					var messageUI = (TechnicalLoopNumberFaultMessage)theMessage;
					this.FireOnTechnicalLoopNumberFaultMessage(messageUI);
					break;
				}
			case 1732:
				{
					var messageUI = (TechnicalLoopNumberFaultMessage)theMessage;
					this.FireOnTechnicalLoopNumberFaultMessage(messageUI);
					break;
				}
			}
		}

		/// <summary>
		/// Each loop type raises its own event with its own coordinates. NMAST gets control unit,
		/// loop and the from/to SCI values taken out of FaultType. ExpansionBoard gets control
		/// unit, board, then loop. LoopUnit gets only TechNo. BS4 gets control unit, loop, then
		/// board. Every branch maps FaultType through Converter.Convert, and any other type raises
		/// nothing.
		/// </summary>
		private void FireOnTechnicalLoopNumberFaultMessage(TechnicalLoopNumberFaultMessage msg)
		{
			switch (msg.TechLoopNo.Type)
			{
				case eTechnicalLoopNumberType.NMAST:
					{
						// FromSCI and ToSCI pull two numbers out of the panel fault type.
						// AcknowledgeEBL512NMASTLoopFault feeds them back into Converter.Convert,
						// so the event's arguments can be passed back unchanged to acknowledge.
						if (this._OnEBL512NMASTLoopFault != null) this._OnEBL512NMASTLoopFault(msg.TimeStamp, msg.IsSynchronised, msg.State, (int)msg.TechLoopNo.ControlUnit, (int)msg.TechLoopNo.Loop, Converter.FromSCI(msg.FaultType), Converter.ToSCI(msg.FaultType), (int)msg.Zone, (int)msg.Address, (Converter.Convert(msg.FaultType)));
					}
					break;
				case eTechnicalLoopNumberType.ExpansionBoard:
					{
						if (this._OnEBL512ExpansionBoardZoneLineInputFault != null) this._OnEBL512ExpansionBoardZoneLineInputFault(msg.TimeStamp, msg.IsSynchronised, msg.State, (int)msg.TechLoopNo.ControlUnit, (int)msg.TechLoopNo.Board, (int)msg.TechLoopNo.Loop, (int)msg.Zone, (int)msg.Address, (Converter.Convert(msg.FaultType)));
					}
					break;
				case eTechnicalLoopNumberType.LoopUnit:
					{
						if (this._OnEBL512LoopUnitZoneLineInputFault != null) this._OnEBL512LoopUnitZoneLineInputFault(msg.TimeStamp, msg.IsSynchronised, msg.State, msg.TechLoopNo.TechNo, (int)msg.Zone, (int)msg.Address, (Converter.Convert(msg.FaultType)));
					}
					break;
				case eTechnicalLoopNumberType.BS4:
					{
						// The argument order here is loop before board, the reverse of the
						// expansion board branch. Handlers must follow the delegate's parameter
						// order, not this call's visual layout.
						if (this._OnEBL512BS4LoopFault != null) this._OnEBL512BS4LoopFault(msg.TimeStamp, msg.IsSynchronised, msg.State, (int)msg.TechLoopNo.ControlUnit, (int)msg.TechLoopNo.Loop, (int)msg.TechLoopNo.Board, (int)msg.Zone, (int)msg.Address, (Converter.Convert(msg.FaultType)));
					}
					break;
			}
		}

		/// <summary>
		/// The timestamp is built from the message's separate date fields. Out-of-range values make
		/// the DateTime constructor throw ArgumentOutOfRangeException before any handler runs.
		/// </summary>
		private void FireOnNMASTLoopDisconnected(EBL512LoopDisabledMessage M)
		{
			if (this._OnNMASTLoopDisconnected != null)
			{
				this._OnNMASTLoopDisconnected(new DateTime(M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second),
					M.IsSynchronised,
					(int)M.TechLoopNumber.ControlUnit,
					(int)M.TechLoopNumber.Loop);
			}
		}

		/// <summary>
		/// Reconnect handlers receive no IsSynchronised flag, unlike the disconnect handlers.
		/// </summary>
		private void FireOnNMASTLoopReconnected(EBL512LoopEnabledMessage M)
		{
			if (this._OnNMASTLoopReconnected != null)
			{
				this._OnNMASTLoopReconnected(new DateTime(M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second),
					(int)M.TechLoopNumber.ControlUnit,
					(int)M.TechLoopNumber.Loop);
			}
		}

		private void FireOnLoopUnitZoneLineDisabled(EBL512LoopDisabledMessage M)
		{
			if (this._OnLoopUnitZoneLineDisabled != null)
			{
				// A loop unit is identified by TechNo alone, and the last argument is always the
				// literal 0.
				this._OnLoopUnitZoneLineDisabled(new DateTime(M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second),
					M.IsSynchronised,
					M.TechLoopNumber.TechNo,
					0);
			}
		}

		private void FireOnLoopUnitZoneLineEnabled(EBL512LoopEnabledMessage M)
		{
			if (this._OnLoopUnitZoneLineEnabled != null)
			{
				// Same shape as the disabled variant, without the IsSynchronised flag, and again
				// with a literal 0 last.
				this._OnLoopUnitZoneLineEnabled(new DateTime(M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second),
					M.TechLoopNumber.TechNo,
					0);
			}
		}

		private void FireOnExpansionBoardZoneLineDisabled(EBL512LoopDisabledMessage M)
		{
			if (this._OnExpansionBoardZoneLineDisabled != null)
			{
				// Expansion board zone lines are addressed by control unit, board and loop, all
				// widened to int.
				this._OnExpansionBoardZoneLineDisabled(new DateTime(M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second),
					M.IsSynchronised,
					(int)M.TechLoopNumber.ControlUnit,
					(int)M.TechLoopNumber.Board,
					(int)M.TechLoopNumber.Loop);
			}
		}

		private void FireOnExpansionBoardZoneLineEnabled(EBL512LoopEnabledMessage M)
		{
			if (this._OnExpansionBoardZoneLineEnabled != null)
			{
				this._OnExpansionBoardZoneLineEnabled(new DateTime(M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second),
					(int)M.TechLoopNumber.ControlUnit,
					(int)M.TechLoopNumber.Board,
					(int)M.TechLoopNumber.Loop);
			}
		}

		/// <summary>
		/// This private backing event lets the class test for null and invoke it. The public event
		/// only forwards subscription changes to it.
		/// </summary>
		private event EBL512DisplayUnitDoor _OnEBL512DisplayUnitDoorOpened;

		public event EBL512DisplayUnitDoor OnEBL512DisplayUnitDoorOpened
		{
			add
			{
				this._OnEBL512DisplayUnitDoorOpened += value;
			}
			remove
			{
				this._OnEBL512DisplayUnitDoorOpened -= value;
			}
		}

		/// <summary>
		/// Door messages already carry TimeStamp as a value, so no DateTime is assembled here,
		/// unlike the loop messages.
		/// </summary>
		private void FireOnEBL512DisplayUnitDoorOpened(EBL512FBPDoorOpenMessage M)
		{
			if (this._OnEBL512DisplayUnitDoorOpened != null)
			{
				this._OnEBL512DisplayUnitDoorOpened(
					M.TimeStamp,
					M.IsSynchronised,
					M.ControlUnit,
					M.Board,
					M.FBP,
					M.Is1587DisplayUnit);
			}
		}

		/// <summary>
		/// Open and closed share the EBL512DisplayUnitDoor delegate type, so one handler method can
		/// subscribe to both.
		/// </summary>
		private event EBL512DisplayUnitDoor _OnEBL512DisplayUnitDoorClosed;

		public event EBL512DisplayUnitDoor OnEBL512DisplayUnitDoorClosed
		{
			add
			{
				this._OnEBL512DisplayUnitDoorClosed += value;
			}
			remove
			{
				this._OnEBL512DisplayUnitDoorClosed -= value;
			}
		}

		/// <summary>
		/// Passes the same six fields as the open helper. Only the event raised differs.
		/// </summary>
		private void FireOnEBL512DisplayUnitDoorClosed(EBL512FBPDoorClosedMessage M)
		{
			if (this._OnEBL512DisplayUnitDoorClosed != null)
			{
				this._OnEBL512DisplayUnitDoorClosed(
					M.TimeStamp,
					M.IsSynchronised,
					M.ControlUnit,
					M.Board,
					M.FBP,
					M.Is1587DisplayUnit);
			}
		}


		/// <summary>
		/// Raised from the 1802 branch for BS4 loops, through FireOnBS4LoopDisconnected.
		/// </summary>
		private event EBL512BS4LoopDisconnected _OnEBL512BS4LoopDisconnected;

		public event EBL512BS4LoopDisconnected OnEBL512BS4LoopDisconnected
		{
			add
			{
				this._OnEBL512BS4LoopDisconnected += value;
			}
			remove
			{
				this._OnEBL512BS4LoopDisconnected -= value;
			}
		}

		/// <summary>
		/// Raised from the 1803 branch for BS4 loops, through FireOnBS4LoopReconnected.
		/// </summary>
		private event EBL512BS4LoopReconnected _OnEBL512BS4LoopReconnected;

		public event EBL512BS4LoopReconnected OnEBL512BS4LoopReconnected
		{
			add
			{
				this._OnEBL512BS4LoopReconnected += value;
			}
			remove
			{
				this._OnEBL512BS4LoopReconnected -= value;
			}
		}

		/// <summary>
		/// A BS4 loop is addressed by control unit, board and loop, the same triple as an expansion
		/// board zone line.
		/// </summary>
		private void FireOnBS4LoopDisconnected(EBL512LoopDisabledMessage M)
		{
			if (this._OnEBL512BS4LoopDisconnected != null)
			{
				this._OnEBL512BS4LoopDisconnected(new DateTime(M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second),
					M.IsSynchronised,
					(int)M.TechLoopNumber.ControlUnit,
					(int)M.TechLoopNumber.Board,
					(int)M.TechLoopNumber.Loop);
			}
		}

		private void FireOnBS4LoopReconnected(EBL512LoopEnabledMessage M)
		{
			if (this._OnEBL512BS4LoopReconnected != null)
			{
				this._OnEBL512BS4LoopReconnected(new DateTime(M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second),
					(int)M.TechLoopNumber.ControlUnit,
					(int)M.TechLoopNumber.Board,
					(int)M.TechLoopNumber.Loop);
			}
		}

		/// <summary>
		/// Validates all three numbers first, so a bad argument throws before anything is posted.
		/// It then builds a BS4-typed TechnicalLoopNumber and posts a disable request. It calls
		/// PostMessage directly, without the Running test the acknowledge methods make.
		/// </summary>
		public void DisconnectEBL512BS4Loop(int controlunit, int board, int loop)
		{
			ValidateControlUnitParameter(controlunit);
			ValidateExpansionBoardParameter(board);
			ValidateLoopParameter(loop);

			TechnicalLoopNumber TLN = new TechnicalLoopNumber((byte)controlunit, eTechnicalLoopNumberType.BS4, (byte)board, (byte)loop);
			_Protocol.PostMessage(new DisableEBL512LoopRequest(TLN));
		}

		/// <summary>
		/// The enable-request counterpart of DisconnectEBL512BS4Loop, with the same validation and
		/// the same loop number.
		/// </summary>
		public void ReconnectEBL512BS4Loop(int controlunit, int board, int loop)
		{
			ValidateControlUnitParameter(controlunit);
			ValidateExpansionBoardParameter(board);
			ValidateLoopParameter(loop);

			TechnicalLoopNumber TLN = new TechnicalLoopNumber((byte)controlunit, eTechnicalLoopNumberType.BS4, (byte)board, (byte)loop);
			_Protocol.PostMessage(new EnableEBL512LoopRequest(TLN));
		}

		private event FireBrigadePanel1582Fault _OnFireBrigadePanel1582Fault;
		public event FireBrigadePanel1582Fault OnFireBrigadePanel1582Fault
		{
			add { this._OnFireBrigadePanel1582Fault += value; }
			remove { this._OnFireBrigadePanel1582Fault -= value; }
		}

		/// <summary>
		/// Forwards State and the three unit numbers, widened to int.
		/// </summary>
		private void FireOnFireBrigadePanel1582Fault(FBP1582FaultMessage msg)
		{
			if (this._OnFireBrigadePanel1582Fault != null) this._OnFireBrigadePanel1582Fault(msg.TimeStamp, msg.IsSynchronised, msg.State, (int)msg.ControlUnit, (int)msg.ExpansionBoard, (int)msg.DisplayUnit);
		}

		/// <summary>
		/// Acknowledges by posting the same message class that arrives as ids 1700 to 1702, with 2
		/// as the final constructor argument. Validation can throw even when nothing is posted. If
		/// the protocol is null or not running, the call does nothing after validation.
		/// </summary>
		public void AcknowledgeFireBrigadePanel1582Fault(int controlunit, int board, int displayUnit)
		{
			ValidateControlUnitParameter(controlunit);
			ValidateExpansionBoardParameter(board);
			ValidateDisplayUnitParameter(displayUnit);
			if (this._Protocol != null && this._Protocol.Running)
			{
				IMessage Fault = new FBP1582FaultMessage((byte)controlunit, (byte)board, (byte)displayUnit, 2);
				this._Protocol.PostMessage(Fault);
			}
		}

		private event DisplayUnit1587Fault _OnDisplayUnit1587Fault;
		public event DisplayUnit1587Fault OnDisplayUnit1587Fault
		{
			add { this._OnDisplayUnit1587Fault += value; }
			remove { this._OnDisplayUnit1587Fault -= value; }
		}

		private void FireOnDisplayUnit1587Fault(DisplayUnit1587FaultMessage msg)
		{
			if (this._OnDisplayUnit1587Fault != null) this._OnDisplayUnit1587Fault(msg.TimeStamp, msg.IsSynchronised, msg.State, (int)msg.ControlUnit, (int)msg.ExpansionBoard, (int)msg.DisplayUnit, msg.FaultType);
		}

		public void AcknowledgeDisplayUnit1587Fault(int controlunit, int board, int displayUnit, e1587DUFaultType faultType)
		{
			ValidateControlUnitParameter(controlunit);
			// A board value of 255 skips board validation and is passed on as byte 255. Every
			// other value must pass ValidateExpansionBoardParameter.
			if (board != 255) ValidateExpansionBoardParameter(board);
			ValidateDisplayUnitParameter(displayUnit);
			if (this._Protocol != null && this._Protocol.Running)
			{
				// The fault type is passed through unchanged, so the acknowledgement names the
				// specific display unit fault it answers.
				IMessage Fault = new DisplayUnit1587FaultMessage((byte)controlunit, (byte)board, (byte)displayUnit, faultType, 2);
				this._Protocol.PostMessage(Fault);
			}
		}



		private event EBL512ExpansionBoardFault _OnEBL512ExpansionBoardFault;
		public event EBL512ExpansionBoardFault OnEBL512ExpansionBoardFault
		{
			add { this._OnEBL512ExpansionBoardFault += value; }
			remove { this._OnEBL512ExpansionBoardFault -= value; }
		}

		private void FireOnEBL512ExpansionBoardFault(EBL512ExpansionBoardFaultMessage msg)
		{
			// Passes the expansion board fault type straight through, with no conversion.
			if (this._OnEBL512ExpansionBoardFault != null) this._OnEBL512ExpansionBoardFault(msg.TimeStamp, msg.IsSynchronised, msg.State, (int)msg.ControlUnit, (int)msg.ExpansionBoard, msg.FaultType);
		}

		/// <summary>
		/// Posts an EBL512ExpansionBoardFaultMessage carrying the given fault type and 2, only
		/// while the protocol is running.
		/// </summary>
		public void AcknowledgeEBL512ExpansionBoardFault(int controlunit, int board, eEBL512ExpansionBoardFaultType faultType)
		{
			ValidateControlUnitParameter(controlunit);
			ValidateExpansionBoardParameter(board);
			if (this._Protocol != null && this._Protocol.Running)
			{
				IMessage Fault = new EBL512ExpansionBoardFaultMessage((byte)controlunit, (byte)board, faultType, 2);
				this._Protocol.PostMessage(Fault);
			}
		}

		private event EBL512FanControlFault _OnEBL512FanControlFault;
		public event EBL512FanControlFault OnEBL512FanControlFault
		{
			add { this._OnEBL512FanControlFault += value; }
			remove { this._OnEBL512FanControlFault -= value; }
		}

		private void FireOnEBL512FanControlFault(EBL512FanControlFaultMessage msg)
		{
			// Fan control faults carry only control unit and fan control number, beyond time, sync
			// flag and State.
			if (this._OnEBL512FanControlFault != null) this._OnEBL512FanControlFault(msg.TimeStamp, msg.IsSynchronised, msg.State, (int)msg.ControlUnit, (int)msg.FanControl);
		}

		/// <summary>
		/// Builds the reply from the same message class as incoming ids 1560 to 1562, with 2 as the
		/// final argument.
		/// </summary>
		public void AcknowledgeEBL512FanControlFault(int controlunit, int fancontrol)
		{
			ValidateControlUnitParameter(controlunit);
			ValidateFanControlParameter(fancontrol);
			if (this._Protocol != null && this._Protocol.Running)
			{
				IMessage Fault = new EBL512FanControlFaultMessage((byte)controlunit, (byte)fancontrol, 2);
				this._Protocol.PostMessage(Fault);
			}
		}

		private static void ValidateFanControlParameter(int fancontrol)
		{

		}



		/// <summary>
		/// This and the three loop fault events below are raised only by
		/// FireOnTechnicalLoopNumberFaultMessage, each for one loop type.
		/// </summary>
		private event EBL512NMASTLoopFault _OnEBL512NMASTLoopFault;
		public event EBL512NMASTLoopFault OnEBL512NMASTLoopFault
		{
			add { this._OnEBL512NMASTLoopFault += value; }
			remove { this._OnEBL512NMASTLoopFault -= value; }
		}

		private event EBL512BS4LoopFault _OnEBL512BS4LoopFault;
		public event EBL512BS4LoopFault OnEBL512BS4LoopFault
		{
			add { this._OnEBL512BS4LoopFault += value; }
			remove { this._OnEBL512BS4LoopFault -= value; }
		}

		private event EBL512ExpansionBoardZoneLineInputFault _OnEBL512ExpansionBoardZoneLineInputFault;
		public event EBL512ExpansionBoardZoneLineInputFault OnEBL512ExpansionBoardZoneLineInputFault
		{
			add { this._OnEBL512ExpansionBoardZoneLineInputFault += value; }
			remove { this._OnEBL512ExpansionBoardZoneLineInputFault -= value; }
		}

		private event EBL512LoopUnitZoneLineInputFault _OnEBL512LoopUnitZoneLineInputFault;
		public event EBL512LoopUnitZoneLineInputFault OnEBL512LoopUnitZoneLineInputFault
		{
			add { this._OnEBL512LoopUnitZoneLineInputFault += value; }
			remove { this._OnEBL512LoopUnitZoneLineInputFault -= value; }
		}

		/// <summary>
		/// Unlike the other acknowledge methods, nothing is validated here. The two-argument
		/// TechnicalLoopNumber constructor is used, with no loop type given. Zone is cast to ushort
		/// and address to byte, so larger values are truncated silently. Passing back the fromsci
		/// and tosci values from the NMAST fault event rebuilds the panel fault type.
		/// </summary>
		public void AcknowledgeEBL512NMASTLoopFault(int controlunit, int loop, int fromsci, int tosci, int zone, int address, eEBL512LoopFaultType faulttype)
		{
			TechnicalLoopNumber TLN = new TechnicalLoopNumber((byte)controlunit, (byte)loop);

			eControlPanelEBL512LoopFaultType CFT = Converter.Convert(faulttype, fromsci, tosci);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage Fault = new TechnicalLoopNumberFaultMessage(TLN, CFT, (ushort)zone, (byte)address, 2);
				this._Protocol.PostMessage(Fault);
			}
		}

		/// <summary>
		/// BS4 faults carry no SCI numbers, so 0 and 0 are passed to Converter.Convert. The loop
		/// number is built the same way as in DisconnectEBL512BS4Loop.
		/// </summary>
		public void AcknowledgeEBL512BS4LoopFault(int controlunit, int board, int loop, int zone, int address, eEBL512LoopFaultType faulttype)
		{
			TechnicalLoopNumber TLN = new TechnicalLoopNumber((byte)controlunit, eTechnicalLoopNumberType.BS4, (byte)board, (byte)loop);

			eControlPanelEBL512LoopFaultType CFT = Converter.Convert(faulttype, 0, 0);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage Fault = new TechnicalLoopNumberFaultMessage(TLN, CFT, (ushort)zone, (byte)address, 2);
				this._Protocol.PostMessage(Fault);
			}
		}
		#endregion
	}
}
