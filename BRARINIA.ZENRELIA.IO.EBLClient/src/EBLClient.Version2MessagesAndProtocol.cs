/*
 * Turns incoming protocol messages from the control unit into typed client events, posts outgoing
 * requests and acknowledgements, and builds the protocol stack that matches the configured
 * version. HandleMessage20, HandleMessage22, HandleMessage23 and HandleMessage24 test each message
 * against known types and pass matches to private Fire methods, which raise an event only when a
 * handler is attached. Outgoing calls build a message through a message factory and post it on
 * _Protocol, mostly only while the protocol is running. Version must be set before SetupProtocol,
 * because the protocol class, the message factory and the bridge are all chosen from _Version, and
 * changing Version while running is refused.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.G3.Messages.V2_3;
using BRARINIA.ZENRELIA.G3.Messages.V2_4;
using BRARINIA.ZENRELIA.G3.MsgDevBridge;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.MonitoringSystem;
using BRARINIA.ZENRELIA.MonitoringSystem.Messages;
using BRARINIA.ZENRELIA.Protocol;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using StringConverter = BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter;

namespace BRARINIA.ZENRELIA.IO.EBLClient
{
	public partial class EBLClient : IEBLClient, INotifyPropertyChanged
	{
		#region V2.4-Dinge

		#region Aufgleisen neuer Meldungen

		/// <summary>
		/// Tests the message against each 2.4 type in turn, so at most one event is raised and a
		/// message matching none of them is ignored.
		/// </summary>
		protected void HandleMessage24(IMessage msg, bool fIncoming)
		{
			if (msg is LoopUnitInformationMessage)
			{
				FireOnLoopUnitInformation((LoopUnitInformationMessage) msg);
			}
			else if (MessageFactory.IsLoopUnitLEDFeedbackMessage(msg))
			{
				FireOnLoopUnitLedActivated(msg);
			}
			else if (MessageFactory.IsAlarmPointDisabledSmokeOnlyMessage(msg))
			{
				FireOnAlarmPointDisabledSmokeOnly(msg);
			}
			else if (MessageFactory.IsAlarmPointReEnabledSmokeOnlyMessage(msg))
			{
				FireOnAlarmPointEnabledSmokeOnly(msg);
			}
			else if (MessageFactory.IsAlarmPointDisabledByTCSmokeOnlyMessage(msg))
			{
				// The by-TC variants raise the same smoke-only events as the plain disable and
				// re-enable messages, so subscribers cannot tell the two sources apart from the
				// event alone.
				FireOnAlarmPointDisabledSmokeOnly(msg);
			}
			else if (MessageFactory.IsAlarmPointReEnabledByTCSmokeOnlyMessage(msg))
			{
				FireOnAlarmPointEnabledSmokeOnly(msg);
			}
		}

		#endregion

		#region Sensoranzahl

		/// <summary>
		/// Does nothing unless a protocol exists and is running. The int arguments are cast to
		/// byte, which keeps only the low eight bits, so a loop of 257 would be sent as 1.
		/// </summary>
		public void RequestLoopUnitInformation(int controlunit, int loop, eAutoAddressState mode)
		{
			if ((_Protocol != null) && _Protocol.Running)
			{
				IMessage msg = MessageFactory.CreateAutoAddressLoopRequestMessage((byte) controlunit, (byte) loop, mode);
				_Protocol.PostMessage(msg);
			}
		}

		#endregion

		#region Externe Programmierbare Störung

		#region Request ausgehend

		public void AcknowledgeLoopUnitOutputFault(TechnicalNumber techno, int output, eOutputType outputtype, eLoopUnitOutputFaultType fault)
		{
			// Validation runs before the running check, so it happens even when no message is
			// sent.
			ValidateTechnicalNumberParameter(techno);
			if ((_Protocol != null) && _Protocol.Running)
			{
				IMessage msg
					= MessageFactory.CreateAcknowledgeLoopUnitOutputFaultMessage(techno, output, outputtype, fault);
				_Protocol.PostMessage(msg);
			}
		}

		#endregion

		#region Anforderung einer Meldeeinheitsreaktion

		public void ActivateLoopUnitLed(TechnicalNumber techno, bool active)
		{
			// Validation comes first here as well, then the request is posted only on a running
			// protocol.
			ValidateTechnicalNumberParameter(techno);
			if ((_Protocol != null) && _Protocol.Running)
			{
				IMessage msg = MessageFactory.CreateActivateLoopUnitLEDRequest(techno, active);
				_Protocol.PostMessage(msg);
			}
		}

		#endregion

		#endregion
		#region Rauchmelder Sprinklerausgang unterdrücken

		/// <summary>
		/// This method is used to deactivate an alarm point.
		/// </summary>
		public void DisableAlarmPointSmokeOnly(int zone, int address)
		{
			// On versions before 2.4 the call returns without validating or sending anything. The
			// zone is sent as ushort and the address as byte.
			if (IsV2_4OrLater)
			{
				ValidateZoneParameter(zone);
				ValidateAddressParameter(address);
				_Protocol.PostMessage
					(_Protocol.MessageFactory.CreateDisableAlarmPointRequestSmokeOnly((ushort) zone, (byte) address));
			}
		}

		/// <summary>
		/// This method is used to deactivate an alarm point for a freely selectable time.
		/// </summary>
		public void DisableAlarmPointSmokeOnly(int zone, int address, DateTime reenableTime)
		{
			if (IsV2_4OrLater)
			{
				ValidateZoneParameter(zone);
				ValidateAddressParameter(address);

				// Only the hour and minute of reenableTime are sent, so the date and seconds are
				// dropped: 14:35:50 on any day goes out as 14 and 35. Unlike the two-argument
				// overload, this passes true together with that time.
				_Protocol.PostMessage
					(_Protocol.MessageFactory.CreateDisableAlarmPointRequestSmokeOnly((ushort) zone, (byte) address, true,
						(byte) reenableTime.Hour, (byte) reenableTime.Minute));
			}
		}

		/// <summary>
		/// This method is used to activate an alarm point.
		/// </summary>
		public void EnableAlarmPointSmokeOnly(int zone, int address)
		{
			// Same 2.4 gate as the disable calls; earlier versions ignore the request.
			if (IsV2_4OrLater)
			{
				ValidateZoneParameter(zone);
				ValidateAddressParameter(address);
				_Protocol.PostMessage
					(_Protocol.MessageFactory.CreateEnableAlarmPointRequestSmokeOnly((ushort) zone, (byte) address));
			}
		}


		// OnAlarmPointDisabled-Event
		private event AlarmPointDisabled _OnAlarmPointDisabledSmokeOnly;

		/// <summary>
		/// The public event only forwards add and remove to the private delegate field, which the
		/// Fire method reads.
		/// </summary>
		public event AlarmPointDisabled OnAlarmPointDisabledSmokeOnly
		{
			add { _OnAlarmPointDisabledSmokeOnly += value; }
			remove { _OnAlarmPointDisabledSmokeOnly -= value; }
		}


		// OnAlarmPointReEnabled-Event
		private event AlarmPointReEnabled _OnAlarmPointReEnabledSmokeOnly;

		public event AlarmPointReEnabled OnAlarmPointReEnabledSmokeOnly
		{
			add { _OnAlarmPointReEnabledSmokeOnly += value; }
			remove { _OnAlarmPointReEnabledSmokeOnly -= value; }
		}


		// Eventauslösemethode für OnAlarmPointDisabled
		private void FireOnAlarmPointDisabledSmokeOnly(IMessage M)
		{
			// The delegate is copied to a local first, so a handler removed on another thread
			// between the null check and the call cannot make the call fail on a null field.
			var handler = _OnAlarmPointDisabledSmokeOnly;
			if (handler != null)
			{
				// Every argument is read from the message through its parameter getters, including
				// the disable reason and the timed re-enable hour and minute.
				handler(M.TimeStamp, M.IsSynchronised, M.GetZoneParameter(), M.GetAddressParameter(),
					M.GetDisableReasonParameter(), M.GetUseTimedReenableParameter(), M.GetReenableHourParameter(),
					M.GetReenableMinuteParameter());
			}
		}

		// Eventauslösemethode für OnAlarmPointReEnabled
		private void FireOnAlarmPointEnabledSmokeOnly(IMessage M)
		{
			// The re-enable event carries no synchronisation flag and no re-enable time, only
			// timestamp, zone, address and reason.
			if (_OnAlarmPointReEnabledSmokeOnly != null)
			{
				_OnAlarmPointReEnabledSmokeOnly(M.TimeStamp, M.GetZoneParameter(), M.GetAddressParameter(),
					M.GetDisableReasonParameter());
			}
		}

		#endregion

		#region V2.4-Dinge für Kontrollgeräte mit manueller Deaktivierung der Heartbeat-Funktionalität

		/// <summary>
		/// Controls whether ping replies feed the pinger timer or surface as OnPingReply events;
		/// HandleMessage20 reads _UseHeartBeat for every ping reply.
		/// </summary>
		public bool UseHeartBeat
		{
			get { return _UseHeartBeat; }
			set
			{
				// Only a real change acts, so assigning true twice does not restart the pinger a
				// second time.
				if (_UseHeartBeat != value)
				{
					_UseHeartBeat = value;
					if (_UseHeartBeat)
					{
						StartPinger();
					}
					else
					{
						StopPinger();
					}
				}
			}
		}

		private event PingReply _OnPingReply;

		public event PingReply OnPingReply
		{
			add { _OnPingReply += value; }
			remove { _OnPingReply -= value; }
		}

		/// <summary>
		/// Reached only when the heartbeat is off; with it on, HandleMessage20 restarts the pinger
		/// timer instead of raising this event.
		/// </summary>
		private void FireOnPingReply(IMessage M)
		{
			if (_OnPingReply != null)
			{
				_OnPingReply(M.TimeStamp);
			}
		}

		#endregion
		#region V2.4.x-Dinge für die Schnittstelle für die Rückmeldung der lokal genutzten Ausgänge

		/// <summary>
		/// Die Methode NumberOfOutputsActivated wird beim Bündel OnNumberOfOutputsActivated eingehängt.
		/// </summary>
		private event NumberOfOutputsActivated _OnNumberOfOutputsActivated;

		/// <summary>
		/// Das Ereignis Tritt ein, wenn die Anzahl der lokal verwendeten Ausgänge geändert wurde.
		/// </summary>
		public event NumberOfOutputsActivated OnNumberOfOutputsActivated
		{
			add { _OnNumberOfOutputsActivated += value; }
			remove { _OnNumberOfOutputsActivated -= value; }
		}

		/// <summary>
		/// Only the pools of activated outputs listed here produce an OnNumberOfOutputsActivated
		/// event. Any other pool byte is dropped.
		/// </summary>
		private bool IsValidPool(byte p)
		{
			// These seven pools are exactly the seven non-default cases of PoolToOutputType, so an
			// event that passes this check never carries NoMatter.
			switch ((LocalDistributedPoolChangedMessage.Pools) p)
			{
				case LocalDistributedPoolChangedMessage.Pools.FireConfiguration_ATROutputActivatedPool:
				case LocalDistributedPoolChangedMessage.Pools.FireConfiguration_ControlOutputActivatedPool:
				case LocalDistributedPoolChangedMessage.Pools.FireConfiguration_VentilationOutputActivatedPool:
				case LocalDistributedPoolChangedMessage.Pools.FireConfiguration_ExtinguisherOutputActivatedPool:
				case LocalDistributedPoolChangedMessage.Pools.FireConfiguration_AlarmDevicesOutputActivatedPool:
				case LocalDistributedPoolChangedMessage.Pools.FireConfiguration_NeutralOutputActivatedPool:
				case LocalDistributedPoolChangedMessage.Pools.FireConfiguration_FTROutputActivatedPool:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Die Methode die zur Verarbeitung aufgerufen wird. Ziel ist es, alle inform. zum Ereignis
		/// OnNumberOfOutputsActivated zu veröffentlichen. Dazu werden die im Bündel registrierten Handler gerufen,
		/// das Ereignis wird gemeldet.
		/// </summary>
		private void FireOnNumberOfOutputsActivated(LocalDistributedPoolChangedMessage M)
		{
			// Handlers are checked before the pool, and a message for any other pool is dropped
			// without an event. Old and new lengths are passed through unchanged.
			if ((_OnNumberOfOutputsActivated != null) && IsValidPool(M.PoolNumber))
			{
				_OnNumberOfOutputsActivated(M.TimeStamp, PoolToOutputType(M.PoolNumber), M.OldLength, M.NewLength);
			}
		}

		/// <summary>
		/// The mapping from pool to output type is fixed: each pool of activated outputs gives its
		/// output type; unknown pools map to NoMatter.
		/// </summary>
		private eOutputType PoolToOutputType(byte p)
		{
			switch ((LocalDistributedPoolChangedMessage.Pools) p)
			{
				case LocalDistributedPoolChangedMessage.Pools.FireConfiguration_ATROutputActivatedPool:
					return eOutputType.ATR;
				case LocalDistributedPoolChangedMessage.Pools.FireConfiguration_ControlOutputActivatedPool:
					return eOutputType.Control;
				case LocalDistributedPoolChangedMessage.Pools.FireConfiguration_VentilationOutputActivatedPool:
					return eOutputType.Ventilation;
				case LocalDistributedPoolChangedMessage.Pools.FireConfiguration_ExtinguisherOutputActivatedPool:
					return eOutputType.Extinguishing;
				case LocalDistributedPoolChangedMessage.Pools.FireConfiguration_AlarmDevicesOutputActivatedPool:
					return eOutputType.AlarmDevices;
				case LocalDistributedPoolChangedMessage.Pools.FireConfiguration_NeutralOutputActivatedPool:
					return eOutputType.Neutral;
				case LocalDistributedPoolChangedMessage.Pools.FireConfiguration_FTROutputActivatedPool:
					return eOutputType.FTR;
				// Unreachable from FireOnNumberOfOutputsActivated, since IsValidPool already
				// rejects every pool not listed above.
				default:
					return eOutputType.NoMatter;
			}
		}
		#endregion

		#endregion

		#region V2.3-Dinge

		#region Aufgleisen neuer Dinge in EBLClient

		/// <summary>
		/// Verarbeitet die mit Version 2.3 eingeführten Meldungen.
		/// </summary>
		protected void HandleMessage23(IMessage theMessage, bool fIncoming)
		{
			// Only pool-change messages are handled at this level; any other message passes
			// through without effect.
			if (theMessage is LocalDistributedPoolChangedMessage)
			{
				FireOnNumberOfOutputsActivated((LocalDistributedPoolChangedMessage) theMessage);
			}
		}

		#endregion

		#endregion

		#region V2.2-Dinge

		#region Aufgleisen neue Dinge in EBLClient.cs

		/// <summary>
		/// Records the timestamp of whatever message is handed in, so LastEventTimeStamp always
		/// reflects the most recent call.
		/// </summary>
		protected void HandleMessage22(IMessage m)
		{
			_LastEventTimeStamp = m.TimeStamp;
		}

		/// <summary>
		/// returns the last EventTimeStamp used for GetSensorInformation
		/// </summary>
		public DateTime LastEventTimeStamp
		{
			get { return _LastEventTimeStamp; }
		}

		private event ExternalProgrammableUnicodeFault _OnExternalProgrammableUnicodeFault;

		// Exposure of the OnExternalProgrammableUnicodeFault event
		public event ExternalProgrammableUnicodeFault OnExternalProgrammableUnicodeFault
		{
			add { _OnExternalProgrammableUnicodeFault += value; }
			remove { _OnExternalProgrammableUnicodeFault -= value; }
		}


		private event TechnicalWarningActivated _OnTechnicalWarningActivated;

		// Exposure of the OnTechnicalWarningActivated event
		public event TechnicalWarningActivated OnTechnicalWarningActivated
		{
			add { _OnTechnicalWarningActivated += value; }
			remove { _OnTechnicalWarningActivated -= value; }
		}


		private event TechnicalWarningDeActivated _OnTechnicalWarningDeActivated;

		// Exposure of the OnTechnicalWarningDeActivated event
		public event TechnicalWarningDeActivated OnTechnicalWarningDeActivated
		{
			add { _OnTechnicalWarningDeActivated += value; }
			remove { _OnTechnicalWarningDeActivated -= value; }
		}


		private event HeartBeatTimeout _OnHeartBeatTimeout;

		// Exposure of the OnHeartBeatTimeout event
		public event HeartBeatTimeout OnHeartBeatTimeout
		{
			add { _OnHeartBeatTimeout += value; }
			remove { _OnHeartBeatTimeout -= value; }
		}

		/// <summary>
		/// True only when an invoke control exists, its window handle has been created and the
		/// caller is on a different thread; without a created handle the event runs on the calling
		/// thread.
		/// </summary>
		public bool UseInvoke()
		{
			return (_Protocol.InvokeControl != null) && _Protocol.InvokeControl.IsHandleCreated &&
			       _Protocol.InvokeControl.InvokeRequired;
		}

		/// <summary>
		/// When marshalling is needed, the method posts itself asynchronously to the control's
		/// thread, where UseInvoke is false and the else branch raises the event. The timestamp is
		/// DateTime.Now at that moment, so it can lag the actual timeout slightly.
		/// </summary>
		private void FireOnHeartBeatTimeout()
		{
			if (_OnHeartBeatTimeout != null)
			{
				if (UseInvoke())
				{
					_Protocol.InvokeControl.BeginInvoke(new MethodInvoker(() => { FireOnHeartBeatTimeout(); }));
				}
				else
				{
					_OnHeartBeatTimeout(DateTime.Now);
				}
			}
		}

		/// <summary>
		/// This overload and the next raise the same event from two message types with identical
		/// fields, so subscribers see one event for both.
		/// </summary>
		private void FireOnExternalProgrammableUnicodeFault(ExternalProgrammableUnicodeTextFaultMessage M)
		{
			if (_OnExternalProgrammableUnicodeFault != null)
			{
				_OnExternalProgrammableUnicodeFault(M.TimeStamp, M.IsSynchronised, M.State, M.FaultNumber,
					M.FaultEventDescription);
			}
		}

		private void FireOnExternalProgrammableUnicodeFault(ExternalFaultWithTextMessage M)
		{
			if (_OnExternalProgrammableUnicodeFault != null)
			{
				_OnExternalProgrammableUnicodeFault(M.TimeStamp, M.IsSynchronised, M.State, M.FaultNumber,
					M.FaultEventDescription);
			}
		}

		/// <summary>
		/// Like the fault overloads, both warning message types are reported through one event with
		/// the same arguments.
		/// </summary>
		private void FireOnTechnicalWarningActivated(TechnicalWarningActivateEvent M)
		{
			if (_OnTechnicalWarningActivated != null)
			{
				_OnTechnicalWarningActivated(M.TimeStamp, M.IsSynchronised,
					M.TechnicalWarningNumber, M.EventDescription);
			}
		}

		private void FireOnTechnicalWarningActivated(TechnicalWarningWithTextActivateMessage M)
		{
			if (_OnTechnicalWarningActivated != null)
			{
				_OnTechnicalWarningActivated(M.TimeStamp, M.IsSynchronised,
					M.TechnicalWarningNumber, M.EventDescription);
			}
		}

		private void FireOnTechnicalWarningDeActivated(TechnicalWarningDeActivateEvent M)
		{
			if (_OnTechnicalWarningDeActivated != null)
			{
				_OnTechnicalWarningDeActivated(M.TimeStamp, M.IsSynchronised, M.TechnicalWarningNumber);
			}
		}

		/// <summary>
		/// Verarbeitet die mit Version 2.0 eingeführten Meldungen und meldet sie über die passenden Ereignisse.
		/// </summary>
		protected void HandleMessage20(IMessage theMessage, bool fIncoming)
		{
			// On 2.0 and later, every message, ping replies included, is offered to the global
			// command handlers before the dispatch below.
			if (IsV2_0OrLater)
			{
				GlobalCommandHandlersHandleMessage(theMessage);
			}

			// With the heartbeat on, a ping reply only restarts the pinger timer and no event is
			// raised; with it off, OnPingReply fires instead.
			if (MessageFactory.IsPingReply(theMessage))
			{
				if (_UseHeartBeat)
				{
					_Pinger.RestartTimer();
				}
				else
				{
					FireOnPingReply(theMessage);
				}
			}
			else
			{
				#region Niedrigstufige Verarbeitung der Meldungen, die der Freitext-Handler behandelt

				// The branches form one else-if chain, so the first matching type wins and later
				// checks are skipped for that message.
				if (theMessage is FreeTextEvent)
				{
					_FreeTextHandler.HandleMessage((FreeTextEvent) theMessage);
				}
				else if (theMessage is ExtendedFreeTextMessage)
				{
					_FreeTextHandler.HandleMessage((ExtendedFreeTextMessage) theMessage);
				}

				#endregion

				#region Hohe Stufe der Verarbeitung von technischen Warnmedlungen, Eingabe Roh-Freitextdata

				else if (theMessage is TechnicalWarningActivateEvent)
				{
					// The warning text is taken from the free-text handler for this warning number
					// at index 0 and stored on the message before the event is raised. It is
					// therefore whatever text the handler holds at that moment.
					var myMessage = (TechnicalWarningActivateEvent) theMessage;
					myMessage.Text = _FreeTextHandler
						.GetTextData(eFreeTextType.Technical, myMessage.TechnicalWarningNumber, 0);
					FireOnTechnicalWarningActivated(myMessage);
				}

				#endregion

				#region Hohe Stufe der Verarbeitung von technischen Warnmeldungen, Deaktivierung

				else if (theMessage is TechnicalWarningDeActivateEvent)
				{
					FireOnTechnicalWarningDeActivated((TechnicalWarningDeActivateEvent) theMessage);
				}

				#endregion

				#region Hohe Stufe der Verarbeitung von externen programmierbaren Störungen, Eingabe Roh-Freitextdata

				else if (theMessage is ExternalProgrammableUnicodeTextFaultMessage)
				{
					// Same pattern for faults: the text is looked up under the Fault type by fault
					// number and set on the message before it is reported.
					var myMessage = (ExternalProgrammableUnicodeTextFaultMessage) theMessage;
					myMessage.Text = _FreeTextHandler
						.GetTextData(eFreeTextType.Fault, myMessage.FaultNumber, 0);
					FireOnExternalProgrammableUnicodeFault((ExternalProgrammableUnicodeTextFaultMessage) theMessage);
				}

				#endregion

				else if (_Protocol.MessageFactory.IsTwoAlarmPointsLoopUnitFaultMessage(theMessage))
				{
					FireOnTwoAlarmPointsLoopUnitFault((IFaultMessage) theMessage);
				}
				else if (MessageFactory.IsAlarmPointNormalMessage(theMessage))
				{
					FireOnAlarmPointNormal(theMessage);
				}
			}
		}

		/// <summary>
		/// Offers the message to all sixteen handlers in a fixed order, one disabled and enabled
		/// pair each for alarm devices, control, ventilation, extinguishing, ATR, FTR, interlocking
		/// and alert annunciation.
		/// </summary>
		private void GlobalCommandHandlersHandleMessage(IMessage theMessage)
		{
			_AlarmDevicesDisabledGlobalCommandHandler.HandleMessage(theMessage);
			_AlarmDevicesEnabledGlobalCommandHandler.HandleMessage(theMessage);
			_ControlDisabledGlobalCommandHandler.HandleMessage(theMessage);
			_ControlEnabledGlobalCommandHandler.HandleMessage(theMessage);
			_VentilationDisabledGlobalCommandHandler.HandleMessage(theMessage);
			_VentilationEnabledGlobalCommandHandler.HandleMessage(theMessage);
			_ExtinguishingDisabledGlobalCommandHandler.HandleMessage(theMessage);
			_ExtinguishingEnabledGlobalCommandHandler.HandleMessage(theMessage);
			_ATRDisabledGlobalCommandHandler.HandleMessage(theMessage);
			_ATREnabledGlobalCommandHandler.HandleMessage(theMessage);
			_FTRDisabledGlobalCommandHandler.HandleMessage(theMessage);
			_FTREnabledGlobalCommandHandler.HandleMessage(theMessage);
			_InterlockingDisabledGlobalCommandHandler.HandleMessage(theMessage);
			_InterlockingEnabledGlobalCommandHandler.HandleMessage(theMessage);
			_AlertAnnunciationDisabledGlobalCommandHandler.HandleMessage(theMessage);
			_AlertAnnunciationEnabledGlobalCommandHandler.HandleMessage(theMessage);
		}


		#endregion

		#endregion

		#region Befehle durch Steuergerät ausgehend

		public void AcknowledgeExternalProgrammableUnicodeFault(int faultnumber)
		{
			if ((_Protocol != null) && _Protocol.Running)
			{
				// The fault number is cast to byte before ushort, so only its low eight bits
				// survive: 300 is sent as 44. The message carries the Reset state and is posted
				// only while running.
				IMessage msg = new ExternalProgrammableUnicodeTextFaultMessage((ushort) (byte) faultnumber,
					(byte) eOperationState.Reset);
				_Protocol.PostMessage(msg);
			}
		}

		#endregion

		#region Freitexte

		/// <summary>
		/// This property specifies the number
		/// of event records in memory. 
		/// This amount of memory is used to manage
		/// historic meldungs in the event log report.
		/// </summary>
		public int EventLogCapacity { get; set; }

		/// <summary>
		/// Underlying collection of meldungen
		/// Presented to client
		/// </summary>
		public PropertySortedBindingList<EventLogRecord> Events
		{
			get { return _Events; }
		}

		/// <summary>
		/// Write relevant messages to the event records
		/// </summary>
		private void LogMessage(IMessage m)
		{
			// Synchronised messages never reach the log, and a message whose record is null is
			// also skipped.
			if (!m.IsSynchronised)
			{
				EventLogRecord r = m.GetEventLogRecord();
				if (r != null)
				{
					// _EventsQueue mirrors insertion order while _Events may be sorted, so the
					// queue identifies the oldest record. With a capacity of 3 holding A, B and C,
					// adding D dequeues and removes A.
					if (_Events.Count == EventLogCapacity)
					{
						_Events.Remove(_EventsQueue.Dequeue());
					}
					_Events.Add(r);
					_EventsQueue.Enqueue(r);
				}
			}
		}

		#endregion

		#region Anschlußparameter

		// ===========================
		// Protokollrelevante Parameter
		// ===========================

		public int COMPort { get; set; }

		public int ConnectedControlUnit { get; set; }

		#endregion

		#region Zweifachmeldungen

		private event TwoAlarmPointsLoopUnitFault _OnTwoAlarmPointsLoopUnitFault;

		/// <summary>
		/// Public Ereignisdelegatenbündel um spätere Ereignishandler für TwoAlarmPointsLoopUnitFaultMessage generisch abzufragen.
		/// </summary>
		public event TwoAlarmPointsLoopUnitFault OnTwoAlarmPointsLoopUnitFault
		{
			add { _OnTwoAlarmPointsLoopUnitFault += value; }
			remove { _OnTwoAlarmPointsLoopUnitFault -= value; }
		}

		/// <summary>
		/// Das Fire-Ereignis für TwoAlarmPointsLoopUnitFault noch in der EventEbene.
		/// Wird von HandleMessage20 aufgerufen.
		/// </summary>
		private void FireOnTwoAlarmPointsLoopUnitFault(IFaultMessage M)
		{
			if (_OnTwoAlarmPointsLoopUnitFault != null)
			{
				_OnTwoAlarmPointsLoopUnitFault(M.TimeStamp, M.IsSynchronised, M.State, M.GetTechnicalNumberParameter(), M.GetZoneParameter(),
					M.GetAddressParameter(), M.GetZone2Parameter(), M.GetAddress2Parameter(), M.GetTwoAlarmPointsLoopUnitFaultTypeParameter());
			}
		}

		/// <summary>
		/// All five values are validated before anything is sent. Unlike the other
		/// acknowledgements, this does not check Running; with no protocol the message stays null
		/// and nothing is posted.
		/// </summary>
		public void AcknowledgeTwoAlarmPointsLoopUnitFault(TechnicalNumber tn, int zone1, int address1, int zone2, int address2,
			eTwoAlarmPointsLoopUnitFaultType faulttype)
		{
			ValidateTechnicalNumberParameter(tn);
			ValidateZoneParameter(zone1);
			ValidateAddressParameter(address1);
			ValidateZoneParameter(zone2);
			ValidateAddressParameter(address2);

			IMessage msg = _Protocol != null
				? _Protocol.MessageFactory.CreateAcknowledgeTwoAlarmPointsLoopUnitFault
					(faulttype, tn, zone1, address1, zone2, address2)
				: null;
			if (_Protocol != null && msg != null)
			{
				_Protocol.PostMessage(msg);
			}
		}
		#endregion

		#region Lineare Meldermeldung

		private event AlarmPointNormal _OnAlarmPointNormal;

		public event AlarmPointNormal OnAlarmPointNormal
		{
			add { _OnAlarmPointNormal += value; }
			remove { _OnAlarmPointNormal -= value; }
		}

		private void FireOnAlarmPointNormal(IMessage msg)
		{
			if (_OnAlarmPointNormal != null)
			{
				// The event reports zone, address and technical number, but no synchronisation
				// flag.
				_OnAlarmPointNormal(msg.TimeStamp, msg.GetZoneParameter(), msg.GetAddressParameter(), msg.GetTechnicalNumberParameter());
			}
		}

		#endregion

		#region Wartungssignale

		public void AcknowledgeServiceSignal(TechnicalNumber techno, int zone, int address)
		{
			// Only the technical number is validated here; zone and address go to the factory
			// unchecked, and no Running check is made.
			ValidateTechnicalNumberParameter(techno);
			IMessage msg = _Protocol != null
				? _Protocol.MessageFactory.CreateAcknowledgeServiceSignalMessage(techno, zone, address)
				: null;
			if (_Protocol != null && msg != null)
			{
				_Protocol.PostMessage(msg);
			}
		}
		#endregion
		#region Anschlußparameter

		/// <summary>
		/// Liefert / Bestimmt den String der Anschlüsse zu Kontrollgeräten
		/// 
		/// Der String wird auf mindestens 30 Zeichen mit '0' aufgefüllt.
		/// </summary>
		public string ControlUnits
		{
			get { return _ControlUnits; }
			set
			{
				// A null value gives an empty builder and ends as thirty '0' characters. Longer
				// strings are kept whole, and "101" becomes "101" followed by 27 zeros.
				var padded = new StringBuilder(value);
				while (padded.Length < 30)
				{
					padded.Append('0');
				}
				_ControlUnits = padded.ToString();
				// The padded string is passed to the global command handlers right away, so they
				// see the new units as soon as the property is set.
				SetControlUnitsInGlobalCommandHandlersFromString();
			}
		}

		#endregion

		#region Entwicklerprintausgabe

		/// <summary>
		///   Writes a location-qualified debug message to listeners.
		/// </summary>
		/// <param name="s">Message to write.</param>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static void Debug(string s)
		{
			// Forwards the text together with the class and method name as the location.
			BRARINIA.ZENRELIA.Debug.WriteLine(s, nameof(EBLClient), nameof(Debug));
		}

		#endregion

		#region Behandlung der Ereignisdelegaten basierend auf den eintreffenden Meldungen

		private event MessageDelegate _OnMessage;

		public event MessageDelegate OnMessage
		{
			add { _OnMessage += value; }
			remove { _OnMessage -= value; }
		}

		private void FireOnMessage(IMessage m)
		{
			if (_OnMessage != null)
			{
				_OnMessage(m);
			}
		}

		#endregion

		#region Protokollgeschirr

		public eVersion Version
		{
			get { return _Version; }
			set
			{
				// Refuses changes while the protocol runs. The protocol, factory and bridge are
				// chosen from _Version only when they are built, so a new value takes effect at
				// the next setup.
				if ((_Protocol != null) && _Protocol.Running)
				{
					throw (new InvalidOperationException
						("EBLClient is running. Stop EBLClient before assigning this property."));
				}
				SetVersion(value);
			}
		}

		private void SetVersion(eVersion version)
		{
			_Version = version;
		}

		protected virtual ILowLevelPort CreateLowLevelPort()
		{
			// The base implementation returns null, so SetupProtocol assigns a null port unless
			// this is overridden.
			return null;
		}

		protected virtual IProtocol GetProtocol()
		{
			// Versions from 2.0 on get ProtocolV2; older ones get the original protocol. Both
			// receive the same invoke control used for marshalling events.
			if (IsV2_0OrLater)
			{
				return new ProtocolV2(_InvokeControl);
			}
			return new BRARINIA.ZENRELIA.MonitoringSystem.Protocol(_InvokeControl);
		}

		protected virtual IMessageFactory GetMessageFactory()
		{
			// Exact version matches are tried first, and several versions share one factory: 2.9
			// uses the 2.5 factory and 2.6 to 2.8 use the 2.8 factory. Any other 2.0-or-later
			// version falls back to the 2.1 factory, and older ones use the base factory.
			if (_Version == eVersion.EBL_333_15)
			{
				return new MessageFactoryV2_0();
			}
			if (_Version == eVersion.EBL_333_15_MSE)
			{
				return new BRARINIA.ZENRELIA.G3.Messages.V2_3.MessageFactory();
			}
			if (_Version == eVersion.EBL_333_15_MSE_2_4)
			{
				return new BRARINIA.ZENRELIA.G3.Messages.V2_4.MessageFactory();
			}
			if (_Version == eVersion.EBL_333_15_MSE_2_5 || _Version == eVersion.EBL_333_15_MSE_2_9)
			{
				return new BRARINIA.ZENRELIA.G3.Messages.V2_5.MessageFactory();
			}
			if (_Version == eVersion.EBL_333_15_MSE_2_6 || _Version == eVersion.EBL_333_15_MSE_2_7 || _Version == eVersion.EBL_333_15_MSE_2_8)
			{
				return new BRARINIA.ZENRELIA.G3.Messages.V2_8.MessageFactory();
			}
			if (_Version == eVersion.EBL_333_15_MSE_3_0 || _Version == eVersion.EBL_333_15_MSE_3_0_HS ||
			    _Version == eVersion.EBL_333_16H_MSE_3_0 || _Version == eVersion.EBL_333_18H_MSE_3_0 ||
			    _Version == eVersion.EBL_333_18H_ZE_3_0)
			{
				return new BRARINIA.ZENRELIA.G3.Messages.V3_0.MessageFactory();
			}
			if (_Version == eVersion.EBL_333_15_MSE_15_2_0)
			{
				return new BRARINIA.ZENRELIA.G3.Messages.V3_5.MessageFactory();
			}
			if (_Version == eVersion.EBL_333_15_MSE_13_2_0)
			{
				return new BRARINIA.ZENRELIA.G3.Messages.V3_6.MessageFactory();
			}
			if (_Version == eVersion.EBL_333_15_MSE_15_3_0)
			{
				return new BRARINIA.ZENRELIA.G3.Messages.V3_7.MessageFactory();
			}
			if (IsV2_0OrLater)
			{
				return new BRARINIA.ZENRELIA.G3.Messages.V2_1.MessageFactory();
			}
			return new BRARINIA.ZENRELIA.G3.Messages.MessageFactory();
		}

		protected virtual void SetupProtocol()
		{
			// The protocol must exist first because the next three steps assign its port, factory
			// and origin id. The factory reads _Version, so Version must already be set.
			_Protocol = GetProtocol();
			_Protocol.Port = CreateLowLevelPort();
			_Protocol.MessageFactory = GetMessageFactory();
			_Protocol.OriginId = OriginId;
		}

		protected virtual IMsgDevBridge CreateMsgDevBridge()
		{
			// This mapping differs from GetMessageFactory: the 13_2_0 and 15_2_0 versions get the
			// 3.0 bridge here, although they get the 3.6 and 3.5 message factories.
			if (_Version == eVersion.EBL_333_15_MSE_15_3_0)
			{
				var B = new MsgDevBridgeV3_7(EBLSystemName, EBLStringConverter);
				return B;
			}
			if (_Version == eVersion.EBL_333_15_MSE_13_2_0)
			{
				var B = new MsgDevBridgeV3_0(EBLSystemName, EBLStringConverter);
				return B;
			}
			if (_Version == eVersion.EBL_333_15_MSE_15_2_0)
			{
				var B = new MsgDevBridgeV3_0(EBLSystemName, EBLStringConverter);
				return B;
			}
			if (_Version == eVersion.EBL_333_18H_ZE_3_0 || _Version == eVersion.EBL_333_18H_MSE_3_0 ||
			    _Version == eVersion.EBL_333_16H_MSE_3_0 || _Version == eVersion.EBL_333_15_MSE_3_0_HS ||
			    _Version == eVersion.EBL_333_15_MSE_3_0)
			{
				var B = new MsgDevBridgeV3_0(EBLSystemName, EBLStringConverter);
				return B;
			}
			if (_Version == eVersion.EBL_333_15_MSE_2_6 || _Version == eVersion.EBL_333_15_MSE_2_7 || _Version == eVersion.EBL_333_15_MSE_2_8)
			{
				var B = new MsgDevBridgeV2_8(EBLSystemName, EBLStringConverter);
				return B;
			}
			if (_Version == eVersion.EBL_333_15_MSE_2_9)
			{
				var B = new MsgDevBridgeV2_5(EBLSystemName, EBLStringConverter);
				return B;
			}
			if (_Version == eVersion.EBL_333_15_MSE_2_5)
			{
				var B = new MsgDevBridgeV2_5(EBLSystemName, EBLStringConverter);
				return B;
			}
			if (_Version == eVersion.EBL_333_15_MSE_2_4)
			{
				var B = new MsgDevBridgeV2_4(EBLSystemName, EBLStringConverter);
				return B;
			}
			if (_Version == eVersion.EBL_333_15_MSE)
			{
				var B = new MsgDevBridgeV2_3(EBLSystemName, EBLStringConverter);
				return B;
			}
			// Other 2.0-or-later versions fall back to the V2 bridge, and anything older uses the
			// base bridge.
			if (IsV2_0OrLater)
			{
				var B = new MsgDevBridgeV2(EBLSystemName, EBLStringConverter);
				return B;
			}
			return new MsgDevBridge(EBLSystemName, EBLStringConverter);
		}

		public string SDKVersion
		{
			get { return "EBLnet 3.6.0"; }
		}

		public StringConverter EBLStringConverter
		{
			get { return _EBLStringConverter; }
			set
			{
				// The converter is also pushed into the bridge on Faults when one exists; if no
				// bridge exists yet, the value is only stored here.
				_EBLStringConverter = value;
				if (Faults.MsgDevBridge != null)
				{
					Faults.MsgDevBridge.EBLStringConverter = value;
				}
			}
		}

		/// <summary>
		/// Verwaltungskomponente zum Lesen von Sensorinformation
		/// </summary>
		protected SensorInformationRequestHandler SensorInformationRequestHandler
		{
			get { return _SensorInformationRequestHandler; }
			set { _SensorInformationRequestHandler = value; }
		}

		public IProtocol Protocol
		{
			get { return _Protocol; }

			// Assigning the protocol directly skips the port, factory and origin id steps that
			// SetupProtocol performs.
			set { _Protocol = value; }
		}

		public int OriginId
		{
			get { return _OriginId; }
			set
			{
				// The value is stored and also copied to a protocol that already exists.
				// SetupProtocol copies it again, so setting OriginId before or after setup both
				// reach the protocol.
				_OriginId = value;
				if (_Protocol != null)
				{
					_Protocol.OriginId = value;
				}
			}
		}
		#endregion
	}
}
