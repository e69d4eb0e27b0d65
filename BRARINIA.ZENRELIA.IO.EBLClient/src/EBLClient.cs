using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.G3.Deviation;
using BRARINIA.ZENRELIA.G3.Handlers;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Messages.V3_0;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using BRARINIA.ZENRELIA.Protocol;
using BRARINIA.ZENRELIA.Data.Units;
using V2_4 = BRARINIA.ZENRELIA.G3.Messages.V2_4;
using V2_8 = BRARINIA.ZENRELIA.G3.Messages.V2_8;
using V3_7 = BRARINIA.ZENRELIA.G3.Messages.V3_7;

namespace BRARINIA.ZENRELIA.IO.EBLClient
{
    #region class EBLClient

    /// <summary>
    /// EBL Protocol access Class for the Controllers
    /// </summary>
    public partial class EBLClient : IEBLClient, System.ComponentModel.INotifyPropertyChanged
    {
        #region Fields
        private DateTime _LastEventTimeStamp;
        private OutputTypeDisabledGlobalCommandHandler _AlarmDevicesDisabledGlobalCommandHandler;
        private OutputTypeEnabledGlobalCommandHandler _AlarmDevicesEnabledGlobalCommandHandler;
        private OutputTypeDisabledGlobalCommandHandler _ControlDisabledGlobalCommandHandler;
        private OutputTypeEnabledGlobalCommandHandler _ControlEnabledGlobalCommandHandler;
        private OutputTypeDisabledGlobalCommandHandler _VentilationDisabledGlobalCommandHandler;
        private OutputTypeEnabledGlobalCommandHandler _VentilationEnabledGlobalCommandHandler;
        private OutputTypeDisabledGlobalCommandHandler _ExtinguishingDisabledGlobalCommandHandler;
        private OutputTypeEnabledGlobalCommandHandler _ExtinguishingEnabledGlobalCommandHandler;
        private OutputTypeDisabledGlobalCommandHandler _ATRDisabledGlobalCommandHandler;
        private OutputTypeEnabledGlobalCommandHandler _ATREnabledGlobalCommandHandler;
        private OutputTypeDisabledGlobalCommandHandler _FTRDisabledGlobalCommandHandler;
        private OutputTypeEnabledGlobalCommandHandler _FTREnabledGlobalCommandHandler;
        private OutputTypeDisabledGlobalCommandHandler _InterlockingDisabledGlobalCommandHandler;
        private OutputTypeEnabledGlobalCommandHandler _InterlockingEnabledGlobalCommandHandler;
        private AlertAnnunciationDisabledGlobalCommandHandler _AlertAnnunciationDisabledGlobalCommandHandler;
        private AlertAnnunciationEnabledGlobalCommandHandler _AlertAnnunciationEnabledGlobalCommandHandler;
        private string _ControlUnits;
        protected ILowLevelPort _Port;
        private FreeTextHandler _FreeTextHandler;
        private BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter _EBLStringConverter;
        private SensorInformationRequestHandler _SensorInformationRequestHandler;
        protected IProtocol _Protocol;
        private MessageDelegate _OnIncomingMessage;
        private MessageDelegate _OnOutgoingMessage;
        private ExceptionDelegate _OnException;
        private ExceptionDelegate _OnStartException;
        protected PingTask _Pinger;
        private int _NumberOfLicenseKeyTries;
        protected eHandleMessageState _MessageState;
        protected BRARINIA.ZENRELIA.G3.Deviation.Collection<IDeviation> _Doors;
        private readonly Control _InvokeControl;
        private SystemInformationHandler _SystemInformationHandler;
        private const string ssdpath = "C:\\TEMP\\LORVOLIN";
        private BRARINIA.ZENRELIA.Data.IDocument _Document;
        private bool _AlarmDevicesKeyOn;
        protected bool _ExtinguisherActivated;
        protected bool _VentilationActivated;
        protected bool _ATRActivated;
        protected bool _EncapsulatedAlarm;
        protected bool _GeneralFault;
        protected bool _TestModeActivated;
        protected bool _GeneralDisablement;
        protected bool _AlarmDevicesOff;
        protected bool _GeneralFire;
        protected bool _MultipleAlarms;
        protected bool _AlarmDevicesFault;
        protected bool _PowerSupplyFault;
        protected bool _OnlyNotAckedFaults;
        protected bool _GeneralDoorOpen;
        protected bool _GeneralServiceSignal;
        protected bool _ATRDisabled;
        protected bool _FTRDisabled;
        protected bool _ExtinguisherDisabled;
        protected bool _PowerOn;
        protected bool _FTRActivated;
        protected bool _AlertAnnunciationActivated;
        private string _LicenseKey;
        #endregion

