/*
 * Exposes the client's panel commands, its loaded configuration document and its status flags.
 * Each command method checks its arguments, then, while a protocol exists and is running, builds
 * one request message and posts it; if the protocol is missing or stopped, the call does nothing.
 * Reading a document replaces the current one, copies its fault-latch setting into Faults, and
 * registers its control units with sixteen global command handlers. It also records them in a
 * 30-character mask in _ControlUnits, which can later rebuild those registrations. The status
 * flags are read-only views of counts and fields that other code keeps up to date.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSDWriter;

using BRARINIA.ZENRELIA.Common;

using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.ControlUnitTexts;

using BRARINIA.ZENRELIA.Protocol;
using SerialProtocol = BRARINIA.ZENRELIA.Protocol.SerialProtocol;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.G3.Messages;
using Protocol = BRARINIA.ZENRELIA.MonitoringSystem.Protocol;
using BRARINIA.ZENRELIA.MonitoringSystem.Messages;

using Resources = BRARINIA.ZENRELIA.Resources;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using BRARINIA.ZENRELIA.IO;
using TCPIPPort = BRARINIA.ZENRELIA.IO.TCPIPPort;
using BRARINIA.ZENRELIA.IO.EBLClient;


using BRARINIA.ZENRELIA.Collections;

using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;

using Debug = BRARINIA.ZENRELIA.Debug;

using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.G3.Handlers;
using BRARINIA.ZENRELIA.G3.Deviation;
using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.IMsgDev;



namespace BRARINIA.ZENRELIA.IO.EBLClient
{
	public partial class EBLClient : IEBLClient, INotifyPropertyChanged
	{
		#region Shortcuts
		/// <summary>
		/// Builds the message through MessageFactory rather than through _Protocol.MessageFactory
		/// as most other commands do. The control unit check runs before the running check, so it
		/// runs whatever state the protocol is in.
		/// </summary>
		public void AcknowledgeControlUnitExternalPWSFault(int controlunit, int pwsoutput)
		{
			ValidateControlUnitParameter(controlunit);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = MessageFactory.CreateAcknowledgeControlUnitExternalPWSFaultMessage(controlunit, pwsoutput);
				_Protocol.PostMessage(m);
			}
		}

		/// <summary>
		/// Resets one zone with the address fixed at 0. The zone is narrowed to ushort for the
		/// factory call.
		/// </summary>
		public void ResetFireAlarm(int zone)
		{
			ValidateZoneParameter(zone);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateAlarmResetMessage((ushort)zone, 0);
				_Protocol.PostMessage(m);
			}
		}

		/// <summary>
		/// Uses the zone-and-key-cabinet check instead of the plain zone check. The zone is
		/// narrowed to ushort and the address to byte before the request is built.
		/// </summary>
		public void ResetFireAlarm(int zone, int address)
		{
			ValidateZoneAndKeyCabinetParameter(zone);
			ValidateAddressParameter(address);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateAlarmResetMessage((ushort)zone, (byte)address);
				_Protocol.PostMessage(m);
			}
		}

		/// <summary>
		/// Takes no arguments, so nothing is validated; the request is posted only while the
		/// protocol is running.
		/// </summary>
		public void ResetAllFireAlarms()
		{
			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateResetAllAlarmsRequest();
				_Protocol.PostMessage(m);
			}
		}

		/// <summary>
		/// Sends the encapsulated form of the reset, passing zone and address to the factory as int
		/// without narrowing them.
		/// </summary>
		public void EncapsulatedResetFireAlarm(int zone, int address)
		{
			ValidateZoneParameter(zone);
			ValidateAddressParameter(address);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateEncapsulatedResetRequest(zone, address);
				_Protocol.PostMessage(m);
			}
		}

		/// <summary>
		/// Delegates with address 0. The zone check therefore runs twice, and 0 also passes through
		/// ValidateAddressParameter in the overload below.
		/// </summary>
		public void EncapsulatedResetFireAlarm(int zone)
		{
			ValidateZoneParameter(zone);
			EncapsulatedResetFireAlarm(zone, 0);
		}

		public void ActivateTestMode(int zone)
		{
			ValidateZoneParameter(zone);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateActivateTestModeRequest(zone);
				_Protocol.PostMessage(m);
			}
		}

		public void DeActivateTestMode(int zone)
		{
			ValidateZoneParameter(zone);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateDeActivateTestModeRequest(zone);
				_Protocol.PostMessage(m);
			}
		}

		/// <summary>
		/// Despite the method name, this posts the factory's test-mode alarm request for the zone.
		/// </summary>
		public void ActivateAlarmMode(int zone)
		{
			ValidateZoneParameter(zone);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateActivateTestModeAlarmRequest(zone);
				_Protocol.PostMessage(m);
			}
		}

		/// <summary>
		/// Same as the zone-only overload but targets one address in the zone; both arguments are
		/// checked first.
		/// </summary>
		public void ActivateAlarmMode(int zone, int address)
		{
			ValidateZoneParameter(zone);
			ValidateAddressParameter(address);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateActivateTestModeAlarmRequest(zone, address);
				_Protocol.PostMessage(m);
			}
		}

		/// <summary>
		/// No argument validation here: the technical number and output index reach the factory
		/// unchanged. DisableLoopUnitOutput below follows the same pattern.
		/// </summary>
		public void EnableLoopUnitOutput(TechnicalNumber T, int output)
		{
			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateEnableLoopUnitOutputRequest(T, output);
				_Protocol.PostMessage(m);
			}
		}

		public void DisableLoopUnitOutput(TechnicalNumber T, int output)
		{
			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateDisableLoopUnitOutputRequest(T, output);
				_Protocol.PostMessage(m);
			}
		}

		/// <summary>
		/// The four interlocking-output commands share one shape: check area and point, then post
		/// the matching request while the protocol runs.
		/// </summary>
		public void ActivateInterlockingOutput(int area, int point)
		{
			ValidateAreaParameter(area);
			ValidatePointParameter(point);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateActivateInterlockingOutputRequest(area, point);
				_Protocol.PostMessage(m);
			}
		}

		public void ResetInterlockingOutput(int area, int point)
		{
			ValidateAreaParameter(area);
			ValidatePointParameter(point);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateResetInterlockingOutputRequest(area, point);
				_Protocol.PostMessage(m);
			}
		}

		public void DisableInterlockingOutput(int area, int point)
		{
			ValidateAreaParameter(area);
			ValidatePointParameter(point);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateDisableInterlockingOutputRequest(area, point);
				_Protocol.PostMessage(m);
			}
		}

		public void EnableInterlockingOutput(int area, int point)
		{
			ValidateAreaParameter(area);
			ValidatePointParameter(point);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateEnableInterlockingOutputRequest(area, point);
				_Protocol.PostMessage(m);
			}
		}

		#endregion

		#region Document
		/// <summary>
		/// Returns whatever the last ReadDocument or import stored. Before the first read it holds
		/// the field's initial value.
		/// </summary>
		public IDocument Document { get { return _Document; } }

		/// <summary>
		/// Opens the file read-only and parses it through the stream overload. The using block
		/// disposes the stream once parsing returns or throws.
		/// </summary>
		public void ReadDocument(string path)
		{
			using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
				ReadDocument(fs);
		}

		/// <summary>
		/// Assigns a new DocumentG3 to _Document before parsing. If FromStream throws, _Document
		/// keeps the partly filled new object while the handlers still hold the previous control
		/// units, because the steps after the parse never run.
		/// </summary>
		public void ReadDocument(Stream stream)
		{
			_Document = new DocumentG3();
			_Document.Clear();
			_Document.FromStream(stream, false);
			
			// Faults is updated only after a successful parse, so it takes LatchFaults from the
			// new document rather than the old one.
			Faults.Latch = _Document.FireAlarmSystem.LatchFaults;
			AddControlUnitsToGlobalCommandHandlers(_Document);
		}

		/// <summary>
		/// Rebuilds the handler registrations from the document and stores the 30-character mask.
		/// Clearing first stops units from a previous document from staying registered.
		/// </summary>
		private void AddControlUnitsToGlobalCommandHandlers(IDocument doc)
		{
			ClearControlUnitsInGlobalCommandHandlers();
			// One character per control unit id, indexed 0 to 29, all starting as '0'. An id
			// outside that range makes the StringBuilder indexer throw. In that case the handlers
			// keep the units already added and _ControlUnits is left unchanged.
			StringBuilder stringBuilder = new StringBuilder("000000000000000000000000000000");
			foreach (ControlUnit controlUnit in doc.ControlUnits)
			{
				// Example: units with Id 0 and 2 give "101" followed by 27 zeros. A duplicate id
				// sets the same character again but is added to the handlers a second time.
				stringBuilder[(int)controlUnit.Id] = '1';
				AddControlUnitToGlobalCommandHandlers((int)controlUnit.Id);
			}
			_ControlUnits = stringBuilder.ToString();
		}

		/// <summary>
		/// The reverse of the method above: it restores handler registrations from the stored mask
		/// without reading a document. It reads characters 0 to 29, so _ControlUnits must be at
		/// least 30 characters long.
		/// </summary>
		private void SetControlUnitsInGlobalCommandHandlersFromString()
		{
			ClearControlUnitsInGlobalCommandHandlers();

			for (int i = 0; i < 30; i++)
			{
				if (_ControlUnits[i] == '1')
				{
					AddControlUnitToGlobalCommandHandlers(i);
				}
			}
		}

		/// <summary>
		/// Covers eight disabled/enabled handler pairs, sixteen handlers in all. The list must
		/// match AddControlUnitToGlobalCommandHandlers, or a handler would keep or lack units after
		/// a reload.
		/// </summary>
		private void ClearControlUnitsInGlobalCommandHandlers()
		{
			_AlarmDevicesDisabledGlobalCommandHandler.ClearControlUnits();
			_AlarmDevicesEnabledGlobalCommandHandler.ClearControlUnits();

			_ControlDisabledGlobalCommandHandler.ClearControlUnits();
			_ControlEnabledGlobalCommandHandler.ClearControlUnits();

			_VentilationDisabledGlobalCommandHandler.ClearControlUnits();
			_VentilationEnabledGlobalCommandHandler.ClearControlUnits();

			_ExtinguishingDisabledGlobalCommandHandler.ClearControlUnits();
			_ExtinguishingEnabledGlobalCommandHandler.ClearControlUnits();

			_ATRDisabledGlobalCommandHandler.ClearControlUnits();
			_ATREnabledGlobalCommandHandler.ClearControlUnits();

			_FTRDisabledGlobalCommandHandler.ClearControlUnits();
			_FTREnabledGlobalCommandHandler.ClearControlUnits();

			_InterlockingDisabledGlobalCommandHandler.ClearControlUnits();
			_InterlockingEnabledGlobalCommandHandler.ClearControlUnits();

			_AlertAnnunciationDisabledGlobalCommandHandler.ClearControlUnits();
			_AlertAnnunciationEnabledGlobalCommandHandler.ClearControlUnits();
		}

		/// <summary>
		/// Registers one id with the same sixteen handlers that the clear method empties, so both
		/// sides of each output type learn of the unit.
		/// </summary>
		private void AddControlUnitToGlobalCommandHandlers(int id)
		{
			_AlarmDevicesDisabledGlobalCommandHandler.AddControlUnit(id);
			_AlarmDevicesEnabledGlobalCommandHandler.AddControlUnit(id);

			_ControlDisabledGlobalCommandHandler.AddControlUnit(id);
			_ControlEnabledGlobalCommandHandler.AddControlUnit(id);

			_VentilationDisabledGlobalCommandHandler.AddControlUnit(id);
			_VentilationEnabledGlobalCommandHandler.AddControlUnit(id);

			_ExtinguishingDisabledGlobalCommandHandler.AddControlUnit(id);
			_ExtinguishingEnabledGlobalCommandHandler.AddControlUnit(id);

			_ATRDisabledGlobalCommandHandler.AddControlUnit(id);
			_ATREnabledGlobalCommandHandler.AddControlUnit(id);

			_FTRDisabledGlobalCommandHandler.AddControlUnit(id);
			_FTREnabledGlobalCommandHandler.AddControlUnit(id);

			_InterlockingDisabledGlobalCommandHandler.AddControlUnit(id);
			_InterlockingEnabledGlobalCommandHandler.AddControlUnit(id);

			_AlertAnnunciationDisabledGlobalCommandHandler.AddControlUnit(id);
			_AlertAnnunciationEnabledGlobalCommandHandler.AddControlUnit(id);
		}

		/// <summary>
		/// Replaces the document through the export-file serializer. Unlike ReadDocument, it
		/// neither updates Faults.Latch nor registers control units with the global handlers.
		/// </summary>
		[Obsolete]
		protected void ImportWin512ExportFile(Stream stream)
		{
			_Document = new DocumentG3();
			_Document.Clear();
			
			IDocumentSerializer serializer = new Win512ExportFileSerializer();
			serializer.Read(_Document, stream, true);
		}

		#endregion

		#region IEBLClient Specific

		/// <summary>
		/// Disables one output type on a single control unit. The global variant below uses the
		/// factory overload without a control unit.
		/// </summary>
		public void DisableOutputType(int controlunit, eOutputType type)
		{
			ValidateControlUnitParameter(controlunit);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateDisableOutputTypeRequest(controlunit, type);
				_Protocol.PostMessage(m);
			}
		}

		public void EnableOutputType(int controlunit, eOutputType type)
		{
			ValidateControlUnitParameter(controlunit);

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateEnableOutputTypeRequest(controlunit, type);
				_Protocol.PostMessage(m);
			}
		}

		/// <summary>
		/// Takes no control unit and does no validation; the factory's type-only overload builds
		/// the request.
		/// </summary>
		public void DisableOutputTypeGlobally(eOutputType type)
		{
			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateDisableOutputTypeRequest(type);
				_Protocol.PostMessage(m);
			}
		}

		public void EnableOutputTypeGlobally(eOutputType type)
		{
			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = _Protocol.MessageFactory.CreateEnableOutputTypeRequest(type);
				_Protocol.PostMessage(m);
			}
		}
		
		/// <summary>
		/// Reflects the local toggle kept by SilenceAlarmDevices, not a state reported back by the
		/// panel.
		/// </summary>
		public bool FlagAlarmDevicesSilenced
		{
			get { return this._AlarmDevicesKeyOn; }
		}

		/// <summary>
		/// This flag and the three below are derived from collection counts, so they turn true as
		/// soon as their collection holds at least one entry.
		/// </summary>
		public bool FlagFire
		{
			get { return this._Alarms.Count > 0; }
		}

		public bool FlagFault
		{
			get { return this._Faults.Count > 0; }
		}

		public bool FlagDisablement
		{
			get { return this._Disablements.Count > 0;}
		}

		public bool FlagServiceSignal
		{
			get { return this._ServiceSignals.Count > 0; }
		}

		/// <summary>
		/// Acts only while there is at least one alarm; otherwise nothing is sent and the toggle is
		/// unchanged. Example: with an alarm present and the toggle false, it posts the key-on
		/// message and sets the toggle true. The next call posts key-off and sets it false again.
		/// </summary>
		public void SilenceAlarmDevices()
		{
			if (FlagFire)
			{
				if (_AlarmDevicesKeyOn)
					this._Protocol.PostMessage(new AlarmDevicesKeyOffMessage());
				else
					this._Protocol.PostMessage(new AlarmDevicesKeyOnMessage());

				// The toggle flips as soon as the message is posted, without waiting for any
				// reply.
				_AlarmDevicesKeyOn = !_AlarmDevicesKeyOn;
			}
		}

		/// <summary>
		/// Enabling and disabling use MessageFactory directly and take no arguments.
		/// </summary>
		public void DisableAlertAnnunciation()
		{
			if (_Protocol != null && _Protocol.Running)
			{
				_Protocol.PostMessage(MessageFactory.CreateDisableAlertAnnunciationRequest());
			}
		}

		public void EnableAlertAnnunciation()
		{
			if (_Protocol != null && _Protocol.Running)
			{
				_Protocol.PostMessage(MessageFactory.CreateEnableAlertAnnunciationRequest());
			}
		}

		/// <summary>
		/// Acknowledge and reset build their messages directly rather than through a factory.
		/// </summary>
		public void AcknowledgeAlertAnnunciatedFireAlarm()
		{
			if (_Protocol != null && _Protocol.Running)
			{
				this._Protocol.PostMessage(new AlertAnnunciationAcknowledgeMessage());
			}
		}

		public void ResetAlertAnnunciatedFireAlarm()
		{
			if (_Protocol != null && _Protocol.Running)
			{
				this._Protocol.PostMessage(new AlertAnnunciationResetMessage());
			}
		}

		
		
		/// <summary>
		/// Sets 21 status fields to false. _AlarmDevicesKeyOn is not among them, so the silence
		/// toggle survives this call. Because the fields are assigned directly, no StatusChanged
		/// handler is invoked here.
		/// </summary>
		private void ClearStatusFlags()
		{
			this._ExtinguisherActivated = false;
			this._VentilationActivated = false;
			this._ATRActivated = false;
			this._EncapsulatedAlarm = false;
			this._GeneralFault = false;
			this._TestModeActivated = false;
			this._GeneralDisablement = false;
			this._AlarmDevicesOff = false;
			this._GeneralFire = false;
			this._MultipleAlarms = false;
			this._AlarmDevicesFault = false;
			this._PowerSupplyFault = false;
			this._OnlyNotAckedFaults = false;
			this._GeneralDoorOpen = false;
			this._GeneralServiceSignal = false;
			this._ATRDisabled = false;
			this._FTRDisabled = false;
			this._ExtinguisherDisabled = false;
			this._PowerOn = false;
			this._FTRActivated = false;
			this._AlertAnnunciationActivated = false;
		}

		/// <summary>
		/// These getters only return the backing fields; other code sets those fields and raises
		/// the matching events.
		/// </summary>
		public bool ExtinguisherActivated
		{
			get { return this._ExtinguisherActivated; }
		}

		public bool VentilationActivated
		{
			get { return this._VentilationActivated; }
		}

		public bool ATRActivated
		{
			get { return this._ATRActivated; }
		}

		public bool EncapsulatedAlarm
		{
			get { return this._EncapsulatedAlarm; }
		}

		public bool GeneralFault
		{
			get { return this._GeneralFault; }
		}

		public bool TestModeActivated
		{
			get { return this._TestModeActivated; }
		}

		public bool GeneralDisablement
		{
			get { return this._GeneralDisablement; }
		}
		
		public bool AlarmDevicesOff
		{
			get { return this._AlarmDevicesOff; }
		}
		
		public bool GeneralFire
		{
			get { return this._GeneralFire; }
		}
		
		public bool MultipleAlarms
		{
			get { return this._MultipleAlarms; }
		}
		
		public bool AlarmDevicesFault
		{
			get { return this._AlarmDevicesFault; }
		}

		/// <summary>
		/// Kept for compatibility; it still returns a field that ClearStatusFlags resets.
		/// </summary>
		[Obsolete]
		public bool PowerSupplyFault
		{
			get { return this._PowerSupplyFault; }
		}

		public bool OnlyNotAckedFaults
		{
			get { return this._OnlyNotAckedFaults; }
		}
		
		public bool GeneralDoorOpen
		{
			get { return this._GeneralDoorOpen; }
		}
		
		public bool GeneralServiceSignal
		{
			get { return this._GeneralServiceSignal; }
		}
		
		public bool ATRDisabled
		{
			get { return this._ATRDisabled; }
		}
		
		public bool FTRDisabled
		{
			get { return this._FTRDisabled; }
		}
		
		public bool ExtinguisherDisabled
		{
			get { return this._ExtinguisherDisabled; }
		}
		
		public bool PowerOn
		{
			get { return this._PowerOn; }
		}
		
		public bool FTRActivated
		{
			get { return this._FTRActivated; }
		}

		public bool AlertAnnunciationActivated
		{
			get { return this._AlertAnnunciationActivated; }
		}

		
		/// <summary>
		/// Each public event forwards add and remove to a private event field, so code in this
		/// class can raise it through that field. Every status property above has one such pair.
		/// </summary>
		private event StatusChanged _OnExtinguisherActivatedChanged;
		public event StatusChanged OnExtinguisherActivatedChanged
		{
			add { this._OnExtinguisherActivatedChanged += value; }
			remove { this._OnExtinguisherActivatedChanged -= value; }
		}
		
		private event StatusChanged _OnVentilationActivatedChanged;
		public event StatusChanged OnVentilationActivatedChanged
		{
			add { this._OnVentilationActivatedChanged += value; }
			remove { this._OnVentilationActivatedChanged -= value; }
		}
		
		private event StatusChanged _OnATRActivatedChanged;
		public event StatusChanged OnATRActivatedChanged
		{
			add { this._OnATRActivatedChanged += value; }
			remove { this._OnATRActivatedChanged -= value; }
		}
		
		private event StatusChanged _OnEncapsulatedAlarmChanged;
		public event StatusChanged OnEncapsulatedAlarmChanged
		{
			add { this._OnEncapsulatedAlarmChanged += value; }
			remove { this._OnEncapsulatedAlarmChanged -= value; }
		}
		
		private event StatusChanged _OnGeneralFaultChanged;
		public event StatusChanged OnGeneralFaultChanged
		{
			add { this._OnGeneralFaultChanged += value; }
			remove { this._OnGeneralFaultChanged -= value; }
		}
		
		private event StatusChanged _OnTestModeActivatedChanged;
		public event StatusChanged OnTestModeActivatedChanged
		{
			add { this._OnTestModeActivatedChanged += value; }
			remove { this._OnTestModeActivatedChanged -= value; }
		}

		private event StatusChanged _OnGeneralDisablementChanged;
		public event StatusChanged OnGeneralDisablementChanged
		{
			add { this._OnGeneralDisablementChanged += value; }
			remove { this._OnGeneralDisablementChanged -= value; }
		}
		
		private event StatusChanged _OnAlarmDevicesOffChanged;
		public event StatusChanged OnAlarmDevicesOffChanged
		{
			add { this._OnAlarmDevicesOffChanged += value; }
			remove { this._OnAlarmDevicesOffChanged -= value; }
		}
		
		private event StatusChanged _OnGeneralFireChanged;
		public event StatusChanged OnGeneralFireChanged
		{
			add { this._OnGeneralFireChanged += value; }
			remove { this._OnGeneralFireChanged -= value; }
		}
		
		private event StatusChanged _OnMultipleAlarmsChanged;
		public event StatusChanged OnMultipleAlarmsChanged
		{
			add { this._OnMultipleAlarmsChanged += value; }
			remove { this._OnMultipleAlarmsChanged -= value; }
		}
		
		private event StatusChanged _OnAlarmDevicesFaultChanged;
		public event StatusChanged OnAlarmDevicesFaultChanged
		{
			add { this._OnAlarmDevicesFaultChanged += value; }
			remove { this._OnAlarmDevicesFaultChanged -= value; }
		}
		
		private event StatusChanged _OnPowerSupplyFaultChanged;
		public event StatusChanged OnPowerSupplyFaultChanged
		{
			add { this._OnPowerSupplyFaultChanged += value; }
			remove { this._OnPowerSupplyFaultChanged -= value; }
		}
			
		private event StatusChanged _OnOnlyNotAckedFaultsChanged;
		public event StatusChanged OnOnlyNotAckedFaultsChanged
		{
			add { this._OnOnlyNotAckedFaultsChanged += value; }
			remove { this._OnOnlyNotAckedFaultsChanged -= value; }
		}
		
		private event StatusChanged _OnGeneralDoorOpenChanged;
		public event StatusChanged OnGeneralDoorOpenChanged
		{
			add { this._OnGeneralDoorOpenChanged += value; }
			remove { this._OnGeneralDoorOpenChanged -= value; }
		}
		
		private event StatusChanged _OnGeneralServiceSignalChanged;
		public event StatusChanged OnGeneralServiceSignalChanged
		{
			add { this._OnGeneralServiceSignalChanged += value; }
			remove { this._OnGeneralServiceSignalChanged -= value; }
		}
		
		private event StatusChanged _OnATRDisabledChanged;
		public event StatusChanged OnATRDisabledChanged
		{
			add { this._OnATRDisabledChanged += value; }
			remove { this._OnATRDisabledChanged -= value; }
		}
		
		private event StatusChanged _OnFTRDisabledChanged;
		public event StatusChanged OnFTRDisabledChanged
		{
			add { this._OnFTRDisabledChanged += value; }
			remove { this._OnFTRDisabledChanged -= value; }
		}
		
		private event StatusChanged _OnExtinguisherDisabledChanged;
		public event StatusChanged OnExtinguisherDisabledChanged
		{
			add { this._OnExtinguisherDisabledChanged += value; }
			remove { this._OnExtinguisherDisabledChanged -= value; }
		}
		
		private event StatusChanged _OnPowerOnChanged;
		public event StatusChanged OnPowerOnChanged
		{
			add { this._OnPowerOnChanged += value; }
			remove { this._OnPowerOnChanged -= value; }
		}
		
		private event StatusChanged _OnFTRActivatedChanged;
		public event StatusChanged OnFTRActivatedChanged
		{
			add { this._OnFTRActivatedChanged += value; }
			remove { this._OnFTRActivatedChanged -= value; }
		}

		private event StatusChanged _OnAlertAnnunciationActivatedChanged;
		public event StatusChanged OnAlertAnnunciationActivatedChanged
		{
			add { this._OnAlertAnnunciationActivatedChanged += value; }
			remove { this._OnAlertAnnunciationActivatedChanged -= value; }
		}



		#endregion

		#region Obsolete

		/// <summary>
		/// Stored and returned as given; nothing in this file reads it.
		/// </summary>
		public string LicenseKey
		{
			get { return this._LicenseKey; }
			set { this._LicenseKey = value; }
		}
		
		/// <summary>
		/// Same forwarding pattern as the status events, over a ClientStarted delegate.
		/// </summary>
		private event ClientStarted _OnClientStarted;
		public event ClientStarted OnClientStarted
		{
			add { this._OnClientStarted += value; }
			remove { this._OnClientStarted -= value; }
		}
		
		/// <summary>
		/// Builds the request directly from the technical number's control unit, loop and address,
		/// with the output narrowed to byte. It is posted only while the protocol runs.
		/// </summary>
		public void ActivateLoopUnitOutput(TechnicalNumber T, int output)
		{
			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = new ForceActivateOutputRequest(T.ControlUnit, T.Loop, T.Address, (byte)output);

				_Protocol.PostMessage(m);
			}
		}

		public void ResetLoopUnitOutput(TechnicalNumber T, int output)
		{
			if (_Protocol != null && _Protocol.Running)
			{
				IMessage m = new ResetOutputRequest(T.ControlUnit, T.Loop, T.Address, (byte)output);

				_Protocol.PostMessage(m);
			}
		}
		
		/// <summary>
		/// Puts the expansion-board device type where the loop-unit form has the loop, and the
		/// board number where it has the address. All four values are narrowed to byte and the
		/// message is posted directly.
		/// </summary>
		public void ActivateExpansionBoardOutput(int controlunit, int board, int output)
		{
			IMessage m = new ForceActivateOutputRequest((byte)controlunit,
				(byte)DeviceType.ControlUnitExpansionBoard, (byte)board, (byte)output);
			_Protocol.PostMessage(m);
		}
		public void ResetExpansionBoardOutput(int controlunit, int board, int output)
		{
			IMessage m = new ResetOutputRequest((byte)controlunit,
				(byte)DeviceType.ControlUnitExpansionBoard, (byte)board, (byte)output);
			_Protocol.PostMessage(m);
		}
		
		/// <summary>
		/// Targets the relay board device type with 0 in the board slot. The voltage variants below
		/// use the same device type with 1 in that slot.
		/// </summary>
		public void ActivateControlUnitRelayOutput(int controlunit, int output)
		{
			ValidateControlUnitParameter(controlunit);

			IMessage m = new ForceActivateOutputRequest((byte)controlunit,
				(byte)DeviceType.ControlUnitRelaytBoard, (byte)0, (byte)output);
			_Protocol.PostMessage(m);
		}
		public void ResetControlUnitRelayOutput(int controlunit, int output)
		{
			ValidateControlUnitParameter(controlunit);

			IMessage m = new ResetOutputRequest((byte)controlunit,
				(byte)DeviceType.ControlUnitRelaytBoard, (byte)0, (byte)output);
			_Protocol.PostMessage(m);
		}
		
		/// <summary>
		/// Same message layout as the relay output, except the board slot is 1; the control unit is
		/// checked first.
		/// </summary>
		public void ActivateControlUnitVoltageOutput(int controlunit, int output)
		{
			ValidateControlUnitParameter(controlunit);

			IMessage m = new ForceActivateOutputRequest((byte)controlunit,
				(byte)DeviceType.ControlUnitRelaytBoard, (byte)1, (byte)output);
			_Protocol.PostMessage(m);
		}
		public void ResetControlUnitVoltageOutput(int controlunit, int output)
		{
			ValidateControlUnitParameter(controlunit);

			IMessage m = new ResetOutputRequest((byte)controlunit,
				(byte)DeviceType.ControlUnitRelaytBoard, (byte)1, (byte)output);
			_Protocol.PostMessage(m);
		}
		#endregion
	}
}
