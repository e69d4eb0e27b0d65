namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    using System;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// Encoding and decoding of SOLROVIA communications alarms, see SOLROVIA 1000 developer's guide for details.
    /// </summary>
    [Serializable()]
    public sealed class CommunicationsAlarmResetEvent : CommunicationsAlarmEvent
    {
        private CommunicationsAlarmResetEvent(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the CommunicationsAlarmResetEvent class
        /// by copying a set of bytes.
        /// </summary>
        /// <param name="messageData">Array of bytes where bytes 1-4 comprise a
        /// communications alarm.</param>
        /// <remarks>
        /// Initializes new instance of CommunicationsAlarmResetEvent.
        /// </remarks>
        public CommunicationsAlarmResetEvent(Byte[] messageData) : base(messageData) {}

        /// <summary>
        /// Initializes a new instance of the CommunicationsAlarmResetEvent class
        /// where the alarm type requires no line number.
        /// </summary>
        /// <param name="networkType">The network type.</param>
        /// <param name="alarmType">Type of the alarm.</param>
        /// <param name="time">The time.</param>
        /// <remarks>
        /// In some cases you should not specify a line number.
        /// This is the right constructor to use when no line number
        /// is desired. The line number will be zero unless your system is forced
        /// parsing a line number for you.  If you know this is happening,
        /// and you don't want the line number, use the line number decoder
        /// to obtain the true line number, if any.
        /// </remarks>
        public CommunicationsAlarmResetEvent(SolroviaNetworkType networkType, CommunicationAlarmType alarmType, DateTime time)
            : base(networkType, alarmType, time) {}

        /// <summary>
        /// Initializes a new instance of the CommunicationsAlarmResetEvent class
        /// while specifying a line number on RS232 or RS485.
        /// </summary>
        /// <param name="networkType">The network type.</param>
        /// <param name="alarmType">Type of the alarm.</param>
        /// <param name="lineNumber">The line number.</param>
        /// <param name="time">The time.</param>
        public CommunicationsAlarmResetEvent(SolroviaNetworkType networkType, CommunicationAlarmType alarmType, byte lineNumber, DateTime time) 
            : base(networkType, alarmType, lineNumber, time) {}

        /// <summary>
        /// Initializes a new instance of the CommunicationsAlarmResetEvent class
        /// to reset an alarm where the line number field also specifies some other port.
        /// </summary>
        /// <param name="networkType">The network type.</param>
        /// <param name="alarmType">Type of the alarm.</param>
        /// <param name="lineNumber">The line number and, for GMS more importantly,
        /// which SCU port is involved.</param>
        /// <param name="cpuPort">The port number on the CCU</param>
        /// <param name="time">The time.</param>
        /// <remarks>
        /// The Solrovia RelayExtra20 (kind of a hub) sits on RS485
        /// line 1. The Solrovia StollmanEconoPoll sits on RS485 line 2 and there are chained on
        /// SCU 51 and 71. The number 71 means a faulty communications line to certain 800
        /// series PACOMs. Needed in real life example: CCU 38, RS485 line 2, SCU 71, was a break.
        /// </remarks>
        public CommunicationsAlarmResetEvent(SolroviaNetworkType networkType, CommunicationAlarmType alarmType, byte lineNumber, byte cpuPort, DateTime time)
            : base(networkType, alarmType, lineNumber, cpuPort, time) {}
        #endregion constructors
        
        /// <summary>
        /// Gets the function code for this alarm type.
        /// </summary>
        /// <value>
        /// The function code.
        /// </value>
        /// <remarks>
        /// Required to be a COMMUNICATIONS_ALARM_RESET.
        /// </remarks>
        public override ZendenexFunctionCode FunctionCode { get { return ZendenexFunctionCode.CommunicationsAlarmReset; } }
    }
}