		#region Properties
		#region LoopStatistics
		public event System.EventHandler OnGetLoopStatisticsReply;

		/// <summary>
		/// Requests the loopstatistics for a specified loop
		/// </summary>
		/// <param name="loop"></param>
		public void GetLoopStatistics(BRARINIA.ZENRELIA.Data.Units.ILoop loop)
		{
			// Only Loop and Repeater4585 are handled. Any other ILoop, or null, posts nothing, and
			// OnGetLoopStatisticsReply is never raised for it.
			switch( loop )
			{
				case BRARINIA.ZENRELIA.Data.Units.Loop lp:
					{
						// A whole loop is requested by sending 255 in the sub-loop position. The
						// loop id and control unit id are cast to byte, so ids above 255 wrap.
						_Protocol.PostMessage( new BRARINIA.ZENRELIA.Messages.V2_10_3.GetLoopStatisticsRequest( ( byte ) lp.ParentControlUnit.Id, ( byte ) lp.Id, 255 ));
						break;
					}
				case BRARINIA.ZENRELIA.Data.Units.Repeater4585 rep:
					{
						// A repeater is addressed through its parent loop's id, with its own
						// SubLoopNumber as the sub-loop, so the statistics cover only that
						// sub-loop.
						_Protocol.PostMessage( new BRARINIA.ZENRELIA.Messages.V2_10_3.GetLoopStatisticsRequest(( byte ) rep.ParentControlUnit.Id, ( byte ) rep.Parent.Id, ( byte ) rep.SubLoopNumber ));
						break;
					}
			}
		}

		/// <summary>
		/// Message Handler Method for the Messages of Version 2.10.3
		/// </summary>
		/// <param name="msg"></param>
		protected void HandleMessage2_10_3(IMessage msg, bool fIncoming)
		{
			// Any other 2.10.3 message type is ignored.
			if (msg is BRARINIA.ZENRELIA.Messages.V2_10_3.GetLoopStatisticsReply r)
			{
				// Time is the local clock when the reply is handled, not a panel timestamp.
				// TimedOut is always false here, so a timed-out record must be produced by other
				// code. BitLengthFaults is cast to uint to fit the record.
				OnGetLoopStatisticsReply?.Invoke(this, new LoopStatisticsEventArgs() { Statistics = new LoopStatisticsRecord(){
					BitFaults = r.BitFaults,
					BitLengthFaults = (uint)r.BitLengthFaults,
					ReplyingUnit = r.ReplyingUnit,
					ReplyingLoop = r.ReplyingLoop,
					ReplyingSubLoop = r.ReplyingSubLoop,
					Receiver = r.Receiver,
					NoReplyFaults = r.NoReplyFaults,
					ParityFaults = r.ParityFaults,
					Polls = r.Polls,
					Time = DateTime.Now,
					TimedOut = false
				}});
			}
		}
		#endregion

		#region Technical Warnings
		/// <summary>
		/// InnserFire routine to activate the OnTechnical Warning Event. The routine retrieves the Name and Number of the fault from the message
		/// and calls off the OnTechnicalWarning error delegate
		/// </summary>
		/// <param name="M"></param>
		private void FireOnTechnicalWarningActivated(V3_7.TechnicalWarningActivateEvent M)
		{
			// The event is raised only when at least one handler is attached. The activate
			// overloads pass EventDescription as the text argument.
			if( _OnTechnicalWarningActivated != null )
				{
					_OnTechnicalWarningActivated(M.TimeStamp, M.IsSynchronised, (int)M.TechnicalWarningNumber, M.EventDescription);
				}
		}
		/// <summary>
		/// InnserFire routine to activate the OnTechnical Warning Event. The routine retrieves the Name and Number of the fault from the message
		/// and calls off the OnTechnicalWarning error delegate
		/// </summary>
		/// <param name="M"></param>
		private void FireOnTechnicalWarningActivated(V3_7.TechnicalWarningWithTextActivateMessage M)
		{
			if( _OnTechnicalWarningActivated != null )
				{
					_OnTechnicalWarningActivated( M.TimeStamp, M.IsSynchronised, (int)M.TechnicalWarningNumber, M.EventDescription);
				}
		}
		/// <summary>
		/// InnserFire routine to DeActivate the OnTechnical Warning Event. The routine retrieves the number of the technical warning from the messsage
		/// and calls off the OnTechnicalWarning error delegate
		/// </summary>
		/// <param name="M"></param>
		private void FireOnTechnicalWarningDeActivated(V3_7.TechnicalWarningDeActivateEvent M)
		{
			// The deactivate event carries only the warning number, with no text.
			if( _OnTechnicalWarningDeActivated != null )
			{
				_OnTechnicalWarningDeActivated(M.TimeStamp, M.IsSynchronised, (int)M.TechnicalWarningNumber);
			}
		}

