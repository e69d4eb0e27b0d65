/*
 * Exposes the client's notification events and turns incoming IMessage objects into typed
 * callbacks for subscribers. Each public event has explicit add and remove accessors that forward
 * to a private event of the same delegate type. The private Fire methods invoke those private
 * events, because an event with custom accessors cannot itself be invoked. A Fire method takes one
 * message, reads the values it needs through getters such as GetControlUnitParameter, and raises
 * nothing when no handler is subscribed. A few Fire methods route one message to one of several
 * events, chosen by values the message carries.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.G3.Handlers;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Messages;
using Resources = BRARINIA.ZENRELIA.Resources;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.IO.EBLClient
{
	public partial class EBLClient : IEBLClient, INotifyPropertyChanged
	{
		/// <summary>
		/// Subscriptions go to _OnInternalError, which these accessors only add to and remove from.
		/// The same pattern repeats for each public event below: a private event field followed by
		/// a public event whose accessors forward to it.
		/// </summary>
		public event InternalError OnInternalError
		{
			add
			{
				_OnInternalError += value;
			}
			remove
			{
				_OnInternalError -= value;
			}
		}

		/// <summary>
		/// Backing store for OnSensorData. Code inside the class must invoke this field, not the
		/// public event, since the public event with custom accessors is not invocable.
		/// </summary>
		private event SensorData _OnSensorData;

		public event SensorData OnSensorData
		{
			add
			{
				_OnSensorData += value;
			}
			remove
			{
				_OnSensorData -= value;
			}
		}

		private event StringMessage _OnStringMessage;

		public event StringMessage OnStringMessage
		{
			add
			{
				_OnStringMessage += value;
			}
			remove
			{
				_OnStringMessage -= value;
			}
		}

		private event FireAlarmEx _OnFireAlarm;

		public event FireAlarmEx OnFireAlarm
		{
			add
			{
				_OnFireAlarm += value;
			}
			remove
			{
				_OnFireAlarm -= value;
			}
		}

		private event FireAlarmPointReset _OnFireAlarmPointReset;

		public event FireAlarmPointReset OnFireAlarmPointReset
		{
			add
			{
				_OnFireAlarmPointReset += value;
			}
			remove
			{
				_OnFireAlarmPointReset -= value;
			}
		}

		private event FireAlarmZoneReset _OnFireAlarmZoneReset;

		public event FireAlarmZoneReset OnFireAlarmZoneReset
		{
			add
			{
				_OnFireAlarmZoneReset += value;
			}
			remove
			{
				_OnFireAlarmZoneReset -= value;
			}
		}

		private event FireAlarmResetAll _OnFireAlarmResetAll;

		public event FireAlarmResetAll OnFireAlarmResetAll
		{
			add
			{
				_OnFireAlarmResetAll += value;
			}
			remove
			{
				_OnFireAlarmResetAll -= value;
			}
		}

		/// <summary>
		/// Passes only the message time stamp, so handlers learn when the reset-all happened but
		/// get no point, zone or control unit value from the message.
		/// </summary>
		private void FireOnFireAlarmResetAll(IMessage M)
		{
			if (_OnFireAlarmResetAll != null)
			{
				_OnFireAlarmResetAll(M.TimeStamp);
			}
		}

		/// <summary>
		/// Uses the same FireAlarmPointReset delegate type as _OnFireAlarmPointReset, so one
		/// handler method can be attached to both events. The two keep separate subscriber lists,
		/// and attaching to one does not attach to the other.
		/// </summary>
		private event FireAlarmPointReset _OnFireAlarmPointEncapsulatedReset;

		public event FireAlarmPointReset OnFireAlarmPointEncapsulatedReset
		{
			add
			{
				_OnFireAlarmPointEncapsulatedReset += value;
			}
			remove
			{
				_OnFireAlarmPointEncapsulatedReset -= value;
			}
		}

		/// <summary>
		/// Shares the FireAlarmZoneReset delegate type with _OnFireAlarmZoneReset in the same way,
		/// and also keeps its own subscriber list.
		/// </summary>
		private event FireAlarmZoneReset _OnFireAlarmZoneEncapsulatedReset;

		public event FireAlarmZoneReset OnFireAlarmZoneEncapsulatedReset
		{
			add
			{
				_OnFireAlarmZoneEncapsulatedReset += value;
			}
			remove
			{
				_OnFireAlarmZoneEncapsulatedReset -= value;
			}
		}

		/// <summary>
		/// The disabled and re-enabled events for points and zones each use their own delegate
		/// type, so each one needs a handler matching that specific type.
		/// </summary>
		private event AlarmPointDisabled _OnAlarmPointDisabled;

		public event AlarmPointDisabled OnAlarmPointDisabled
		{
			add
			{
				_OnAlarmPointDisabled += value;
			}
			remove
			{
				_OnAlarmPointDisabled -= value;
			}
		}

		private event AlarmPointReEnabled _OnAlarmPointReEnabled;

		public event AlarmPointReEnabled OnAlarmPointReEnabled
		{
			add
			{
				_OnAlarmPointReEnabled += value;
			}
			remove
			{
				_OnAlarmPointReEnabled -= value;
			}
		}

		private event AlarmZoneDisabled _OnAlarmZoneDisabled;

		public event AlarmZoneDisabled OnAlarmZoneDisabled
		{
			add
			{
				_OnAlarmZoneDisabled += value;
			}
			remove
			{
				_OnAlarmZoneDisabled -= value;
			}
		}

		private event AlarmZoneReEnabled _OnAlarmZoneReEnabled;

		public event AlarmZoneReEnabled OnAlarmZoneReEnabled
		{
			add
			{
				_OnAlarmZoneReEnabled += value;
			}
			remove
			{
				_OnAlarmZoneReEnabled -= value;
			}
		}

		/// <summary>
		/// Each fault event from here down keeps its own delegate type. Adding a new fault kind
		/// means adding another private field and public accessor pair in the same pattern.
		/// </summary>
		private event ControlUnitFault _OnControlUnitFault;

		public event ControlUnitFault OnControlUnitFault
		{
			add
			{
				_OnControlUnitFault += value;
			}
			remove
			{
				_OnControlUnitFault -= value;
			}
		}

		private event LoopUnitFault _OnLoopUnitFault;

		public event LoopUnitFault OnLoopUnitFault
		{
			add
			{
				_OnLoopUnitFault += value;
			}
			remove
			{
				_OnLoopUnitFault -= value;
			}
		}

		private event NMASTLoopFault _OnNMASTLoopFault;

		public event NMASTLoopFault OnNMASTLoopFault
		{
			add
			{
				_OnNMASTLoopFault += value;
			}
			remove
			{
				_OnNMASTLoopFault -= value;
			}
		}

		private event ExpansionBoardFault _OnExpansionBoardFault;

		public event ExpansionBoardFault OnExpansionBoardFault
		{
			add
			{
				_OnExpansionBoardFault += value;
			}
			remove
			{
				_OnExpansionBoardFault -= value;
			}
		}

		private event DisplayUnitFault _OnDisplayUnitFault;

		public event DisplayUnitFault OnDisplayUnitFault
		{
			add
			{
				_OnDisplayUnitFault += value;
			}
			remove
			{
				_OnDisplayUnitFault -= value;
			}
		}

		private event RestartFault _OnRestartFault;

		public event RestartFault OnRestartFault
		{
			add
			{
				_OnRestartFault += value;
			}
			remove
			{
				_OnRestartFault -= value;
			}
		}

		private event SystemCommunicationFault _OnSystemCommunicationFault;

		public event SystemCommunicationFault OnSystemCommunicationFault
		{
			add
			{
				_OnSystemCommunicationFault += value;
			}
			remove
			{
				_OnSystemCommunicationFault -= value;
			}
		}

		private event ExternalFault _OnExternalFault;

		public event ExternalFault OnExternalFault
		{
			add
			{
				_OnExternalFault += value;
			}
			remove
			{
				_OnExternalFault -= value;
			}
		}

		private event KeyCabinetFault _OnKeyCabinetFault;

		public event KeyCabinetFault OnKeyCabinetFault
		{
			add
			{
				_OnKeyCabinetFault += value;
			}
			remove
			{
				_OnKeyCabinetFault -= value;
			}
		}

		private event ControlUnitOutputFault _OnControlUnitOutputFault;

		public event ControlUnitOutputFault OnControlUnitOutputFault
		{
			add
			{
				_OnControlUnitOutputFault += value;
			}
			remove
			{
				_OnControlUnitOutputFault -= value;
			}
		}

		private event LoopUnitOutputFault _OnLoopUnitOutputFault;

		public event LoopUnitOutputFault OnLoopUnitOutputFault
		{
			add
			{
				_OnLoopUnitOutputFault += value;
			}
			remove
			{
				_OnLoopUnitOutputFault -= value;
			}
		}

		/// <summary>
		/// The delegate type is named LoopUnitOutputFaultV2_4, while the field and event names end
		/// in V2. The accessors pair the field and the event by exact field name, so renaming one
		/// side needs the other renamed as well.
		/// </summary>
		private event LoopUnitOutputFaultV2_4 _OnLoopUnitOutputFaultV2;

		public event LoopUnitOutputFaultV2_4 OnLoopUnitOutputFaultV2
		{
			add
			{
				_OnLoopUnitOutputFaultV2 += value;
			}
			remove
			{
				_OnLoopUnitOutputFaultV2 -= value;
			}
		}

		private event ExpansionBoardOutputFault _OnExpansionBoardOutputFault;

		public event ExpansionBoardOutputFault OnExpansionBoardOutputFault
		{
			add
			{
				_OnExpansionBoardOutputFault += value;
			}
			remove
			{
				_OnExpansionBoardOutputFault -= value;
			}
		}

		private event ControlUnitInputFault _OnControlUnitInputFault;

		public event ControlUnitInputFault OnControlUnitInputFault
		{
			add
			{
				_OnControlUnitInputFault += value;
			}
			remove
			{
				_OnControlUnitInputFault -= value;
			}
		}

		private event LoopUnitInputFault _OnLoopUnitInputFault;

		public event LoopUnitInputFault OnLoopUnitInputFault
		{
			add
			{
				_OnLoopUnitInputFault += value;
			}
			remove
			{
				_OnLoopUnitInputFault -= value;
			}
		}

		private event ExpansionBoardInputFault _OnExpansionBoardInputFault;

		public event ExpansionBoardInputFault OnExpansionBoardInputFault
		{
			add
			{
				_OnExpansionBoardInputFault += value;
			}
			remove
			{
				_OnExpansionBoardInputFault -= value;
			}
		}

		private event IncompatibleControlUnit _OnIncompatibleControlUnit;

		public event IncompatibleControlUnit OnIncompatibleControlUnit
		{
			add
			{
				_OnIncompatibleControlUnit += value;
			}
			remove
			{
				_OnIncompatibleControlUnit -= value;
			}
		}

		private event InterlockingFault _OnInterlockingFault;

		public event InterlockingFault OnInterlockingFault
		{
			add
			{
				_OnInterlockingFault += value;
			}
			remove
			{
				_OnInterlockingFault -= value;
			}
		}

		private event IOMatrixBoardFault _OnIOMatrixBoardFault;

		public event IOMatrixBoardFault OnIOMatrixBoardFault
		{
			add
			{
				_OnIOMatrixBoardFault += value;
			}
			remove
			{
				_OnIOMatrixBoardFault -= value;
			}
		}

		private event FanControlFault _OnFanControlFault;

		public event FanControlFault OnFanControlFault
		{
			add
			{
				_OnFanControlFault += value;
			}
			remove
			{
				_OnFanControlFault -= value;
			}
		}

		private event ControlUnitExternalPWSFault _OnControlUnitExternalPWSFault;

		public event ControlUnitExternalPWSFault OnControlUnitExternalPWSFault
		{
			add
			{
				_OnControlUnitExternalPWSFault += value;
			}
			remove
			{
				_OnControlUnitExternalPWSFault -= value;
			}
		}

		/// <summary>
		/// Disconnected and reconnected notifications for NMAST loops are two separate events with
		/// two distinct delegate types.
		/// </summary>
		private event NMASTLoopDisconnected _OnNMASTLoopDisconnected;

		public event NMASTLoopDisconnected OnNMASTLoopDisconnected
		{
			add
			{
				_OnNMASTLoopDisconnected += value;
			}
			remove
			{
				_OnNMASTLoopDisconnected -= value;
			}
		}

		private event NMASTLoopReconnected _OnNMASTLoopReconnected;

		public event NMASTLoopReconnected OnNMASTLoopReconnected
		{
			add
			{
				_OnNMASTLoopReconnected += value;
			}
			remove
			{
				_OnNMASTLoopReconnected -= value;
			}
		}

		/// <summary>
		/// Disabled and enabled events for control unit relay outputs, control unit voltage
		/// outputs, loop unit outputs and expansion board outputs come in matching pairs. Each
		/// event in these pairs has a distinct delegate type.
		/// </summary>
		private event ControlUnitRelayOutputDisabled _OnControlUnitRelayOutputDisabled;

		public event ControlUnitRelayOutputDisabled OnControlUnitRelayOutputDisabled
		{
			add
			{
				_OnControlUnitRelayOutputDisabled += value;
			}
			remove
			{
				_OnControlUnitRelayOutputDisabled -= value;
			}
		}

		private event ControlUnitVoltageOutputDisabled _OnControlUnitVoltageOutputDisabled;

		public event ControlUnitVoltageOutputDisabled OnControlUnitVoltageOutputDisabled
		{
			add
			{
				_OnControlUnitVoltageOutputDisabled += value;
			}
			remove
			{
				_OnControlUnitVoltageOutputDisabled -= value;
			}
		}

		private event LoopUnitOutputDisabled _OnLoopUnitOutputDisabled;

		public event LoopUnitOutputDisabled OnLoopUnitOutputDisabled
		{
			add
			{
				_OnLoopUnitOutputDisabled += value;
			}
			remove
			{
				_OnLoopUnitOutputDisabled -= value;
			}
		}

		private event ExpansionBoardOutputDisabled _OnExpansionBoardOutputDisabled;

		public event ExpansionBoardOutputDisabled OnExpansionBoardOutputDisabled
		{
			add
			{
				_OnExpansionBoardOutputDisabled += value;
			}
			remove
			{
				_OnExpansionBoardOutputDisabled -= value;
			}
		}

		private event ControlUnitRelayOutputEnabled _OnControlUnitRelayOutputEnabled;

		public event ControlUnitRelayOutputEnabled OnControlUnitRelayOutputEnabled
		{
			add
			{
				_OnControlUnitRelayOutputEnabled += value;
			}
			remove
			{
				_OnControlUnitRelayOutputEnabled -= value;
			}
		}

		private event ControlUnitVoltageOutputEnabled _OnControlUnitVoltageOutputEnabled;

		public event ControlUnitVoltageOutputEnabled OnControlUnitVoltageOutputEnabled
		{
			add
			{
				_OnControlUnitVoltageOutputEnabled += value;
			}
			remove
			{
				_OnControlUnitVoltageOutputEnabled -= value;
			}
		}

		private event LoopUnitOutputEnabled _OnLoopUnitOutputEnabled;

		public event LoopUnitOutputEnabled OnLoopUnitOutputEnabled
		{
			add
			{
				_OnLoopUnitOutputEnabled += value;
			}
			remove
			{
				_OnLoopUnitOutputEnabled -= value;
			}
		}

		private event ExpansionBoardOutputEnabled _OnExpansionBoardOutputEnabled;

		public event ExpansionBoardOutputEnabled OnExpansionBoardOutputEnabled
		{
			add
			{
				_OnExpansionBoardOutputEnabled += value;
			}
			remove
			{
				_OnExpansionBoardOutputEnabled -= value;
			}
		}

		private event ExpansionBoardZoneLineDisabled _OnExpansionBoardZoneLineDisabled;

		public event ExpansionBoardZoneLineDisabled OnExpansionBoardZoneLineDisabled
		{
			add
			{
				_OnExpansionBoardZoneLineDisabled += value;
			}
			remove
			{
				_OnExpansionBoardZoneLineDisabled -= value;
			}
		}

		/// <summary>
		/// Passes five values in this order: time stamp, the IsSynchronised flag, control unit,
		/// expansion board and input. The order must match the parameter order of the
		/// ExpansionBoardZoneLineDisabled delegate.
		/// </summary>
		private void FireOnExpansionBoardZoneLineDisabled(IMessage M)
		{
			if (_OnExpansionBoardZoneLineDisabled != null)
			{
				_OnExpansionBoardZoneLineDisabled(M.TimeStamp, M.IsSynchronised, M.GetControlUnitParameter(), M.GetExpansionBoardParameter(), M.GetInputParameter());
			}
		}

		private event ExpansionBoardZoneLineEnabled _OnExpansionBoardZoneLineEnabled;

		public event ExpansionBoardZoneLineEnabled OnExpansionBoardZoneLineEnabled
		{
			add
			{
				_OnExpansionBoardZoneLineEnabled += value;
			}
			remove
			{
				_OnExpansionBoardZoneLineEnabled -= value;
			}
		}

		/// <summary>
		/// Unlike the disabled variant, this one passes no IsSynchronised flag, so its handlers
		/// receive four arguments instead of five.
		/// </summary>
		private void FireOnExpansionBoardZoneLineEnabled(IMessage M)
		{
			if (_OnExpansionBoardZoneLineEnabled != null)
			{
				_OnExpansionBoardZoneLineEnabled(M.TimeStamp, M.GetControlUnitParameter(), M.GetExpansionBoardParameter(), M.GetInputParameter());
			}
		}

		private event LoopUnitZoneLineDisabled _OnLoopUnitZoneLineDisabled;

		public event LoopUnitZoneLineDisabled OnLoopUnitZoneLineDisabled
		{
			add
			{
				_OnLoopUnitZoneLineDisabled += value;
			}
			remove
			{
				_OnLoopUnitZoneLineDisabled -= value;
			}
		}

		/// <summary>
		/// Identifies the loop unit by a single technical number read from the message, not by
		/// separate control unit and board values, followed by the input value.
		/// </summary>
		private void FireOnLoopUnitZoneLineDisabled(IMessage M)
		{
			if (_OnLoopUnitZoneLineDisabled != null)
			{
				_OnLoopUnitZoneLineDisabled(M.TimeStamp, M.IsSynchronised, M.GetTechnicalNumberParameter(), M.GetInputParameter());
			}
		}

		private event LoopUnitZoneLineEnabled _OnLoopUnitZoneLineEnabled;

		public event LoopUnitZoneLineEnabled OnLoopUnitZoneLineEnabled
		{
			add
			{
				_OnLoopUnitZoneLineEnabled += value;
			}
			remove
			{
				_OnLoopUnitZoneLineEnabled -= value;
			}
		}

		/// <summary>
		/// The enabled counterpart drops IsSynchronised and passes only the time stamp, technical
		/// number and input.
		/// </summary>
		private void FireOnLoopUnitZoneLineEnabled(IMessage M)
		{
			if (_OnLoopUnitZoneLineEnabled != null)
			{
				_OnLoopUnitZoneLineEnabled(M.TimeStamp, M.GetTechnicalNumberParameter(), M.GetInputParameter());
			}
		}

		private event InterlockingOutputDisabled _OnInterlockingOutputDisabled;

		public event InterlockingOutputDisabled OnInterlockingOutputDisabled
		{
			add
			{
				_OnInterlockingOutputDisabled += value;
			}
			remove
			{
				_OnInterlockingOutputDisabled -= value;
			}
		}

		/// <summary>
		/// Interlocking outputs are identified by an area and a point read from the message, passed
		/// after the time stamp and IsSynchronised flag.
		/// </summary>
		private void FireOnInterlockingOutputDisabled(IMessage M)
		{
			if (_OnInterlockingOutputDisabled != null)
			{
				_OnInterlockingOutputDisabled(M.TimeStamp, M.IsSynchronised, M.GetAreaParameter(), M.GetPointParameter());
			}
		}

		private event InterlockingOutputReEnabled _OnInterlockingOutputReEnabled;

		public event InterlockingOutputReEnabled OnInterlockingOutputReEnabled
		{
			add
			{
				_OnInterlockingOutputReEnabled += value;
			}
			remove
			{
				_OnInterlockingOutputReEnabled -= value;
			}
		}

		/// <summary>
		/// As with the other enabled and re-enabled pairs in this class, the synchronised flag is
		/// left out here.
		/// </summary>
		private void FireOnInterlockingOutputReEnabled(IMessage M)
		{
			if (_OnInterlockingOutputReEnabled != null)
			{
				_OnInterlockingOutputReEnabled(M.TimeStamp, M.GetAreaParameter(), M.GetPointParameter());
			}
		}

		/// <summary>
		/// _OnLoopUnitOutputActivated and _OnLoopUnitOutputReset share the LoopUnitOutputState
		/// delegate type. FireOnOutputActivated and FireOnOutputReset pick between this pair and
		/// the control unit and expansion board pairs below.
		/// </summary>
		private event LoopUnitOutputState _OnLoopUnitOutputActivated;

		public event LoopUnitOutputState OnLoopUnitOutputActivated
		{
			add
			{
				_OnLoopUnitOutputActivated += value;
			}
			remove
			{
				_OnLoopUnitOutputActivated -= value;
			}
		}

		private event LoopUnitOutputState _OnLoopUnitOutputReset;

		public event LoopUnitOutputState OnLoopUnitOutputReset
		{
			add
			{
				_OnLoopUnitOutputReset += value;
			}
			remove
			{
				_OnLoopUnitOutputReset -= value;
			}
		}

		/// <summary>
		/// The expansion board activated and reset events share ExpansionBoardOutputState. Their
		/// handlers receive a control unit, an address and an output after the time stamp.
		/// </summary>
		private event ExpansionBoardOutputState _OnExpansionBoardOutputActivated;

		public event ExpansionBoardOutputState OnExpansionBoardOutputActivated
		{
			add
			{
				_OnExpansionBoardOutputActivated += value;
			}
			remove
			{
				_OnExpansionBoardOutputActivated -= value;
			}
		}

		private event ExpansionBoardOutputState _OnExpansionBoardOutputReset;

		public event ExpansionBoardOutputState OnExpansionBoardOutputReset
		{
			add
			{
				_OnExpansionBoardOutputReset += value;
			}
			remove
			{
				_OnExpansionBoardOutputReset -= value;
			}
		}

		/// <summary>
		/// Four control unit events share ControlUnitOutputState: relay activated, relay reset,
		/// voltage activated and voltage reset. They differ only in which routing branch raises
		/// them.
		/// </summary>
		private event ControlUnitOutputState _OnControlUnitRelayOutputActivated;

		public event ControlUnitOutputState OnControlUnitRelayOutputActivated
		{
			add
			{
				_OnControlUnitRelayOutputActivated += value;
			}
			remove
			{
				_OnControlUnitRelayOutputActivated -= value;
			}
		}

		private event ControlUnitOutputState _OnControlUnitRelayOutputReset;

		public event ControlUnitOutputState OnControlUnitRelayOutputReset
		{
			add
			{
				_OnControlUnitRelayOutputReset += value;
			}
			remove
			{
				_OnControlUnitRelayOutputReset -= value;
			}
		}

		private event ControlUnitOutputState _OnControlUnitVoltageOutputActivated;

		public event ControlUnitOutputState OnControlUnitVoltageOutputActivated
		{
			add
			{
				_OnControlUnitVoltageOutputActivated += value;
			}
			remove
			{
				_OnControlUnitVoltageOutputActivated -= value;
			}
		}

		private event ControlUnitOutputState _OnControlUnitVoltageOutputReset;

		public event ControlUnitOutputState OnControlUnitVoltageOutputReset
		{
			add
			{
				_OnControlUnitVoltageOutputReset += value;
			}
			remove
			{
				_OnControlUnitVoltageOutputReset -= value;
			}
		}

		/// <summary>
		/// Routes one activation message by its output card value. A value below 4 goes to the loop
		/// unit event, exactly 4 goes to a control unit event chosen by address, and exactly 6 goes
		/// to the expansion board event. A card value of 5, or any value above 6, raises nothing.
		/// So does card 4 with an address other than 0 or 1.
		/// </summary>
		private void FireOnOutputActivated(IMessage M)
		{
			if (M.GetOutputCardParameter() < 4)
			{
				if (_OnLoopUnitOutputActivated != null)
				{
					// Builds a TechnicalNumber from the control unit, the card and the address,
					// each cast to byte. For example, control unit 1, card 2 and address 17 give
					// new TechnicalNumber(1, 2, 17), passed together with the output value.
					_OnLoopUnitOutputActivated(M.TimeStamp, new TechnicalNumber((byte)M.GetControlUnitParameter(), (byte)M.GetOutputCardParameter(), (byte)M.GetAddressParameter()), M.GetOutputParameter());
				}
			}
			else if (M.GetOutputCardParameter() == 4)
			{
				// For card 4, address 0 selects the relay event and address 1 selects the voltage
				// event.
				if (M.GetAddressParameter() == 0)
				{
					if (_OnControlUnitRelayOutputActivated != null)
					{
						_OnControlUnitRelayOutputActivated(M.TimeStamp, M.GetControlUnitParameter(), M.GetOutputParameter());
					}
				}
				else if (M.GetAddressParameter() == 1 && _OnControlUnitVoltageOutputActivated != null)
				{
					// Reached only for card 4 with address 1 when the voltage event has at least
					// one subscriber. Otherwise the check fails and no other event is tried.
					_OnControlUnitVoltageOutputActivated(M.TimeStamp, M.GetControlUnitParameter(), M.GetOutputParameter());
				}
			}
			else if (M.GetOutputCardParameter() == 6 && _OnExpansionBoardOutputActivated != null)
			{
				// Reached only for card 6 with an expansion board subscriber. The message address
				// is passed as a separate argument after the control unit, whereas the loop unit
				// branch folds it into a TechnicalNumber.
				_OnExpansionBoardOutputActivated(M.TimeStamp, M.GetControlUnitParameter(), M.GetAddressParameter(), M.GetOutputParameter());
			}
		}

		/// <summary>
		/// Mirrors FireOnOutputActivated branch for branch but raises the reset events. Any change
		/// to the card or address routing has to be made in both methods to keep activation and
		/// reset in step.
		/// </summary>
		private void FireOnOutputReset(IMessage M)
		{
			if (M.GetOutputCardParameter() < 4)
			{
				if (_OnLoopUnitOutputReset != null)
				{
					// Same construction as for activation: card 0 with control unit 2 and address
					// 5 yields new TechnicalNumber(2, 0, 5) for the loop unit reset handlers.
					_OnLoopUnitOutputReset(M.TimeStamp, new TechnicalNumber((byte)M.GetControlUnitParameter(), (byte)M.GetOutputCardParameter(), (byte)M.GetAddressParameter()), M.GetOutputParameter());
				}
			}
			else if (M.GetOutputCardParameter() == 4)
			{
				if (M.GetAddressParameter() == 0)
				{
					if (_OnControlUnitRelayOutputReset != null)
					{
						_OnControlUnitRelayOutputReset(M.TimeStamp, M.GetControlUnitParameter(), M.GetOutputParameter());
					}
				}
				else if (M.GetAddressParameter() == 1 && _OnControlUnitVoltageOutputReset != null)
				{
					_OnControlUnitVoltageOutputReset(M.TimeStamp, M.GetControlUnitParameter(), M.GetOutputParameter());
				}
			}
			else if (M.GetOutputCardParameter() == 6 && _OnExpansionBoardOutputReset != null)
			{
				_OnExpansionBoardOutputReset(M.TimeStamp, M.GetControlUnitParameter(), M.GetAddressParameter(), M.GetOutputParameter());
			}
		}

		/// <summary>
		/// The key-on and key-off events share the AlarmDevicesKey delegate type but keep separate
		/// subscriber lists.
		/// </summary>
		private event AlarmDevicesKey _OnAlarmDevicesKeyOn;

		public event AlarmDevicesKey OnAlarmDevicesKeyOn
		{
			add
			{
				_OnAlarmDevicesKeyOn += value;
			}
			remove
			{
				_OnAlarmDevicesKeyOn -= value;
			}
		}

		/// <summary>
		/// Only the time stamp is passed; the key state is implied by which event is raised.
		/// </summary>
		private void FireOnAlarmDevicesKeyOn(IMessage M)
		{
			if (_OnAlarmDevicesKeyOn != null)
			{
				_OnAlarmDevicesKeyOn(M.TimeStamp);
			}
		}

		private event AlarmDevicesKey _OnAlarmDevicesKeyOff;

		public event AlarmDevicesKey OnAlarmDevicesKeyOff
		{
			add
			{
				_OnAlarmDevicesKeyOff += value;
			}
			remove
			{
				_OnAlarmDevicesKeyOff -= value;
			}
		}

		private void FireOnAlarmDevicesKeyOff(IMessage M)
		{
			if (_OnAlarmDevicesKeyOff != null)
			{
				_OnAlarmDevicesKeyOff(M.TimeStamp);
			}
		}

		private event OutputTypeDisabled _OnOutputTypeDisabled;

		public event OutputTypeDisabled OnOutputTypeDisabled
		{
			add
			{
				_OnOutputTypeDisabled += value;
			}
			remove
			{
				_OnOutputTypeDisabled -= value;
			}
		}

		private event GlobalOutputTypeDisabled _OnGlobalOutputTypeDisabled;

		public event GlobalOutputTypeDisabled OnGlobalOutputTypeDisabled
		{
			add
			{
				_OnGlobalOutputTypeDisabled += value;
			}
			remove
			{
				_OnGlobalOutputTypeDisabled -= value;
			}
		}

		/// <summary>
		/// A control unit value of 255 routes the message to the global event, which receives no
		/// control unit argument. Any other value goes to the per-control-unit event. If the value
		/// is 255 and the global event has no subscriber, nothing is raised, even when
		/// _OnOutputTypeDisabled has handlers.
		/// </summary>
		private void FireOnOutputTypeDisabled(IMessage M)
		{
			if (M.GetControlUnitParameter() == 255)
			{
				if (_OnGlobalOutputTypeDisabled != null)
				{
					_OnGlobalOutputTypeDisabled(M.TimeStamp, M.IsSynchronised, M.GetDeviceTypeParameter());
				}
			}
			else if (_OnOutputTypeDisabled != null)
			{
				_OnOutputTypeDisabled(M.TimeStamp, M.IsSynchronised, M.GetControlUnitParameter(), M.GetDeviceTypeParameter());
			}
		}

		/// <summary>
		/// Raises only for control unit 255 and does nothing otherwise. For a message with 255, it
		/// makes the same call as the first branch of FireOnOutputTypeDisabled.
		/// </summary>
		private void FireOnGlobalOutputTypeDisabled(IMessage M)
		{
			if (M.GetControlUnitParameter() == 255 && _OnGlobalOutputTypeDisabled != null)
			{
				_OnGlobalOutputTypeDisabled(M.TimeStamp, M.IsSynchronised, M.GetDeviceTypeParameter());
			}
		}

		private event OutputTypeEnabled _OnOutputTypeEnabled;

		public event OutputTypeEnabled OnOutputTypeEnabled
		{
			add
			{
				_OnOutputTypeEnabled += value;
			}
			remove
			{
				_OnOutputTypeEnabled -= value;
			}
		}

		private event GlobalOutputTypeEnabled _OnGlobalOutputTypeEnabled;

		public event GlobalOutputTypeEnabled OnGlobalOutputTypeEnabled
		{
			add
			{
				_OnGlobalOutputTypeEnabled += value;
			}
			remove
			{
				_OnGlobalOutputTypeEnabled -= value;
			}
		}

		/// <summary>
		/// Same 255 routing as the disabled case, but neither target event receives the
		/// IsSynchronised flag.
		/// </summary>
		private void FireOnOutputTypeEnabled(IMessage M)
		{
			if (M.GetControlUnitParameter() == 255)
			{
				if (_OnGlobalOutputTypeEnabled != null)
				{
					_OnGlobalOutputTypeEnabled(M.TimeStamp, M.GetDeviceTypeParameter());
				}
			}
			else if (_OnOutputTypeEnabled != null)
			{
				_OnOutputTypeEnabled(M.TimeStamp, M.GetControlUnitParameter(), M.GetDeviceTypeParameter());
			}
		}

		/// <summary>
		/// Guards on control unit 255 before raising the global enabled event, like the disabled
		/// counterpart above.
		/// </summary>
		private void FireOnGlobalOutputTypeEnabled(IMessage M)
		{
			if (M.GetControlUnitParameter() == 255 && _OnGlobalOutputTypeEnabled != null)
			{
				_OnGlobalOutputTypeEnabled(M.TimeStamp, M.GetDeviceTypeParameter());
			}
		}

		private event GlobalOutputTypeDisabledV2 _OnGlobalOutputTypeDisabledV2;

		public event GlobalOutputTypeDisabledV2 OnGlobalOutputTypeDisabledV2
		{
			add
			{
				_OnGlobalOutputTypeDisabledV2 += value;
			}
			remove
			{
				_OnGlobalOutputTypeDisabledV2 -= value;
			}
		}

		/// <summary>
		/// Unlike FireOnGlobalOutputTypeDisabled, this method makes no 255 check. It also passes
		/// the result of GetAllSucceededFlag as an extra final argument.
		/// </summary>
		private void FireOnGlobalOutputTypeDisabledV2(IMessage M)
		{
			if (_OnGlobalOutputTypeDisabledV2 != null)
			{
				_OnGlobalOutputTypeDisabledV2(M.TimeStamp, M.IsSynchronised, M.GetDeviceTypeParameter(), M.GetAllSucceededFlag());
			}
		}

		private event GlobalOutputTypeEnabledV2 _OnGlobalOutputTypeEnabledV2;

		public event GlobalOutputTypeEnabledV2 OnGlobalOutputTypeEnabledV2
		{
			add
			{
				_OnGlobalOutputTypeEnabledV2 += value;
			}
			remove
			{
				_OnGlobalOutputTypeEnabledV2 -= value;
			}
		}

		/// <summary>
		/// The V2 enabled event receives the device type and the all-succeeded flag, but not the
		/// IsSynchronised flag.
		/// </summary>
		private void FireOnGlobalOutputTypeEnabledV2(IMessage M)
		{
			if (_OnGlobalOutputTypeEnabledV2 != null)
			{
				_OnGlobalOutputTypeEnabledV2(M.TimeStamp, M.GetDeviceTypeParameter(), M.GetAllSucceededFlag());
			}
		}

		/// <summary>
		/// The disabled and enabled annunciation events share the AlertAnnunciation delegate type.
		/// </summary>
		private event AlertAnnunciation _OnAlertAnnunciationDisabled;

		public event AlertAnnunciation OnAlertAnnunciationDisabled
		{
			add
			{
				_OnAlertAnnunciationDisabled += value;
			}
			remove
			{
				_OnAlertAnnunciationDisabled -= value;
			}
		}

		/// <summary>
		/// The third argument is a fixed 0 and is not read from the message, so every disabled
		/// handler receives 0 in that position.
		/// </summary>
		private void FireOnAlertAnnunciationDisabled(IMessage M)
		{
			if (_OnAlertAnnunciationDisabled != null)
			{
				_OnAlertAnnunciationDisabled(M.TimeStamp, M.IsSynchronised, 0);
			}
		}

		private event AlertAnnunciation _OnAlertAnnunciationEnabled;

		public event AlertAnnunciation OnAlertAnnunciationEnabled
		{
			add
			{
				_OnAlertAnnunciationEnabled += value;
			}
			remove
			{
				_OnAlertAnnunciationEnabled -= value;
			}
		}

		/// <summary>
		/// The enabled event also passes the fixed 0 as its third argument, matching the disabled
		/// method.
		/// </summary>
		private void FireOnAlertAnnunciationEnabled(IMessage M)
		{
			if (_OnAlertAnnunciationEnabled != null)
			{
				_OnAlertAnnunciationEnabled(M.TimeStamp, M.IsSynchronised, 0);
			}
		}

		private event AlertAnnunciationAcknowledge _OnAlertAnnunciationAcknowledge;

		public event AlertAnnunciationAcknowledge OnAlertAnnunciationAcknowledge
		{
			add
			{
				_OnAlertAnnunciationAcknowledge += value;
			}
			remove
			{
				_OnAlertAnnunciationAcknowledge -= value;
			}
		}

		/// <summary>
		/// Acknowledgement handlers receive only the time stamp from the message.
		/// </summary>
		private void FireOnAlertAnnunciationAcknowledge(IMessage M)
		{
			if (_OnAlertAnnunciationAcknowledge != null)
			{
				_OnAlertAnnunciationAcknowledge(M.TimeStamp);
			}
		}

		/// <summary>
		/// The opened and closed events share the MainDoor delegate type and are told apart only by
		/// which event is raised.
		/// </summary>
		private event MainDoor _OnMainDoorOpened;

		public event MainDoor OnMainDoorOpened
		{
			add
			{
				_OnMainDoorOpened += value;
			}
			remove
			{
				_OnMainDoorOpened -= value;
			}
		}

		/// <summary>
		/// Passes the control unit read from the message, so handlers can tell which unit's door
		/// changed state.
		/// </summary>
		private void FireOnMainDoorOpened(IMessage M)
		{
			if (_OnMainDoorOpened != null)
			{
				_OnMainDoorOpened(M.TimeStamp, M.IsSynchronised, M.GetControlUnitParameter());
			}
		}

		private event MainDoor _OnMainDoorClosed;

		public event MainDoor OnMainDoorClosed
		{
			add
			{
				_OnMainDoorClosed += value;
			}
			remove
			{
				_OnMainDoorClosed -= value;
			}
		}

		private void FireOnMainDoorClosed(IMessage M)
		{
			if (_OnMainDoorClosed != null)
			{
				_OnMainDoorClosed(M.TimeStamp, M.IsSynchronised, M.GetControlUnitParameter());
			}
		}

		/// <summary>
		/// Activated and deactivated service signal events share the ServiceSignal delegate type.
		/// </summary>
		private event ServiceSignal _OnServiceSignalActivated;

		public event ServiceSignal OnServiceSignalActivated
		{
			add
			{
				_OnServiceSignalActivated += value;
			}
			remove
			{
				_OnServiceSignalActivated -= value;
			}
		}

		/// <summary>
		/// Passes the technical number, zone and address read from the message, after the time
		/// stamp and IsSynchronised flag.
		/// </summary>
		private void FireOnServiceSignalActivated(IMessage M)
		{
			if (_OnServiceSignalActivated != null)
			{
				_OnServiceSignalActivated(M.TimeStamp, M.IsSynchronised, M.GetTechnicalNumberParameter(), M.GetZoneParameter(), M.GetAddressParameter());
			}
		}

		private event ServiceSignal _OnServiceSignalDeActivated;

		public event ServiceSignal OnServiceSignalDeActivated
		{
			add
			{
				_OnServiceSignalDeActivated += value;
			}
			remove
			{
				_OnServiceSignalDeActivated -= value;
			}
		}

		/// <summary>
		/// Builds the same argument list as the activation method, so handlers for both events can
		/// share one implementation.
		/// </summary>
		private void FireOnServiceSignalDeActivated(IMessage M)
		{
			if (_OnServiceSignalDeActivated != null)
			{
				_OnServiceSignalDeActivated(M.TimeStamp, M.IsSynchronised, M.GetTechnicalNumberParameter(), M.GetZoneParameter(), M.GetAddressParameter());
			}
		}

		/// <summary>
		/// The display unit door event uses its own DisplayUnitDoor delegate type, separate from
		/// the MainDoor type used for the main door events above.
		/// </summary>
		private event DisplayUnitDoor _OnDisplayUnitDoorOpened;

		public event DisplayUnitDoor OnDisplayUnitDoorOpened
		{
			add
			{
				_OnDisplayUnitDoorOpened += value;
			}
			remove
			{
				_OnDisplayUnitDoorOpened -= value;
			}
		}
	}
}
