/*
 * Holds the general serial communication settings of a protocol parameter block: five delays, four
 * counts, a dial tone wait, an offline poll count and an SCC reset time. Each property carries
 * attributes that give its localized editor label, its editor order, its unit converter and its
 * position in the "RN*" configuration block. GetPropertiesToSave writes the type name and every
 * value into the DataTable under one property path, with durations as ticks. ValidateData turns
 * each duration back into 100 ms steps or minutes and compares it, and each count, with its
 * constant. It stops at the first value out of range and sets ErrorMessage.
 */
using System;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks {
	/// <summary>
	/// [Serializable] Member of &gt;&gt;&gt; ProtocolParameterBlock
	/// </summary>
	[Serializable]
    public class SerialCommunicationGeneralParameter : ProtocolParameterBlock
    {
        /// <summary>
        /// Each limit below is checked in ValidateData. Counts are checked directly. The five poll
        /// and timeout delays and the dial tone wait are checked in 100 ms steps, so 255 means 25.5
        /// s. The SCC reset time is checked in minutes.
        /// </summary>
        const int MaxPollDelayWhenOffline = 255;

        /// <summary>
        /// Upper bound for PollDelayDuringTransitions, compared with TotalMilliseconds divided by
        /// 100, so 255 allows 25.5 s.
        /// </summary>
        const int MaxPollDelayDuringTransitions = 255;

        /// <summary>
        /// Upper bound for PollDelayWhenOnline, in 100 ms steps like the other poll delays.
        /// </summary>
        const int MaxPollDelayWhenOnline = 255;

        /// <summary>
        /// Upper bound for MsgResponseTimeoutTime, also in 100 ms steps.
        /// </summary>
        const int MaxMsgResponseTimeoutTime = 255;

        /// <summary>
        /// Upper bound for ReceiveCharTimeoutTime, in 100 ms steps.
        /// </summary>
        const int MaxReceiveCharTimeoutTime = 255;

        /// <summary>
        /// Upper bound for NumberOfNoRespTillOffline, compared with the raw count.
        /// </summary>
        const int MaxNumberOfNoRespTillOffline = 255;

        /// <summary>
        /// Upper bound for NumberOfInvalidRespTillOffline, compared with the raw count.
        /// </summary>
        const int MaxNumberOfInvalidRespTillOffline = 255;

        /// <summary>
        /// Upper bound for the MaxNaksBeforeDeleteMsg property, compared with the raw count.
        /// </summary>
        const int MaxMaxNaksBeforeDeleteMsg = 255;

        /// <summary>
        /// Upper bound for the MaxRetransmitsBeforeDeleteMsg property, compared with the raw count.
        /// </summary>
        const int MaxMaxRetransmitsBeforeDeleteMsg = 255;

        /// <summary>
        /// Upper bound for WaitForDialToneTime, in 100 ms steps.
        /// </summary>
        const int MaxWaitForDialToneTime = 255;

        /// <summary>
        /// Upper bound for NumberOfOfflinePollsToUse, compared with the raw count.
        /// </summary>
        const int MaxNumberOfOfflinePollsToUse = 255;

        /// <summary>
        /// Upper bound for SccResetTimeWhenOffline, compared with TotalMinutes, so the longest
        /// accepted time is 255 minutes, or 4 h 15 min.
        /// </summary>
        const int MaxSccResetTimeWhenOffline = 255;

        /// <summary>
        /// Each property below takes one position in the "RN*" block. The positions run from 5 to
        /// 16 in the same order as PropertyOrder 1 to 12.
        /// </summary>
        private TimeSpan pollDelayWhenOffline;
        /// <summary>
        /// Edited in 100 ms steps through the converter. ValidateData accepts 0 to 25.5 s.
        /// </summary>
        [LocDisplayName("SerialCommunicationGeneralParameter_Display_PollDelayWhenOffline")]
        [PropertyOrder(1)]
        [TypeConverterAttribute(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("SerialCommunicationGeneralParameter_Description_PollDelayWhenOffline")]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public TimeSpan PollDelayWhenOffline
        {
            get { return pollDelayWhenOffline; }
            // The setter takes any TimeSpan, negative or too large, without a check; the range is
            // tested in ValidateData.
            set { pollDelayWhenOffline = value; }
        }

        /// <summary>
        /// Backing field whose default is TimeSpan.Zero, which passes the range check in
        /// ValidateData.
        /// </summary>
        private TimeSpan pollDelayDuringTransitions;
        [LocDisplayName("SerialCommunicationGeneralParameter_Display_PollDelayDuringTransitions")]
        [PropertyOrder(2)]
        [TypeConverterAttribute(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("SerialCommunicationGeneralParameter_Description_PollDelayDuringTransitions")]
        [RtuConfigurationBlock("RN*", 6, 1)]
        public TimeSpan PollDelayDuringTransitions
        {
            get { return pollDelayDuringTransitions; }
            // Stores the value unchecked, like every setter in this class.
            set { pollDelayDuringTransitions = value; }
        }

        /// <summary>
        /// Default is TimeSpan.Zero, which lies inside the accepted 0 to 25.5 s.
        /// </summary>
        private TimeSpan pollDelayWhenOnline;
        [LocDisplayName("SerialCommunicationGeneralParameter_Display_PollDelayWhenOnline")]
        [PropertyOrder(3)]
        [TypeConverterAttribute(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("SerialCommunicationGeneralParameter_Description_PollDelayWhenOnline")]
        [RtuConfigurationBlock("RN*", 7, 1)]
        public TimeSpan PollDelayWhenOnline
        {
            get { return pollDelayWhenOnline; }
            // No conversion on store; the 100 ms step only applies in the editor converter and in
            // ValidateData.
            set { pollDelayWhenOnline = value; }
        }

        /// <summary>
        /// Also in 100 ms steps, with the same 0 to 25.5 s range as the poll delays.
        /// </summary>
        private TimeSpan msgResponseTimeoutTime;
        [LocDisplayName("SerialCommunicationGeneralParameter_Display_MsgResponseTimeoutTime")]
        [PropertyOrder(4)]
        [TypeConverterAttribute(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("SerialCommunicationGeneralParameter_Description_MsgResponseTimeoutTime")]
        [RtuConfigurationBlock("RN*", 8, 1)]
        public TimeSpan MsgResponseTimeoutTime
        {
            get { return msgResponseTimeoutTime; }
            set { msgResponseTimeoutTime = value; }
        }

        /// <summary>
        /// Default is zero, which ValidateData accepts.
        /// </summary>
        private TimeSpan receiveCharTimeoutTime;
        [LocDisplayName("SerialCommunicationGeneralParameter_Display_ReceiveCharTimeoutTime")]
        [PropertyOrder(5)]
        [TypeConverterAttribute(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("SerialCommunicationGeneralParameter_Description_ReceiveCharTimeoutTime")]
        [RtuConfigurationBlock("RN*", 9, 1)]
        public TimeSpan ReceiveCharTimeoutTime
        {
            get { return receiveCharTimeoutTime; }
            // Stores the value unchecked; a value of 25.6 s is kept here and rejected only when
            // ValidateData runs.
            set { receiveCharTimeoutTime = value; }
        }

        /// <summary>
        /// This and the next three counts are accepted from 0 to 255 with no unit conversion.
        /// </summary>
        private int numberOfNoRespTillOffline;
        [LocDisplayName("SerialCommunicationGeneralParameter_Display_NumberOfNoRespTillOffline")]
        [PropertyOrder(6)]
        [LocDescription("SerialCommunicationGeneralParameter_Description_NumberOfNoRespTillOffline")]
        [RtuConfigurationBlock("RN*", 10, 1)]
        public int NumberOfNoRespTillOffline
        {
            get { return numberOfNoRespTillOffline; }
            // Any int is stored, including negatives, which ValidateData rejects.
            set { numberOfNoRespTillOffline = value; }
        }

        /// <summary>
        /// Default 0 passes the 0 to 255 check.
        /// </summary>
        private int numberOfInvalidRespTillOffline;
        [LocDisplayName("SerialCommunicationGeneralParameter_Display_NumberOfInvalidRespTillOffline")]
        [PropertyOrder(7)]
        [LocDescription("SerialCommunicationGeneralParameter_Description_NumberOfInvalidRespTillOffline")]
        [RtuConfigurationBlock("RN*", 11, 1)]
        public int NumberOfInvalidRespTillOffline
        {
            get { return numberOfInvalidRespTillOffline; }
            // Stores the count unchecked.
            set { numberOfInvalidRespTillOffline = value; }
        }

        /// <summary>
        /// Default 0 passes the 0 to 255 check.
        /// </summary>
        private int maxNaksBeforeDeleteMsg;
        [LocDisplayName("SerialCommunicationGeneralParameter_Display_MaxNaksBeforeDeleteMsg")]
        [PropertyOrder(8)]
        [LocDescription("SerialCommunicationGeneralParameter_Description_MaxNaksBeforeDeleteMsg")]
        [RtuConfigurationBlock("RN*", 12, 1)]
        public int MaxNaksBeforeDeleteMsg
        {
            get { return maxNaksBeforeDeleteMsg; }
            set { maxNaksBeforeDeleteMsg = value; }
        }

        /// <summary>
        /// Default 0 passes the 0 to 255 check.
        /// </summary>
        private int maxRetransmitsBeforeDeleteMsg;
        [LocDisplayName("SerialCommunicationGeneralParameter_Display_MaxRetransmitsBeforeDeleteMsg")]
        [PropertyOrder(9)]
        [LocDescription("SerialCommunicationGeneralParameter_Description_MaxRetransmitsBeforeDeleteMsg")]
        [RtuConfigurationBlock("RN*", 13, 1)]
        public int MaxRetransmitsBeforeDeleteMsg
        {
            get { return maxRetransmitsBeforeDeleteMsg; }
            // Stores the count unchecked.
            set { maxRetransmitsBeforeDeleteMsg = value; }
        }

        /// <summary>
        /// Uses 100 ms steps like the poll delays, so the longest accepted wait is 25.5 s.
        /// </summary>
        private TimeSpan waitForDialToneTime;
        [LocDisplayName("SerialCommunicationGeneralParameter_Display_WaitForDialToneTime")]
        [PropertyOrder(10)]
        [TypeConverterAttribute(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("SerialCommunicationGeneralParameter_Description_WaitForDialToneTime")]
        [RtuConfigurationBlock("RN*", 14, 1)]
        public TimeSpan WaitForDialToneTime
        {
            get { return waitForDialToneTime; }
            // Stores the wait unchecked; ValidateData enforces 0 to 25.5 s.
            set { waitForDialToneTime = value; }
        }

        /// <summary>
        /// Default 0 passes the 0 to 255 check.
        /// </summary>
        private int numberOfOfflinePollsToUse;
        [LocDisplayName("SerialCommunicationGeneralParameter_Display_NumberOfOfflinePollsToUse")]
        [PropertyOrder(11)]
        [LocDescription("SerialCommunicationGeneralParameter_Description_NumberOfOfflinePollsToUse")]
        [RtuConfigurationBlock("RN*", 15, 1)]
        public int NumberOfOfflinePollsToUse
        {
            get { return numberOfOfflinePollsToUse; }
            // Stores the count unchecked.
            set { numberOfOfflinePollsToUse = value; }
        }

        /// <summary>
        /// Uses the minute converter rather than 100 ms steps, so the ceiling is 255 minutes.
        /// </summary>
        private TimeSpan sccResetTimeWhenOffline;
        /// <summary>
        /// The value is still saved as ticks, so the saved form does not show that the editor works
        /// in minutes here while the delays use 100 ms steps.
        /// </summary>
        [LocDisplayName("SerialCommunicationGeneralParameter_Display_SccResetTimeWhenOffline")]
        [PropertyOrder(12)]
        
        [TypeConverterAttribute(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("SerialCommunicationGeneralParameter_Description_SccResetTimeWhenOffline")]
        [RtuConfigurationBlock("RN*", 16, 1)]
        public TimeSpan SccResetTimeWhenOffline
        {
            get { return sccResetTimeWhenOffline; }
            // Stores the time unchecked; ValidateData enforces 0 to 255 minutes.
            set { sccResetTimeWhenOffline = value; }
        }

        /// <summary>
        /// The full type name goes first under "__ClassName". Durations are written as ticks (1 s =
        /// 10000000) and counts as plain ints, each under its property name.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // Every call below passes the same propertyPath, so the type name and all twelve
            // values are keyed under one path.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);

            // Ticks is a long, so a delay shown as 25 in the editor (2.5 s) is written as
            // 25000000.
            AddPropertyValue(propertiesToFill, propertyPath, "PollDelayWhenOffline", PollDelayWhenOffline.Ticks);
            // Ticks again: 12.3 s is written as 123000000.
            AddPropertyValue(propertiesToFill, propertyPath, "PollDelayDuringTransitions", PollDelayDuringTransitions.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "PollDelayWhenOnline", PollDelayWhenOnline.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "MsgResponseTimeoutTime", MsgResponseTimeoutTime.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "ReceiveCharTimeoutTime", ReceiveCharTimeoutTime.Ticks);
            // Counts are written as ints with no conversion, so 3 is stored as 3.
            AddPropertyValue(propertiesToFill, propertyPath, "NumberOfNoRespTillOffline", NumberOfNoRespTillOffline);
            AddPropertyValue(propertiesToFill, propertyPath, "NumberOfInvalidRespTillOffline", NumberOfInvalidRespTillOffline);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxNaksBeforeDeleteMsg", MaxNaksBeforeDeleteMsg);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxRetransmitsBeforeDeleteMsg", MaxRetransmitsBeforeDeleteMsg);
            // Written as ticks, not 100 ms steps: 25.5 s becomes 255000000.
            AddPropertyValue(propertiesToFill, propertyPath, "WaitForDialToneTime", WaitForDialToneTime.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "NumberOfOfflinePollsToUse", NumberOfOfflinePollsToUse);
            // Ticks even though the editor shows minutes, so 5 minutes becomes 3000000000.
            AddPropertyValue(propertiesToFill, propertyPath, "SccResetTimeWhenOffline", SccResetTimeWhenOffline.Ticks);
        }

        /// <summary>
        /// Checks run in editor order and return at the first failure. ErrorMessage then holds the
        /// text for the first bad value only.
        /// </summary>
        public override bool ValidateData()
        {
            // Returned only when every check below passes.
            bool isValid = true;

            #region check PollDelayWhenOffline

            // Dividing a double keeps the fraction, so the top value is exactly 25.5 s, and 25.55
            // s gives 255.5 and fails. The first test rejects negative durations. The same rule
            // applies to the next four delays and to WaitForDialToneTime.
            if (PollDelayWhenOffline.TotalMilliseconds < 0 || PollDelayWhenOffline.TotalMilliseconds/100 > MaxPollDelayWhenOffline)
            {
                // Each resource key carries the property name, so each bad value gets its own
                // message.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("SerialCommunicationGeneralParameter_Error_PollDelayWhenOffline");
                // Returning here skips all later checks, so a second bad value is reported only
                // once this one is in range.
                return false;
            }

            #endregion

            #region check PollDelayDuringTransitions

            // Example: 12.3 s is 12300 ms, 123 steps, within 255, so this passes.
            if (PollDelayDuringTransitions.TotalMilliseconds < 0 || PollDelayDuringTransitions.TotalMilliseconds/100 > MaxPollDelayDuringTransitions)
            {
                // The message is looked up only on failure, so a valid value costs no resource
                // lookup.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("SerialCommunicationGeneralParameter_Error_PollDelayDuringTransitions");
                return false;
            }

            #endregion

            #region check PollDelayWhenOnline

            // A negative delay fails the first test, so the division is never reached for it.
            if (PollDelayWhenOnline.TotalMilliseconds < 0 || PollDelayWhenOnline.TotalMilliseconds/100 > MaxPollDelayWhenOnline)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("SerialCommunicationGeneralParameter_Error_PollDelayWhenOnline");
                return false;
            }

            #endregion

            #region check MsgResponseTimeoutTime

            // Example: 30 s is 30000 ms, 300 steps, above 255, so this fails.
            if (MsgResponseTimeoutTime.TotalMilliseconds < 0 || MsgResponseTimeoutTime.TotalMilliseconds/100 > MaxMsgResponseTimeoutTime)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("SerialCommunicationGeneralParameter_Error_MsgResponseTimeoutTime");
                return false;
            }

            #endregion

            #region check ReceiveCharTimeoutTime

            // Fractions matter only at the top: 150 ms gives 1.5 steps and passes, while 25.51 s
            // gives 255.1 and fails.
            if (ReceiveCharTimeoutTime.TotalMilliseconds < 0 || ReceiveCharTimeoutTime.TotalMilliseconds/100 > MaxReceiveCharTimeoutTime)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("SerialCommunicationGeneralParameter_Error_ReceiveCharTimeoutTime");
                // Stops here, so the count checks below run only when all five delays are in
                // range.
                return false;
            }

            #endregion

            #region check NumberOfNoRespTillOffline 

            // Counts are bounded from 0 to 255 inclusive, with no unit conversion.
            if (NumberOfNoRespTillOffline < 0 || NumberOfNoRespTillOffline > MaxNumberOfNoRespTillOffline)
            {
                // Reached for values like -1 or 256; 0 and 255 both pass.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("SerialCommunicationGeneralParameter_Error_NumberOfNoRespTillOffline");
                return false;
            }

            #endregion

            #region check NumberOfInvalidRespTillOffline 

            // Same 0 to 255 count rule; -1 fails the lower test and 256 the upper.
            if (NumberOfInvalidRespTillOffline < 0 || NumberOfInvalidRespTillOffline > MaxNumberOfInvalidRespTillOffline)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("SerialCommunicationGeneralParameter_Error_NumberOfInvalidRespTillOffline");
                // Returns before MaxNaksBeforeDeleteMsg is looked at.
                return false;
            }
           
            #endregion

            #region check MaxNaksBeforeDeleteMsg 

            // The property and its bound differ only by the leading Max; 255 passes and 256 fails.
            if (MaxNaksBeforeDeleteMsg < 0 || MaxNaksBeforeDeleteMsg > MaxMaxNaksBeforeDeleteMsg)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("SerialCommunicationGeneralParameter_Error_MaxNaksBeforeDeleteMsg");
                return false;
            }

            #endregion

            #region check MaxRetransmitsBeforeDeleteMsg 

            // 255 passes and 256 fails, with no unit conversion.
            if (MaxRetransmitsBeforeDeleteMsg < 0 || MaxRetransmitsBeforeDeleteMsg > MaxMaxRetransmitsBeforeDeleteMsg)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("SerialCommunicationGeneralParameter_Error_MaxRetransmitsBeforeDeleteMsg");
                return false;
            }

            #endregion

            #region check WaitForDialToneTime

            // Same 100 ms step rule as the poll delays: 25.5 s passes, 25.6 s fails.
            if (WaitForDialToneTime.TotalMilliseconds < 0 || WaitForDialToneTime.TotalMilliseconds/100 > MaxWaitForDialToneTime)
            {
                // Message for the dial tone wait, set only when it is negative or above 25.5 s.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("SerialCommunicationGeneralParameter_Error_WaitForDialToneTime");
                return false;
            }
            #endregion

            #region check NumberOfOfflinePollsToUse

            // The count is compared as is: 10 passes, 300 fails.
            if (NumberOfOfflinePollsToUse < 0 || NumberOfOfflinePollsToUse > MaxNumberOfOfflinePollsToUse)
            {
                // Set only after every earlier check has passed.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("SerialCommunicationGeneralParameter_Error_NumberOfOfflinePollsToUse");
                return false;
            }

            #endregion

            #region check SccResetTimeWhenOffline
            // TotalMinutes is fractional, so 255 minutes passes and 255 minutes 1 second fails.
            if (SccResetTimeWhenOffline.TotalMinutes < 0 || SccResetTimeWhenOffline.TotalMinutes > MaxSccResetTimeWhenOffline)
            {
                // Example: 4 hours is 240 minutes and passes; a negative time fails the first
                // test.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("SerialCommunicationGeneralParameter_Error_SccResetTimeWhenOffline");
                // This is the last check, so any failure here means the other eleven values were
                // in range.
                return false;
            }
            #endregion

            // All twelve checks passed, so this returns true.
            return isValid;
        }
    }

}
