using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
   /// <summary>
   /// One class covers several reports that share byte 2 of the header; which meaning applies
   /// depends on byte 0 (StatusReportType).
   /// </summary>
   [Serializable]
   public class RtuSystemStatusEvent : RtuStatusReportBase<ConfigurationChangeExtraParameters>
   {

      private static readonly string[] tags = new string[] {
        "deviceType",
        "statusType",
        "deviceNumber"
        };

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        #region Constructors

        /// <summary>
        /// Deserialization constructor, needed by ISerializable
        /// </summary>
        /// <param name="info">serialization info</param>
        /// <param name="context">serialization context</param>
        protected RtuSystemStatusEvent(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
         if (info == null) throw new ArgumentNullException(nameof(info));
      }

      /// <summary>
      /// Convert a byte[] into a RtuSystemStatusEvent.
      /// </summary>
      /// <param name="messageData">The byte array message to convert into a RtuSystemStatusEvent.</param>
      public RtuSystemStatusEvent(byte[] messageData) : base(messageData, null, null) 
      { 
      }

      /// <summary>
      /// This exists for backwards compatibility and is used by Deserialzier to create RtuSystemStatusEventMessages.
      /// 
      /// We don't take anything really here because everything is set by the messageData and we will get it 
      /// later with some getters.
      /// </summary>
      /// <param name="messageData"></param>
      /// <param name="extraParameterFactory"></param>
      protected RtuSystemStatusEvent(byte[] messageData, Func<byte[], int, ConfigurationChangeExtraParameters> extraParameterFactory) : base(messageData, extraParameterFactory) 
      { 
      }

      /// <summary>
      /// Creates a RtuSystemStatusEvent with the specified device type, status type and device number.
      /// </summary>
      /// <param name="deviceType">Device Type, see SolroviaDeviceType</param>
      /// <param name="type">RtuStatusType, this should be RtuStatusType.SystemStatus</param>
      /// <param name="deviceNumber">Device number</param>
      /// <param name="time">Time event was created at</param>
      public RtuSystemStatusEvent(SolroviaDeviceType deviceType, RtuStatusType type, int deviceNumber, DateTime time)
          : base(
            BytePacker.ByteConcatenate(
            new byte[] { (byte)deviceType, (byte)type, deviceNumber > 0 ? (byte)(deviceNumber - 1) : (byte)0 },
            new Timestamp(time, false).GetBytes()),
            /* messageData*/
            null, /* extraParamaters*/
            new DateStamp(time))
        {
        }

      #endregion

        /// <summary>
        /// This method packs each bit that has an meaning in the system status byte.  This is a best guess operation since there
        /// are no tables that specify how this byte is packed.
        /// </summary>
        /// <param name="lastEntryDuress">The status of the door.</param>
        /// <param name="powerAlarmActive">Power issues observed by RTU</param>
        /// <param name="inTestMode">Is RTU in test mode.</param>
        /// <param name="partialSeal">Has a sengment of the RTU loops been sealed?</param>
        /// <param name="somePointsIsolated">Has been points isolated?</param>
        /// <param name="somePointsInAlarm">Some points in alarm?</param>
        /// <param name="inNightMode">Is the RTU in night mode?</param>
        /// <param name="networkAlarm">Is in in network Alarm?</param>
        /// <returns>A bit-packed byte that contains RTU status data.</returns>
        static private byte packBitsInSystemStatusByte(bool lastEntryDuress, bool powerAlarmActive, bool inTestMode, bool partialSeal, bool somePointsIsolated, bool somePointsInAlarm, bool inNightMode, bool networkAlarm)
        {
            // Bit layout: 7 network alarm, 6 duress, 5 power, 4 test, 3 partial seal, 2 isolated,
            // 1 in alarm, 0 night. The getters from NightMode to NetworkAlarm read back the same
            // bits.
            byte bitMask = (byte)0;
            bitMask = BytePacker.ChangeBit(lastEntryDuress, Bitmasks.bit6, bitMask);
            bitMask = BytePacker.ChangeBit(powerAlarmActive, Bitmasks.bit5, bitMask);
            bitMask = BytePacker.ChangeBit(inTestMode, Bitmasks.bit4, bitMask);
            bitMask = BytePacker.ChangeBit(partialSeal, Bitmasks.bit3, bitMask);
            bitMask = BytePacker.ChangeBit(somePointsIsolated, Bitmasks.bit2, bitMask);
            bitMask = BytePacker.ChangeBit(somePointsInAlarm, Bitmasks.bit1, bitMask);
            bitMask = BytePacker.ChangeBit(inNightMode, Bitmasks.bit0, bitMask);
            bitMask = BytePacker.ChangeBit(networkAlarm, Bitmasks.bit7, bitMask);
            return bitMask;
        }

        /// <summary>
        /// Creates a RtuSystemStatusEvent with the specified event type and time.
        /// </summary>
        /// <param name="lastEntryDuress">Door Duress</param>
        /// <param name="powerAlarmActive">Is there a power alarm problem?</param>
        /// <param name="inTestMode">Is RTU in test mode?</param>
        /// <param name="partialSeal">Is one of the loops sealed?</param>
        /// <param name="somePointsIsolated">Are there some points we should isolates?</param>
        /// <param name="somePointsInAlarm">Are there point is alarm?</param>
        /// <param name="inNightMode">Is there RTU in night mode?</param>
        /// <param name="time">Time event was created at</param>
        /// <param name="networkAlarm">Is in in network alarm?</param>
        public RtuSystemStatusEvent(bool lastEntryDuress, bool powerAlarmActive, bool inTestMode, bool partialSeal, bool somePointsIsolated, bool somePointsInAlarm, bool inNightMode, DateTime time, bool networkAlarm)
            : base(
            BytePacker.ByteConcatenate(
            new byte[] { (byte)1, (byte)0, packBitsInSystemStatusByte(lastEntryDuress, powerAlarmActive, inTestMode, partialSeal, somePointsIsolated, somePointsInAlarm, inNightMode, networkAlarm) },
            new Timestamp(time, false).GetBytes()),
            /* messageData*/
            null, /* extraParamaters*/
            new DateStamp(time))
        { }

        /// <summary>
        /// This function creates a system status message with just the message type.  This is used specifically by the cycle restart
        /// function on the RTU controller.
        /// </summary>
        /// <param name="messageType">This should only be RtuSystemStatusMessageEventType.RtuCalledCycleRestart right now.</param>
        /// <param name="time">Time event was created at</param>
        public RtuSystemStatusEvent(RtuSystemStatusMessageEventType messageType, DateTime time)
            : base(
            BytePacker.ByteConcatenate(
            new byte[] { (byte)0, (byte)0, ((byte)messageType) },
            new Timestamp(time, false).GetBytes()),
            /* messageData*/
            null, /* extraParamaters*/
            new DateStamp(time))
        { }

        /// <summary>
        /// This function takes the byte-level commuinications report and packs the bits inside the byte. The meanings 
        /// of the bits are utilized from old assembley language sources.  These bits explain what is happening at the 
        /// point of report construction in an external GMS system controller.  In a local system controller most but not
        /// all of the these bits can be set to zero.
        /// </summary>
        /// <param name="accountActivated">Account Activated</param>
        /// <param name="communicationsFailed">Communication Failure</param>
        /// <param name="dataLineCommunicationsFailed">Data Line Failure</param>
        /// <param name="dialupActive">Dial-Up connection is active.</param>
        /// <param name="lineCardFailed">Line Card Failed</param>
        /// <param name="reportingCutOut">Reporting is turned off.</param>
        /// <param name="activeOnBackupCard">Communicationss on backup card</param>
        /// <param name="connectedOnDialup">Connect via Dial-Up</param>
        /// <returns>A bit-packed byte that contains GMS communications status.</returns>
        static private byte packBitsInCommunicationsStatusByte(bool accountActivated, bool communicationsFailed, bool dataLineCommunicationsFailed, bool dialupActive, bool lineCardFailed, bool reportingCutOut, bool activeOnBackupCard, bool connectedOnDialup)
        {
            // Bit layout: 7 account, 6 comms failed, 5 data line, 4 dial-up active, 3 line card, 2
            // cutout, 1 backup card, 0 connected on dial-up. The getters from ConnectedOnDialup to
            // AccountActivated read back the same bits.
            byte bitMask = (byte)0;
            bitMask = BytePacker.ChangeBit(accountActivated, Bitmasks.bit7, bitMask);
            bitMask = BytePacker.ChangeBit(communicationsFailed, Bitmasks.bit6, bitMask);
            bitMask = BytePacker.ChangeBit(dataLineCommunicationsFailed, Bitmasks.bit5, bitMask);
            bitMask = BytePacker.ChangeBit(dialupActive, Bitmasks.bit4, bitMask);
            bitMask = BytePacker.ChangeBit(lineCardFailed, Bitmasks.bit3, bitMask);
            bitMask = BytePacker.ChangeBit(reportingCutOut, Bitmasks.bit2, bitMask);
            bitMask = BytePacker.ChangeBit(activeOnBackupCard, Bitmasks.bit1, bitMask);
            bitMask = BytePacker.ChangeBit(connectedOnDialup, Bitmasks.bit0, bitMask);
            return bitMask;
        }

        /// <summary>
        /// This function allows communcications status reports to be sent into the GMS subsystem.  Again this function may only be
        /// useful in an external GMS server.   Most controllers will report communications status from a TLS Server.  GMS will expect the 
        /// bit-mask values to be set in a byte value.  These bits are good because GMS can then take these values to the point where  
        /// they can be logged.
        /// </summary>
        /// <param name="accountActivated">Account Activated</param>
        /// <param name="communicationsFailed">Communication Failure</param>
        /// <param name="dataLineCommunicationsFailed">Data Line Failure</param>
        /// <param name="dialupActive">Dial-Up connection is active.</param>
        /// <param name="lineCardFailed">Line Card Failed</param>
        /// <param name="reportingCutOut">Reporting is turned off.</param>
        /// <param name="activeOnBackupCard">Communicationss on backup card</param>
        /// <param name="connectedOnDialup">Connect via Dial-Up</param>
        /// <param name="time">Time when report occured</param>
        public RtuSystemStatusEvent(bool accountActivated, bool communicationsFailed, bool dataLineCommunicationsFailed, bool dialupActive, bool lineCardFailed, bool reportingCutOut, bool activeOnBackupCard, bool connectedOnDialup, DateTime time)
            : base(
            BytePacker.ByteConcatenate(
            new byte[] { (byte)2, (byte)0, packBitsInCommunicationsStatusByte(accountActivated, communicationsFailed, dataLineCommunicationsFailed, dialupActive, lineCardFailed, reportingCutOut, activeOnBackupCard, connectedOnDialup) },
            new Timestamp(time, false).GetBytes()),
            /* messageData*/
            null, /* extraParamaters*/
            new DateStamp(time))
        { }
        #region Object Model

        /// <summary>
        /// This is the constructor for creating RtuSystemStatusEvents.  This constructor is used for System Status commnds from the
        /// self-monitoring mechanism of Calsanor RTU type systems.
        /// </summary>
        /// <param name="messageData">message data received in message</param>
        /// <param name="extraParameters">Device diagnostic information required by device type ChangeConfiguration</param>
        /// <param name="date">If non null, date received, in other cases this method will search for the date</param>
        protected RtuSystemStatusEvent(byte[] messageData, ConfigurationChangeExtraParameters extraParameters, DateStamp date) : base(messageData, extraParameters, date)
        {
       }

      #region RtuSystemStatusEvent from Constructor

      /// <summary>
      /// The status report type of the contained configuration change event (GraphicState, GCC, LCC).
      /// </summary>
      [KeyProperty]
      public RtuStatusReportType StatusReportType
      {
         // Byte 0 decides which of the byte 2 interpretations below applies.
         get { return (RtuStatusReportType)GetMessageByte(0); }
      }

      #endregion

      /// <summary>
      /// This function gets the byte value for graphic status.
      /// </summary>
      public SystemStates GraphicStatus
      {
         // GraphicStatus, CommunicationsState, ConfigurationChangeType and SystemStatusMessageType
         // all cast the same byte 2; each one has meaning only for its matching report type.
         get { return (SystemStates)GetMessageByte(2); }
      }

      /// <summary>
      /// This function gets the byte value for communications status.
      /// </summary>
      public CommunicationsStates CommunicationsState
      {
         get { return (CommunicationsStates)GetMessageByte(2); }
      }

      // The following Bits do not appear to be documents in the configuration change messages yet.  They do appear
      // in the GraphicState messages for RTUs.  Some of them appear in the communications state messages such
      // as DialUpActive, ActiveDataLine, and Reporting Cutout so these will be two distinct classes.
      /// <summary>
      /// This function gets the value of the night mode bit.
      /// </summary>
      public Boolean NightMode
      {
         get { return Encoding.BytePacker.IsBitSet(GetMessageByte(2), Bitmasks.bit0); }
      }

      /// <summary>
      /// This function gets the value of the points in alarm bit.
      /// </summary>
      public Boolean SomePointsInAlarm
      {
         get { return Encoding.BytePacker.IsBitSet(GetMessageByte(2), Bitmasks.bit1); }
      }

      /// <summary>
      /// This function gets the value of the points isolated bit.
      /// </summary>
      public Boolean SomePointsIsolated
      {
         get { return Encoding.BytePacker.IsBitSet(GetMessageByte(2), Bitmasks.bit2); }
      }

      /// <summary>
      /// This function gets the value of the parital seal bit.
      /// </summary>
      public Boolean PartialSeal
      {
         get { return Encoding.BytePacker.IsBitSet(GetMessageByte(2), Bitmasks.bit3); }
      }

      /// <summary>
      /// This function gets the test-mode bit.
      /// </summary>
      public Boolean TestMode
      {
         get { return Encoding.BytePacker.IsBitSet(GetMessageByte(2), Bitmasks.bit4); }
      }

      /// <summary>
      /// This function gets the value of the power alarm bit.
      /// </summary>
      public Boolean PowerAlarm
      {
         get { return Encoding.BytePacker.IsBitSet(GetMessageByte(2), Bitmasks.bit5); }
      }

      /// <summary>
      /// This function gets the value of the last duress bit.
      /// </summary>
      public Boolean LastEntryWasDuress
      {
         get { return Encoding.BytePacker.IsBitSet(GetMessageByte(2), Bitmasks.bit6); }
      }

      /// <summary>
      /// This function gets the value of the network alarm bit which appears to mean a reporting diagnostic such as time/cycle.
      /// </summary>
      public Boolean NetworkAlarm
      {
         get { return Encoding.BytePacker.IsBitSet(GetMessageByte(2), Bitmasks.bit7); }
      }

      /// <summary>
      /// This functgion gets the dial-up connection. This is a GMS diagnostic that may not often set to a true-value in a local
      /// database configuration.
      /// </summary>
      public Boolean ConnectedOnDialup
      {
         get { return Encoding.BytePacker.IsBitSet(GetMessageByte(2), Bitmasks.bit0); }
      }

      /// <summary>
      /// This path is active only for systems that have external GMS database configurations.  This function gets the bit that
      /// tells us if the GMS database server is on its mirrored backup flase.
      /// </summary>
      public Boolean ActiveOnBackupCard
      {
         get { return Encoding.BytePacker.IsBitSet(GetMessageByte(2), Bitmasks.bit1); }
      }

      /// <summary>
      /// This is another external GMS database diagnostic that possibly means database shutdown.
      /// </summary>
      public Boolean ReportingCutOut
      {
         get { return Encoding.BytePacker.IsBitSet(GetMessageByte(2), Bitmasks.bit2); }
      }

      /// <summary>
      /// This item tells us if the GMS database has a line card failure.
      /// </summary>
      public Boolean LineCardFailed
      {
         get { return Encoding.BytePacker.IsBitSet(GetMessageByte(2), Bitmasks.bit3); }
      }

      /// <summary>
      /// This item tells us if the GMS database has connected via Dial-Up.
      /// </summary>
      public Boolean DialupActive
      {
         get { return Encoding.BytePacker.IsBitSet(GetMessageByte(2), Bitmasks.bit4); }
      }

      /// <summary>
      /// Failur on the data line in GMS maybe a loss of database server connectivity.
      /// </summary>
      public Boolean DataLineCommunicationsFailed
      {
         get { return Encoding.BytePacker.IsBitSet(GetMessageByte(2), Bitmasks.bit5); }
      }

      /// <summary>
      /// Most common communications problem in GMS database.
      /// </summary>
      public Boolean CommunicationsFailed
      {
         get { return Encoding.BytePacker.IsBitSet(GetMessageByte(2), Bitmasks.bit6); }
      }

      /// <summary>
      /// The GMS Persona account status is shown here. If GMS has completed its seven day trial of SOLROVIA and this it
      /// still not seen then GMS is simply not communicating with the Persona account.
      /// </summary>
      public Boolean AccountActivated
      {
         get { return Encoding.BytePacker.IsBitSet(GetMessageByte(2), Bitmasks.bit7); }
      }

      /// <summary>
      /// This function deduces the message type of the configuration change event.  See RtuConfigurationChangeType for
      /// all the configuration change event types.
      /// </summary>
      public RtuConfigurationChangeType ConfigurationChangeType
      {
         get { return (RtuConfigurationChangeType)GetMessageByte(2); }
      }

      /// <summary>
      /// This method tells us what System Status Event type this system status message represents.
      /// </summary>
      public RtuSystemStatusMessageEventType SystemStatusMessageType
      {
         get { return (RtuSystemStatusMessageEventType)GetMessageByte(2); }
      }
      #endregion

      /// <summary>
      /// The ToDebugString method returns a detailed debug string.
      /// </summary>
      /// <returns>A human-readable string that represents the fields.</returns>
      public override string ToDebugString()
        {
            string s = base.ToDebugString() + this.StatusType.ToString();
            if (this.StatusType != RtuStatusType.SystemStatus)
                s += ", " + this.DeviceType.ToString() + ", " + this.DeviceNumber.ToString();
            else
            {
                // A value of 3 in byte 0 is read as a configuration change and 0 as a system
                // status message type; every other value falls through to the bit flags.
                if (GetMessageByte(0) == 3)
                {
                    s += ", " + this.ConfigurationChangeType.ToString();
                }
                else if (GetMessageByte(0) == 0)
                {
                    s += ", " + this.SystemStatusMessageType.ToString();
                }
                else
                {
                    // Both the system and communications bit sets are listed, because the debug
                    // output does not distinguish between byte 0 values 1 and 2.
                    if (this.NightMode) s += ", NightMode";
                    if (this.SomePointsInAlarm) s += ", SomePointsInAlarm";
                    if (this.SomePointsIsolated) s += ", SomePointsIsolated";
                    if (this.PartialSeal) s += ", PartialSeal";
                    if (this.TestMode) s += ", TestMode";
                    if (this.PowerAlarm) s += ", PowerAlarm";
                    if (this.LastEntryWasDuress) s += ", LastEntryWasDuress";
                    if (this.NetworkAlarm) s += ", NetworkAlarm";
                    if (this.ConnectedOnDialup) s += ", ConnectedOnDialup";
                    if (this.ActiveOnBackupCard) s += ", ActiveOnBackupCard";
                    if (this.ReportingCutOut) s += ", ReportingCutOut";
                    if (this.LineCardFailed) s += ", LineCardFailed";
                    if (this.DialupActive) s += ", DialupActive";
                    if (this.DataLineCommunicationsFailed) s += ", DataLineCommunicationsFailed";
                    if (this.CommunicationsFailed) s += ", CommunicationsFailed";
                    if (this.AccountActivated) s += ", AccountActivated";
                }
            }

            return s;
        }
   }
}