		/// <summary>
		/// Messagefunction that handles the technical warnings
		/// </summary>
		/// <param name="msg"></param>
		protected void HandleMessage37( IMessage msg, bool fIncoming)
		{
			// Each branch returns after firing, so only the first matching type is handled for a
			// message.
			if( msg is V3_7.LoopUnitFaultMessage lup )
			{
				FireOnLoopUnitFault( lup );
				return;
			}
			if( msg is V3_7.TechnicalWarningActivateEvent tw )
			{
				// Text is filled in from the free text table before the event fires, so the
				// message carries it to later handling.
				tw.Text = _FreeTextHandler.GetTextData( eFreeTextType.TechnicalWarning, tw.TechnicalWarningNumber, 0 );
				FireOnTechnicalWarningActivated( tw );
				return;
			}
			if( msg is V3_7.TechnicalWarningWithTextActivateMessage wt )
			{
				// Text is filled in from the free text table, the same as for the plain activate
				// event above.
				wt.Text = _FreeTextHandler.GetTextData( eFreeTextType.TechnicalWarning, wt.TechnicalWarningNumber, 0 );
				FireOnTechnicalWarningActivated( wt );
				return;
			}
			if (msg is V3_7.TechnicalWarningDeActivateEvent tl)
			{
				FireOnTechnicalWarningDeActivated( tl );
			}
		}
		#endregion

		#region Unicode Messages
		protected void HandleMessage36( IMessage msg, bool fIncoming )
		{
			// Each branch returns after firing. Only the listed unicode message types are handled;
			// others fall through with no event.
			if( msg is LoopUnitWithTextFaultMessage luwt )
			{
				FireOnLoopUnitFault( luwt );
				return;
			}
			if (msg is TwoAlarmPointsLoopUnitWithTextFaultMessage tally)
			{
				FireOnTwoAlarmPointsLoopUnitFault(tally);
				return;
			}
			if( msg is ExpansionBoardInputWithTextFaultMessage eif )
			{
				FireOnExpansionBoardInputFault( eif );
				return;
			}
			if( msg is AlarmPointWithTextFireMessage af )
			{
				FireOnFireAlarmEx( af );
				return;
			}
			if( msg is InterlockingInputWithTextActivatedMessage imiww )
			{
				FireOnInterlockingInputActivated( imiww );
				return;
			}
			if( msg is InterlockingOutputWithTextActivatedMessage imoww )
			{
				FireOnInterlockingOutputActivated( imoww );
				return;
			}
			// Unlike the version 3.7 handler, this path raises the event without looking up free
			// text first.
			if( msg is TechnicalWarningWithTextActivateMessage tww )
			{
				FireOnTechnicalWarningActivated( tww );
				return;
			}
			if( msg is ExternalFaultWithTextMessage ef )
			{
				FireOnExternalProgrammableUnicodeFault( ef );
				return;
			}
		}
		#endregion

		#region Version 3.1
		#region Serialnumber
		/// <summary>
		/// Main Interface for the serialnumber event
		/// </summary>
		public event SerialNumberReplyMessage OnSerialNumberReplyMessage;

		/// <summary>
		/// Sends a request to the control unit for its serialnumber
		/// </summary>
		/// <param name="controlunit"></param>
		public void RequestSerialNumber(byte controlunit)
		{
			// The request is posted only while the protocol is running; otherwise the call does
			// nothing.
			if (_Protocol != null && _Protocol.Running)
			{
				IMessage msg = _Protocol.MessageFactory.CreateSerialNumberRequest(controlunit);
				_Protocol.PostMessage(msg);
			}
		}

		public void ResetAllServicedTechnicalWarnings()
		{
			// As with the serial number request, nothing is sent unless the protocol is running.
			if (_Protocol != null && _Protocol.Running)
			{
				IMessage msg = _Protocol.MessageFactory.CreateResetAllServiceTechnicalWarningsRequest();
				_Protocol.PostMessage(msg);
			}
		}


