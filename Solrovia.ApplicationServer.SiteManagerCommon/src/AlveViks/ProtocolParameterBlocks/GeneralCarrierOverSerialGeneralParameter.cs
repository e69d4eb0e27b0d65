/*
 * Holds twelve one-byte settings for a serial communication link. Each setting carries a display
 * name, an edit order, an optional unit converter and a byte offset in the "RN*" configuration
 * block. GetPropertiesToSave flattens the settings into a DataTable under one property path, with
 * TimeSpans as ticks. ValidateData checks each setting against 0 to 255 in the unit it is edited
 * in. The two methods share only the properties themselves, plus ErrorMessage, which ValidateData
 * resets and then fills with at most one message.
 */
using System;
using Solrovia.ApplicationServer.Common;
using System.Windows.Forms;
using System.Data;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    /// <summary>
    /// Settings block for the general-carrier serial device. Each value is checked in the unit its
    /// converter shows, against a one-byte maximum of 255.
    /// </summary>
    [Serializable]
    public class GeneralCarrierOverSerialGeneralParameter : ProtocolParameterBlock
    {
        /// <summary>
        /// Counted in 100 ms units, so 255 allows up to 25.5 seconds. The same applies to the
        /// transition, online, response and dial-tone limits.
        /// </summary>
        private const int MaxOfflinePollDelay = 255;
        /// <summary>
        /// Applies to TransitionPollDelay, which ValidateData first turns into a 100 ms count, so
        /// 3.2 s is checked as 32.
        /// </summary>
        private const int MaxTransitionPollDelay = 255;
        private const int MaxOnlinePollDelay = 255;
        private const int MaxResponseTimeout = 255;
        /// <summary>
        /// Counted in whole seconds, so 255 allows up to 4 minutes 15 seconds.
        /// </summary>
        private const int MaxDelimitTime = 255;
        /// <summary>
        /// The count limits have no unit: each int property is compared with 255 exactly as it is
        /// stored.
        /// </summary>
        private const int MaxNoResponsesTillOffline = 255;
        private const int MaxInvalidResponsesTillOffline = 255;
        /// <summary>
        /// This is the limit for the MaxNegativeAcknowledgments property, and MaxMaxRetransmissions
        /// below is the limit for MaxRetransmissions.
        /// </summary>
        private const int MaxMaxNegativeAcknowledgments = 255;
        private const int MaxMaxRetransmissions = 255;
        private const int MaxDialToneTime = 255;
        private const int MaxOfflinePolls = 255;
        /// <summary>
        /// Counted in whole minutes.
        /// </summary>
        private const int MaxSccResetTimeWhenOffline = 255;

        /// <summary>
        /// PropertyOrder runs from 1 to 12 in the same sequence as the byte offsets 5 to 16.
        /// </summary>
        [LocDisplayName("GeneralCarrierOverSerialGeneralParameter_Display_OfflinePollDelay")]
        [PropertyOrder(1)]
        [System.ComponentModel.TypeConverter(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("GeneralCarrierOverSerialGeneralParameter_Description_OfflinePollDelay")]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public TimeSpan OfflinePollDelay { get; set; }

        [LocDisplayName("GeneralCarrierOverSerialGeneralParameter_Display_TransitionPollDelay")]
        [PropertyOrder(2)]
        [System.ComponentModel.TypeConverter(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("GeneralCarrierOverSerialGeneralParameter_Description_TransitionPollDelay")]
        [RtuConfigurationBlock("RN*", 6, 1)]
        public TimeSpan TransitionPollDelay { get; set; }

        [LocDisplayName("GeneralCarrierOverSerialGeneralParameter_Display_OnlinePollDelay")]
        [PropertyOrder(3)]
        [System.ComponentModel.TypeConverter(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("GeneralCarrierOverSerialGeneralParameter_Description_OnlinePollDelay")]
        [RtuConfigurationBlock("RN*", 7, 1)]
        public TimeSpan OnlinePollDelay { get; set; }

        [LocDisplayName("GeneralCarrierOverSerialGeneralParameter_Display_ResponseTimeout")]
        [PropertyOrder(4)]
        [System.ComponentModel.TypeConverter(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("GeneralCarrierOverSerialGeneralParameter_Description_ResponseTimeout")]
        [RtuConfigurationBlock("RN*", 8, 1)]
        public TimeSpan ResponseTimeout { get; set; }

        /// <summary>
        /// This is the only setting edited in whole seconds, and its check compares TotalSeconds
        /// directly instead of going through an integer conversion.
        /// </summary>
        [LocDisplayName("GeneralCarrierOverSerialGeneralParameter_Display_DelimitTime")]
        [PropertyOrder(5)]
        [System.ComponentModel.TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("GeneralCarrierOverSerialGeneralParameter_Description_DelimitTime")]
        [RtuConfigurationBlock("RN*", 9, 1)]
        public TimeSpan DelimitTime { get; set; }

        /// <summary>
        /// The count properties have no TypeConverter, so the grid shows and edits the raw integer,
        /// and the value checked is the same number that is saved.
        /// </summary>
        [LocDisplayName("GeneralCarrierOverSerialGeneralParameter_Display_NoResponsesTillOffline")]
        [PropertyOrder(6)]
        [LocDescription("GeneralCarrierOverSerialGeneralParameter_Description_NoResponsesTillOffline")]
        [RtuConfigurationBlock("RN*", 10, 1)]
        public int NoResponsesTillOffline { get; set; }

        [LocDisplayName("GeneralCarrierOverSerialGeneralParameter_Display_InvalidResponsesTillOffline")]
        [PropertyOrder(7)]
        [LocDescription("GeneralCarrierOverSerialGeneralParameter_Description_InvalidResponsesTillOffline")]
        [RtuConfigurationBlock("RN*", 11, 1)]
        public int InvalidResponsesTillOffline { get; set; }

        [LocDisplayName("GeneralCarrierOverSerialGeneralParameter_Display_MaxNegativeAcknowledgments")]
        [PropertyOrder(8)]
        [LocDescription("GeneralCarrierOverSerialGeneralParameter_Description_MaxNegativeAcknowledgments")]
        [RtuConfigurationBlock("RN*", 12, 1)]
        public int MaxNegativeAcknowledgments { get; set; }

        [LocDisplayName("GeneralCarrierOverSerialGeneralParameter_Display_MaxRetransmissions")]
        [PropertyOrder(9)]
        [LocDescription("GeneralCarrierOverSerialGeneralParameter_Description_MaxRetransmissions")]
        [RtuConfigurationBlock("RN*", 13, 1)]
        public int MaxRetransmissions { get; set; }

        /// <summary>
        /// DialToneTime comes after the counts in byte order but uses the same 100 ms unit as the
        /// poll delays, so 2.5 s is the value 25.
        /// </summary>
        [LocDisplayName("GeneralCarrierOverSerialGeneralParameter_Display_DialToneTime")]
        [PropertyOrder(10)]
        [System.ComponentModel.TypeConverter(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("GeneralCarrierOverSerialGeneralParameter_Description_DialToneTime")]
        [RtuConfigurationBlock("RN*", 14, 1)]
        public TimeSpan DialToneTime { get; set; }

        [LocDisplayName("GeneralCarrierOverSerialGeneralParameter_Display_OfflinePolls")]
        [PropertyOrder(11)]
        [LocDescription("GeneralCarrierOverSerialGeneralParameter_Description_OfflinePolls")]
        [RtuConfigurationBlock("RN*", 15, 1)]
        public int OfflinePolls { get; set; }

        /// <summary>
        /// These resource keys use the "GeneralCarrierSerial" prefix rather than the class name.
        /// The keys must stay spelled as they are to resolve.
        /// </summary>
        [LocDisplayName("GeneralCarrierSerialGeneralParameter_Display_SccResetTimeWhenOffline")]
        [PropertyOrder(12)]
        [System.ComponentModel.TypeConverter(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("GeneralCarrierSerialGeneralParameter_Description_SccResetTimeWhenOffline")]
        [RtuConfigurationBlock("RN*", 16, 1)]
        public TimeSpan SccResetTimeWhenOffline { get; set; }


        /// <summary>
        /// Appends thirteen rows through AddPropertyValue, all under the same propertyPath: the
        /// class name first, then the twelve settings in display order. The row names are the
        /// property names, not the resource keys.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The class name is written first so the stored rows can be mapped back to this type.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);

            // Every TimeSpan is stored as ticks whatever its display unit, so reloading does not
            // round to 100 ms, seconds or minutes.
            AddPropertyValue(propertiesToFill, propertyPath, "OfflinePollDelay", OfflinePollDelay.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "TransitionPollDelay", TransitionPollDelay.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "OnlinePollDelay", OnlinePollDelay.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "ResponseTimeout", ResponseTimeout.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "DelimitTime", DelimitTime.Ticks);
            // Counts are written as plain ints, and only TimeSpan values go through Ticks.
            AddPropertyValue(propertiesToFill, propertyPath, "NoResponsesTillOffline", NoResponsesTillOffline);
            AddPropertyValue(propertiesToFill, propertyPath, "InvalidResponsesTillOffline", InvalidResponsesTillOffline);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxNegativeAcknowledgments", MaxNegativeAcknowledgments);
            AddPropertyValue(propertiesToFill, propertyPath, "MaxRetransmissions", MaxRetransmissions);
            // For example, a 2.5 s dial-tone time is saved as 25,000,000 ticks.
            AddPropertyValue(propertiesToFill, propertyPath, "DialToneTime", DialToneTime.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "OfflinePolls", OfflinePolls);
            // For example, 30 minutes is saved as 18,000,000,000 ticks, with no minute rounding.
            AddPropertyValue(propertiesToFill, propertyPath, "SccResetTimeWhenOffline", SccResetTimeWhenOffline.Ticks);
        }

        /// <summary>
        /// Only the first out-of-range field is reported. Later fields are not checked once one
        /// fails.
        /// </summary>
        public override bool ValidateData()
        {
            // The result stays true only if no branch in the chain below matches.
            bool isDataValid = true;

            // This is cleared first so that a passing call never leaves a message from an earlier
            // failed call.
            ErrorMessage = string.Empty;

            // Calculate the GenCarrier Unit from the .NET timespans (100 ms)
            int GenCarrierOfflinePollDelay = (int)(OfflinePollDelay.TotalMilliseconds / 100);
            // The cast truncates toward zero. For example, 25,599 ms becomes 255 and passes, while
            // 25,600 ms becomes 256 and fails.
            int GenCarrierTransitionPollDelay = (int)(TransitionPollDelay.TotalMilliseconds / 100);
            // The online, response and dial-tone values are converted the same way. All five
            // conversions run before any check, even though at most one failing branch is reached.
            int GenCarrierOnlinePollDelay = (int)(OnlinePollDelay.TotalMilliseconds / 100);
            int GenCarrierResponseTimeout = (int)(ResponseTimeout.TotalMilliseconds / 100);
            int GenCarrierDialToneTime = (int)(DialToneTime.TotalMilliseconds / 100);

            // Because the conversion truncates toward zero, a small negative delay of −50 ms
            // becomes −0.5, then 0, and passes, while −100 ms becomes −1 and fails.
            if (GenCarrierOfflinePollDelay < 0 || GenCarrierOfflinePollDelay > MaxOfflinePollDelay)
            {
                // Every message key here uses the "GeneralCarrierSerial" prefix, not the class
                // name, and each branch sets a different key for its own field.
                ErrorMessage = ResourceManagement.ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_OfflineDelayOutOfRange");
                isDataValid = false;
            }
            else if (GenCarrierTransitionPollDelay < 0 || GenCarrierTransitionPollDelay > MaxTransitionPollDelay)
            {
                // The checks are reached only when every earlier field is in range, so a
                // maintainer fixing one error may see the next one only on the next call.
                ErrorMessage = ResourceManagement.ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_TransitionDelayOutOfRange");
                isDataValid = false;
            }
            else if (GenCarrierOnlinePollDelay < 0 || GenCarrierOnlinePollDelay > MaxOnlinePollDelay)
            {
                ErrorMessage = ResourceManagement.ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_OnlineDelayOutOfRange");
                isDataValid = false;
            }
            else if (GenCarrierResponseTimeout < 0 || GenCarrierResponseTimeout > MaxResponseTimeout)
            {
                // The response timeout has the same limit as the poll delays, up to 25.5 s.
                ErrorMessage = ResourceManagement.ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_ResponseTimeoutOutOfRange");
                isDataValid = false;
            }
            else if (DelimitTime.TotalSeconds < 0 || DelimitTime.TotalSeconds > MaxDelimitTime)
            {
                // DelimitTime is compared as a fractional value, not truncated, so 255.4 s fails
                // here, whereas the 100 ms fields allow up to 25,599 ms.
                ErrorMessage = ResourceManagement.ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_DelimitOutOfRange");
                isDataValid = false;
            }
            else if (NoResponsesTillOffline < 0 || NoResponsesTillOffline > MaxNoResponsesTillOffline)
            {
                // This message applies when the no-response count is negative or above 255. The
                // value is never scaled first.
                ErrorMessage = ResourceManagement.ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_NoResponsesOutOfRange");
                isDataValid = false;
            }
            else if (InvalidResponsesTillOffline < 0 || InvalidResponsesTillOffline > MaxInvalidResponsesTillOffline)
            {
                ErrorMessage = ResourceManagement.ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_InvalidResponsesOutOfRange");
                isDataValid = false;
            }
            else if (MaxNegativeAcknowledgments < 0 || MaxNegativeAcknowledgments > MaxMaxNegativeAcknowledgments)
            {
                // A negative count is rejected the same way as one above 255, with the same
                // message.
                ErrorMessage = ResourceManagement.ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_MaxNaksOutOfRange");
                isDataValid = false;
            }
            else if (MaxRetransmissions < 0 || MaxRetransmissions > MaxMaxRetransmissions)
            {
                ErrorMessage = ResourceManagement.ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_MaxRetranOutOfRange");
                isDataValid = false;
            }
            else if (GenCarrierDialToneTime < 0 || GenCarrierDialToneTime > MaxDialToneTime)
            {
                // DialToneTime was converted with the poll delays, but it is checked only here, in
                // display order, after the four count fields.
                ErrorMessage = ResourceManagement.ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_DialTimeOutOfRange");
                isDataValid = false;
            }
            else if (OfflinePolls < 0 || OfflinePolls > MaxOfflinePolls)
            {
                // OfflinePolls is the last integer count, checked 0 to 255 directly.
                ErrorMessage = ResourceManagement.ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_OfflinePollsOutOfRange");
                isDataValid = false;
            }
            else if (SccResetTimeWhenOffline.TotalMinutes < 0 || SccResetTimeWhenOffline.TotalMinutes > MaxSccResetTimeWhenOffline)
            {
                // SccResetTimeWhenOffline is compared in fractional minutes, so 255 minutes 30
                // seconds gives 255.5 and fails, while exactly 255 minutes passes.
                ErrorMessage = ResourceManagement.ResourceManager.GetString("GeneralCarrierSerialGeneralParameter_Error_SccOutOfRange");
                isDataValid = false;
            }

            // When the result is false, ErrorMessage holds the one message for the first field
            // that failed, and callers read that text from there.
            return isDataValid;
        }
    }
}