		/// <summary>
		/// Called off routine to handle messages of version 3.1
		/// </summary>
		/// <param name="msg"></param>
		protected void HandleMessage35(IMessage msg, bool fIncoming)
		{
			if (msg is GetSerialNumberReplyMessage sn)
			{
				// Only serial number replies are handled here; other 3.1 messages are ignored.
				OnSerialNumberReplyMessage?.Invoke(sn.TimeStamp, sn.ControlUnit, sn.SerialNumber, sn.MaxNoOfLoopUnits);
			}
		}
		#endregion

		#region Control & Connected ControlUnit

		/// <summary>
		/// Evaluates a conrol expression
		/// </summary>
		/// <param name="ce"></param>
		/// <returns></returns>
		public static bool EvaluateControlExpression(string ce, List<IAlarm> alarms)
		{
			// The expression is converted to reverse Polish order first. For example, "A AND B"
			// becomes A, B, AND, and the evaluation below walks that list left to right.
			Parser p = new Parser();
			List<Identifier> rpn = p.InfixToReversePolish(ce);
			Stack<bool> s = new Stack<bool>();
			foreach (Identifier i in rpn)
			{
				// An operator pops its operands from the stack and pushes its result. Operands are
				// pushed as the truth value they give for the alarm list.
				if (i.IsOperator)
				{
					i.Evaluate(s);
				}
				else
				{
					s.Push(i.Evaluate(alarms));
				}
			}
			// A well-formed expression leaves exactly one value, which is returned. An empty
			// expression leaves the stack empty, and Stack.Pop then throws
			// InvalidOperationException.
			return s.Pop();
		}

		#region Properties
		/// <summary>
		/// Serial NUmber of the connected ControlUnit
		/// </summary>
		public uint ConnectedControlUnitSerialNumber { get; set; }

		public eControlUnitType ConnectedControlUnitType { get; set; }
		#endregion
		#endregion
		#endregion

		#region Version 3.3
		#region SetControLUnitId
		/// <summary>
		/// Event method for the set controlunit id message
		/// </summary>
		public event EventHandler OnSetControlUnitIdReply;

       
		/// <summary>
		/// Method used to initialize a setcontrolunit id request
		/// </summary>
		/// <param name="sno"></param>
		/// <param name="newid"></param>
		public void SetControlUnitId(uint sno, byte newid)
		{
			// The value 0xff skips the control unit range check, so it can be sent even though it
			// is outside the normal id range.
			if (newid != 0xff) ValidateControlUnitParameter(newid);
			// When the protocol is missing or not running, the request is dropped silently: there
			// is no exception and no reply event.
			if (_Protocol != null && _Protocol.Running)
			{
				IMessage msg = MessageFactory.CreateSetControlUnitIdRequest(sno, newid);
				_Protocol.PostMessage(msg);
			}
		}

        protected void InvokeSetControlUnitIdReply( byte cu, byte newid, SetControlUnitIdReply.Reply r )
        {
            // The reply is raised with this client as the sender, and the control unit, new id and
            // result are passed in SetControlUnitIdReplyEventArgs.
            OnSetControlUnitIdReply?.Invoke(this, new SetControlUnitIdReplyEventArgs() { ControlUnit = cu, NewId = newid, Result = r });
        }
        #endregion
        #endregion

        #region Version 3.0
        #region Networkcommunication fault
        /// <summary>
        /// Delegate for this event
        /// </summary>
        private event NetworkCommunicationFault _OnNetworkCommunicationFault;
		/// <summary>
		/// Delegate for the networkcommunication fault
		/// </summary>
		public event NetworkCommunicationFault OnNetworkCommunicationFault
		{
			// The public event forwards to the private one, so handlers are invoked through the
			// private delegate field inside this class.
			add
			{
				_OnNetworkCommunicationFault+=value;
			}
			remove
			{
				_OnNetworkCommunicationFault-=value;
			}
		}
		#endregion

		#region DisplayUnitFaultV2
		/// <summary>
		/// Delegate for the DU Fault Event
		/// </summary>
		private event DisplayUnitFaultV2 _OnDisplayUnitFaultV2;
		/// <summary>
		/// Delegate for the DU FaultEvent V2
		/// </summary>
		public event DisplayUnitFaultV2 OnDisplayUnitFaultV2
		{
			add
			{
				_OnDisplayUnitFaultV2+=value;
			}
			remove
			{
				_OnDisplayUnitFaultV2-=value;
			}
		}
		#endregion

        #region SDDownload
        /// <summary>
        /// Delegate for the control unit to start sd download
        /// </summary>
        private event SSDDownloadStarted _OnSSDDownloadStarted;
		/// <summary>
		/// Delegate for the control unit to start sd download
		/// </summary>
		public event SSDDownloadStarted OnSSDDownloadStarted
		{
			add
			{
				_OnSSDDownloadStarted+=value;
			}
			remove
			{
				_OnSSDDownloadStarted-=value;
			}
		}

		/// <summary>
		/// Delegate for the control unit wishes to stop download
		/// </summary>
		private event SSDDownloadCompleted _OnSSDDownloadCompleted;
		/// <summary>
		/// Delegate for the control unit wishes to stop download
		/// </summary>
		public event SSDDownloadCompleted OnSSDDownloadCompleted
		{
			add
			{
				_OnSSDDownloadCompleted+=value;
			}
			remove
			{
				_OnSSDDownloadCompleted-=value;
			}
		}
        #endregion

        #region network ring status
        /// <summary>
        /// Delegate for the network ring status event
        /// </summary>
        private event NetworkRingStatusReply _OnNetworkRingStatusReply;
		/// <summary>
		/// Delegate for the network ring status event
		/// </summary>
		public event NetworkRingStatusReply OnNetworkRingStatusReply
		{
			add
			{
				_OnNetworkRingStatusReply+=value;
			}
			remove
			{
				_OnNetworkRingStatusReply-=value;
			}
		}
		#endregion

		#region Message handler

		/// <summary>
		/// Message Handler for messages of a certain version
		/// </summary>
		/// <param name="msg">The message to process</param>
		protected void HandleMessage30(IMessage msg, bool fIncoming)
		{
			// Each check returns on a match, so a message raises at most one event. Types not
			// listed here are ignored.
			if( msg is NetworkCommunicationFaultMessage comfaults )
			{
				_OnNetworkCommunicationFault?.Invoke( comfaults.TimeStamp, comfaults.IsSynchronised, comfaults.State, comfaults.Channel, comfaults.FromCU, comfaults.ToCU, comfaults.UnitNumber );
				return;
			}
			if( msg is DUFaultMessageV2 duf )
			{
				_OnDisplayUnitFaultV2?.Invoke( duf.TimeStamp, duf.IsSynchronised, duf.State, duf.ControlUnit, duf.DisplayUnit, duf.Channel, duf.FaultType );
				return;
			}
			if( msg is ReadyForDownloadReply rd )
			{
				_OnSSDDownloadStarted?.Invoke( rd.TimeStamp, rd.ControlUnit, rd.SSDMemory );
				return;
			}
			if( msg is EndSSDDataReply esd )
			{
				// A zero Status is reported to subscribers as a successful download, and any other
				// value as a failure.
				_OnSSDDownloadCompleted?.Invoke( esd.TimeStamp, esd.ControlUnit, esd.SSDMemory, esd.Status==0 );
				return;
			}
			if (msg is GetNetworkRingStatusReply nrs)
			{
				_OnNetworkRingStatusReply?.Invoke(nrs.TimeStamp, nrs.ControlUnit, nrs.RingNumber, nrs.RingClosed, nrs.NumberOfUnitsFound, nrs.UnitsFound);
				return;
			}
		}
		#endregion

		#region AcknowledgeNetworkCommunicationFault
		/// <summary>
		/// Command Method to acknowledge a network communication fault thrown
		/// </summary>
		/// <param name="channel"></param>
		/// <param name="fromCU"></param>
		/// <param name="toCU"></param>
		/// <param name="unitNumber"></param>
		public void AcknowledgeNetworkCommunicationFault(byte channel, byte fromCU, byte toCU, byte unitNumber)
		{
			// All three ids are validated before the running check, so bad arguments throw even
			// while disconnected.
			ValidateControlUnitParameter( fromCU );
			ValidateControlUnitParameter( toCU );
			ValidateControlUnitParameter( unitNumber );

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage msg = MessageFactory.CreateAcknowledgeNetworkCommunicationFaultMessage((int)channel, (int)fromCU, (int)toCU, (int)unitNumber);
				_Protocol.PostMessage(msg);
			}
		}
		#endregion

		#region AcknowledgeDisplayUnitFaultV2
		/// <summary>
		/// Command method for the DU Fault V2
		/// </summary>
		/// <param name="controlunit"></param>
		/// <param name="displayUnit"></param>
		/// <param name="channel"></param>
		/// <param name="faultType"></param>
		public void AcknowledgeDisplayUnitFaultV2(int controlunit, int displayUnit, int channel, eDUFaultType faultType)
		{
			ValidateControlUnitParameter( controlunit );
			ValidateDisplayUnitParameter( displayUnit );
			// The accepted range is 0 to 130 inclusive, compared as enum values.
			if( faultType < 0 || faultType > (eDUFaultType)130 ) throw new ArgumentOutOfRangeException("faultType", "Invalid du fault type");

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage msg = MessageFactory.CreateAcknowledgeDisplayUnitFaultMessageV2(controlunit, displayUnit, channel, faultType);
				_Protocol.PostMessage(msg);
			}
		}
		#endregion

		#region Network ring status
		/// <summary>
		/// Interface for the networkringstatus
		/// </summary>
		/// <param name="controlunit"></param>
		public void RequestNetworkRingStatus(byte controlunit)
		{
			// The control unit is validated before the running check, so an invalid id throws even
			// while offline.
			ValidateControlUnitParameter(controlunit);
			if( _Protocol != null && _Protocol.Running )
			{
				IMessage msg = MessageFactory.CreateNetworkRingStatusRequest(controlunit);
				_Protocol.PostMessage( msg );
			}
		}
		#endregion
		#endregion

		#region Version 2.9
		#region Alarmpoint disabled or enabled by tc
		/// <summary>
		/// Event handler for the alarmpoint disabled by techincal channel
		/// </summary>
		private event AlarmPointDisabledOrEnabledByTimeChannel _OnAlarmPointDisabledByTimeChannel;
		/// <summary>
		/// Event handler for the alarmpoint disabled by techincal channel
		/// </summary>
		public event AlarmPointDisabledOrEnabledByTimeChannel OnAlarmPointDisabledByTimeChannel
		{
			add
			{
				_OnAlarmPointDisabledByTimeChannel+=value;
			}
			remove
			{
				_OnAlarmPointDisabledByTimeChannel-=value;
			}
		}
		/// <summary>
		/// Event handler for the alarmpoint enabled by techincal channel
		/// </summary>
		private event AlarmPointDisabledOrEnabledByTimeChannel _OnAlarmPointEnabledByTimeChannel;
		/// <summary>
		/// Event handler for the alarmpoint enabled by techincal channel
		/// </summary>
		public event AlarmPointDisabledOrEnabledByTimeChannel OnAlarmPointEnabledByTimeChannel
		{
			add
			{
				_OnAlarmPointEnabledByTimeChannel+=value;
			}
			remove
			{
				_OnAlarmPointEnabledByTimeChannel-=value;
			}
		}
		#endregion
		#region Message handler
		/// <summary>
		/// Messageemachine method for messages of version 2.9
		/// </summary>
		/// <param name="msg"></param>
		protected void HandleMessage29(IMessage msg, bool fIncoming)
		{
			// Each type raises its own event and returns, so one message raises only one event.
			if( msg is AlarmPointBlockedByTCMessage blkmsg )
			{
				_OnAlarmPointDisabledByTimeChannel?.Invoke(blkmsg.TimeStamp, blkmsg.IsSynchronised, blkmsg.Zone, blkmsg.Address, blkmsg.TechNo, blkmsg.EventDescription);
				return;
			}
			if( msg is AlarmPointUnBlockedByTCMessage unblkmsg )
			{
				_OnAlarmPointEnabledByTimeChannel?.Invoke(unblkmsg.TimeStamp, unblkmsg.IsSynchronised, unblkmsg.Zone, unblkmsg.Address, unblkmsg.TechNo, unblkmsg.EventDescription);
				return;
			}
		}
		#endregion
		#endregion

		#region Version 2.8
		#region Technical warning serviced
		/// <summary>
		/// Delegate for the technical warning serviced event
		/// </summary>
		private event TechnicalWarningServiced _OnTechnicalWarningServiced;
		/// <summary>
		/// Delegate for the technical warning serviced event
		/// </summary>
		public event TechnicalWarningServiced OnTechnicalWarningServiced
		{
			add
			{
				_OnTechnicalWarningServiced+=value;
			}
			remove
			{
				_OnTechnicalWarningServiced-=value;
			}
		}

		#endregion

		#region Message handler
		/// <summary>
		/// Message handling methods for version 2.8
		/// </summary>
		/// <param name="msg"></param>
		protected void HandleMessage28(IMessage msg, bool fIncoming)
		{
			if( msg is V2_8.TechnicalWarningActivateEvent tw )
			{
				// The free text is looked up before either event is raised, whichever branch runs.
				tw.Text = _FreeTextHandler.GetTextData( eFreeTextType.TechnicalWarning, tw.TechnicalWarningNumber, 0 );
				// A Status of 1 raises only the serviced event. Every other status raises the
				// activated event, never both.
				if( tw.Status == 1 )
				{
					_OnTechnicalWarningServiced?.Invoke(tw.TimeStamp, tw.IsSynchronised, (int)tw.TechnicalWarningNumber);
				}
				else
				{
					_OnTechnicalWarningActivated?.Invoke(tw.TimeStamp, tw.IsSynchronised, (int)tw.TechnicalWarningNumber, tw.EventDescription);
				}
				return;
			}
			if( msg is V2_8.TechnicalWarningDeActivateEvent tl )
			{
				_OnTechnicalWarningDeActivated?.Invoke(tl.TimeStamp, tl.IsSynchronised, (int)tl.TechnicalWarningNumber);
				return;
			}
		}
		#endregion

		#endregion
		#region Version 3.2

		#region LoopCurrent
		public event System.EventHandler OnLoopCurrentReply;
		/// <summary>
		/// Sends a request to the control unit for the current of a loop
		/// </summary>
		/// <param name="controlunit"></param>
		/// <param name="loop"></param>
		public void RequestLoopCurrent(int controlunit, int loop)
		{
			// Validation comes before the running check, so invalid arguments throw whether or not
			// a connection exists.
			ValidateControlUnitParameter( controlunit );
			ValidateLoopParameter( loop );

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage msg = MessageFactory.CreateLoopCurrentRequest(controlunit, loop);
				_Protocol.PostMessage(msg);
			}
		}

		/// <summary>
		/// Messagehandlingmethod for the loop current reply
		/// </summary>
		/// <param name="msg"></param>
		protected void HandleMessage26(IMessage msg, bool fIncoming)
		{
			// The reply type is decided by the factory, and the whole message is handed to
			// LoopCurrentEventArgs to read.
			if (MessageFactory.IsLoopCurrentReply(msg))
			{
				OnLoopCurrentReply?.Invoke(this, new LoopCurrentEventArgs(msg));
			}
		}
		#endregion

		#region SubLoop handling
		#region InnerFireMethods
		/// <summary>
		/// The delegate that is used to activate the NMAST loop fault event
		/// </summary>
		public event NMASTLoopFaultV2 OnNMASTLoopFaultV2;

		public event MainBoardFuseFault OnMainBoardFuseFault;
		/// <summary>
		/// Starts the OnNMASTLoopFaultV2 event with the loop fault parameters retrieved from the fault message
		/// </summary>
		/// <param name="M"></param>
		private void FireOnNMASTLoopFaultV2(IFaultMessage M)
		{
			// Every parameter is read through IFaultMessage accessors, so any message passed here
			// must supply loop, address, sub-loop and fault type.
			OnNMASTLoopFaultV2?.Invoke(M.TimeStamp, M.IsSynchronised, M.State, M.GetControlUnitParameter(), M.GetLoopParameter(), M.GetFromTechnicalAddressParameter(), M.GetToTechnicalAddressParameter(), M.GetSubLoopParameter(), M.GetLoopFaultTypeParameter());
		}

		private void FireOnMainBoardFuseFault(IFaultMessage M)
		{
			// Only the control unit and fuse parameters are read for this fault.
			OnMainBoardFuseFault?.Invoke(M.TimeStamp, M.IsSynchronised, M.State, M.GetControlUnitParameter(), M.GetFuseParameter());
		}
		#endregion
		#region EventHandlers
		/// <summary>
		/// Represents the Callback Method for the sub loop disconnected Event
		/// </summary>
		public event SubLoopDisconnected OnSubLoopDisconnected;

		/// <summary>
		/// Represents the Callback Method for the sub loop reconnected Event
		/// </summary>
		public event SubLoopReconnected OnSubLoopReconnected;
		#endregion
		#region Interface to control unit
		/// <summary>
		/// Public entry point for the acknowledgement of a fault
		/// </summary>
		public void AcknowledgeNMASTLoopFaultV2(int controlunit, int loop, int fromtechaddr, int totechaddr, int subloop, eLoopFaultType faultType)
		{
			ValidateControlUnitParameter( controlunit );
			ValidateLoopParameter( loop );
			// Fault types 0 to 7 are accepted. The technical address and sub-loop arguments are
			// passed through without any range check.
			if( faultType < 0 || faultType > (eLoopFaultType)7) throw new ArgumentOutOfRangeException("faultType", "Invalid fault type");

			if (_Protocol != null && _Protocol.Running)
			{
				IMessage msg = MessageFactory.CreateAcknowledgeNMASTLoopFaultMessageV2(controlunit, loop, fromtechaddr, totechaddr, subloop, faultType);
				_Protocol.PostMessage(msg);
			}
		}
		/// <summary>
		/// Interface to disconnect a sublooop
		/// </summary>
		/// <param name="controlunit"></param>
		/// <param name="loop"></param>
		/// <param name="subloop"></param>
		public void DisconnectNMASTSubLoop(int controlunit, int loop, int subloop)
		{
			// No parameters are validated here. The int arguments are cast to byte, so values
			// above 255 wrap; for example, 300 becomes 44.
			if (_Protocol != null && _Protocol.Running)
			{
				IMessage msg = MessageFactory.CreateDisableSubLoopRequest((byte)controlunit, (byte)loop, (byte)subloop);
				_Protocol.PostMessage(msg);
			}
		}
		/// <summary>
		/// Interface for reconnection of a sublooop
		/// </summary>
		/// <param name="controlunit"></param>
		/// <param name="loop"></param>
		/// <param name="subloop"></param>
		public void ReconnectNMASTSubLoop(int controlunit, int loop, int subloop)
		{
			// This mirrors DisconnectNMASTSubLoop: there is no validation, ids are cast to byte,
			// and nothing is sent unless the protocol is running.
			if (_Protocol != null && _Protocol.Running)
			{
				IMessage msg = MessageFactory.CreateEnableSubLoopRequest((byte)controlunit, (byte)loop, (byte)subloop);
				_Protocol.PostMessage(msg);
			}
		}
		#endregion
		#region Message Handler
		/// <summary>
		/// Message emission method for message version 2.5
		/// </summary>
		/// <param name="msg"></param>
		protected void HandleMessage25( IMessage msg, bool fIncoming)
		{
			// These checks use _Protocol.MessageFactory directly, so _Protocol must be set before
			// messages reach this handler.
			if( _Protocol.MessageFactory.IsNMASTLoopFaultMessage_V25( msg ))
			{
				// The cast relies on the factory check above having identified a fault message.
				// Any other type would throw InvalidCastException here.
				FireOnNMASTLoopFaultV2( (IFaultMessage) msg );
				return;
			}

			if( _Protocol.MessageFactory.IsControlUnitExternalPWSFaultMessage(msg ))
			{
				// The same cast reasoning applies: the factory check must only accept messages
				// that implement IFaultMessage.
				FireOnMainBoardFuseFault( (IFaultMessage) msg );
				return;
			}
		}
		#endregion
		#endregion
		#endregion

		#region Version 2.5

		#region LoopUnitInformation

		/// <summary>
		/// Delegete for the LoopUnitInformation event
		/// </summary>
		private event LoopUnitInformation _OnLoopUnitInformation;
		/// <summary>
		/// Delegete for the LoopUnitInformation event
		/// </summary>
		public event LoopUnitInformation OnLoopUnitInformation
		{
			add
			{
				_OnLoopUnitInformation+=value;
			}
			remove
			{
				_OnLoopUnitInformation-=value;
			}
		}

		private void FireOnLoopUnitInformation( V2_4.LoopUnitInformationMessage M )
		{
			// Parent, SCINumber and MsgId are converted to int for the delegate signature.
			_OnLoopUnitInformation?.Invoke(M.TimeStamp, M.TechNo, (int)M.MsgId, M.UnitType, (int)M.Parent, (int)M.SCINumber, M.Status, M.LoopState, M.SerialNumber, M.StatusSASB);
		}
		#endregion

		#region LoopUnitLeds
		/// <summary>
		/// Event delegator
		/// </summary>
		private event LoopUnitLedActivated _OnLoopUnitLedActivated;
		/// <summary>
		/// Event delegator
		/// </summary>

		public event LoopUnitLedActivated OnLoopUnitLedActivated
		{
			add
			{
				_OnLoopUnitLedActivated+=value;
			}
			remove
			{
				_OnLoopUnitLedActivated-=value;
			}
		}
		private void FireOnLoopUnitLedActivated(IMessage M)
		{
			// A null check guards the invoke, so no subscriber means nothing happens.
			if( _OnLoopUnitLedActivated != null )
				_OnLoopUnitLedActivated( M.TimeStamp, M.GetTechnicalNumberParameter(), M.GetActiveFlag());
		}
		#endregion
		#endregion
		#endregion
	}
	#endregion
}
