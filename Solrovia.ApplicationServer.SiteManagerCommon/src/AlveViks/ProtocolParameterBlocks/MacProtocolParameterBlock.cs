/*
 * Holds the editable MAC and LLC link settings of a LAN protocol parameter block, plus a nested
 * block of seven boolean flags, each property tagged with display, ordering, converter and
 * RtuConfigurationBlock attributes. WindowSize and LocalMacAddress check values in their setters.
 * A rejected value leaves the old one in place, sets ErrorMessage and is reported through
 * DisplayProvider when one is attached. The other properties accept any value and are
 * range-checked only by ValidateData. GetPropertiesToSave writes every value as a row under the
 * given path, with TimeSpans stored as ticks, and then hands the nested MacFlag a longer path.
 */
using System;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.Exceptions;
using Solrovia.ResourceManagement;
using System.ComponentModel;
using Solrovia.Emcs.Configuration;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    /// <summary>
    /// Parameters associated with MAC protocol
    /// </summary>
    [Serializable]
    public class LanMacParameter : ProtocolParameterBlock
    {
        private int sapToUseForLlcData;

        [LocDisplayName("LanMacParameter_Display_SapToUseForLlcData")]
        [PropertyOrder(1)]
        [MainProperty(false)]
        [LocDescription("LanMacParameter_Description_SapToUseForLlcData")]
        [RtuConfigurationBlock("RN*", 45, 1)]
        public int SapToUseForLlcData
        {
            get { return sapToUseForLlcData; }
            // The setter stores any int, so values outside 0..MaxSapToUseForLlcData are caught
            // only later by ValidateData.
            set { sapToUseForLlcData = value; }
        }
        private int windowSize;
        /// <summary>
        /// Upper bound used only by ValidateData, because the SapToUseForLlcData setter does no
        /// range check.
        /// </summary>
        private const int MaxSapToUseForLlcData = 255;
        [LocDisplayName("LanMacParameter_Display_WindowSize")]
        [PropertyOrder(2)]
        [LocDescription("LanMacParameter_Description_WindowSize")]
        [RtuConfigurationBlock("RN*", 46, 1)]
        public int WindowSize
        {
            get { return windowSize; }
            set
            {
                // Accepts 0..127 inclusive; for example 128 or -1 is not stored, so the property
                // keeps whatever value it had before.
                if ((value >= 0)
                    && (value <= MaxWindowSize))
                    windowSize = value;
                else
                {
                    // ErrorMessage is set even when no display provider is attached, so callers
                    // can still read why the value was refused.
                    ErrorMessage = ResourceManager.GetString("LanMacParameter_Error_WindowSize");
                    // DisplayProvider is a non-serialized field in the base class, so it is null
                    // after deserialization until it is assigned again.
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }
        
        private const int MaxWindowSize = 127;
        private TimeSpan t1MsgAckTimeLimit;
        /// <summary>
        /// Counted in hundred-millisecond steps by ValidateData, so the largest accepted
        /// T1MsgAckTimeLimit is 25.5 seconds.
        /// </summary>
        private const int MaxT1MsgAckTimeLimit = 255;
        [LocDisplayName("LanMacParameter_Display_T1MsgAckTimeLimit")]
        [PropertyOrder(3)]
        [TypeConverter(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("LanMacParameter_Description_T1MsgAckTimeLimit")]
        [RtuConfigurationBlock("RN*", 47, 1)]
        public TimeSpan T1MsgAckTimeLimit
        {
            get { return t1MsgAckTimeLimit; }
            set { t1MsgAckTimeLimit = value; }
        }

        /// <summary>
        /// The setter stores any int; the range 0..MaxN2MsgRetryCount is enforced only by
        /// ValidateData.
        /// </summary>
        private int n2MsgRetryCount;
        private const int MaxN2MsgRetryCount = 255;
        [LocDisplayName("LanMacParameter_Display_N2MsgRetryCount")]
        [PropertyOrder(4)]
        [LocDescription("LanMacParameter_Description_N2MsgRetryCount")]
        [RtuConfigurationBlock("RN*", 48, 1)]
        public int N2MsgRetryCount
        {
            get { return n2MsgRetryCount; }
            set { n2MsgRetryCount = value; }
        }

        private TimeSpan sabmePollingFreq;
        /// <summary>
        /// Compared against TotalSeconds in ValidateData, so this bound is whole seconds: 255 s
        /// passes, 255.5 s fails.
        /// </summary>
        private const int MaxSabmePollingFreq = 255;
        [LocDisplayName("LanMacParameter_Display_SabmePollingFreq")]
        [PropertyOrder(5)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("LanMacParameter_Description_SabmePollingFreq")]
        [RtuConfigurationBlock("RN*", 49, 1)]
        public TimeSpan SabmePollingFreq
        {
            get { return sabmePollingFreq; }
            set { sabmePollingFreq = value; }
        }

        private TimeSpan rrPollingFreq;
        /// <summary>
        /// Same seconds-based bound as MaxSabmePollingFreq, checked only in ValidateData.
        /// </summary>
        private const int MaxRRPollingFreq = 255;
        [LocDisplayName("LanMacParameter_Display_RRPollingFreq")]
        [PropertyOrder(6)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("LanMacParameter_Description_RRPollingFreq")]
        [RtuConfigurationBlock("RN*", 50, 1)]
        public TimeSpan RRPollingFreq
        {
            get { return rrPollingFreq; }
            set { rrPollingFreq = value; }
        }

        private bool sabmeSendingEnabled;
        [LocDisplayName("LanMacParameter_Display_SabmeSendingEnabled")]
        [PropertyOrder(7)]
        [LocDescription("LanMacParameter_Description_SabmeSendingEnabled")]
        [RtuConfigurationBlock("RN*", 51, 1)]
        public bool SabmeSendingEnabled
        {
            get { return sabmeSendingEnabled; }
            set { sabmeSendingEnabled = value; }
        }
        
        /// <summary>
        /// May be null until the FlagSetting getter first runs or until null is assigned through
        /// the setter.
        /// </summary>
        private MacFlag flagSetting;
        [LocDisplayName("LanMacParameter_Display_FlagSetting")]
        [PropertyOrder(8)]
        [LocDescription("LanMacParameter_Description_FlagSetting")]
        [MainProperty(false)]
        [RtuConfigurationBlock("RN*")]
        public MacFlag FlagSetting
        {
            get
            {
                // Lazy creation means reading FlagSetting never returns null, and
                // GetPropertiesToSave relies on that; assigning null only resets it to a fresh
                // default on the next read.
                if(flagSetting==null)
                    flagSetting = new MacFlag();
                // Copied on every read so the nested block reports errors through the parent's
                // current provider, even when the provider changed after the flag object was
                // created or assigned.
                flagSetting.DisplayProvider = DisplayProvider;
                return flagSetting;
            }
            set { flagSetting = value; }
        }

        private TimeSpan llcTestMsgTimer;
        /// <summary>
        /// Seconds-based upper bound checked in ValidateData, in the same way as the polling
        /// frequencies.
        /// </summary>
        private const int MaxLlcTestMsgTimer = 255;
        [LocDisplayName("LanMacParameter_Display_LlcTestMsgTimer")]
        [PropertyOrder(9)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("LanMacParameter_Description_LlcTestMsgTimer")]
        [RtuConfigurationBlock("RN*", 53, 1, CheckRelevantBytesOnly = true)]
        public TimeSpan LlcTestMsgTimer
        {
            get { return llcTestMsgTimer; }
            set { llcTestMsgTimer = value; }
        }

        /// <summary>
        /// Stays null until a valid address is assigned, and that null is what GetPropertiesToSave
        /// writes out.
        /// </summary>
        private string localMacAddress;
        [LocDisplayName("LanMacParameter_Display_LocalMacAddress")]
        [PropertyOrder(10)]
        [TypeConverter(typeof(MacAddressConverter))]
        [LocDescription("LanMacParameter_Description_LocalMacAddress")]
        [RtuConfigurationBlock("RN*", 54, 6)]
        public string LocalMacAddress
        {
            get { return localMacAddress; }
            set
            {
                // Only text that passes the six-group hex check is stored; anything else leaves
                // the previous address unchanged.
                if (isMacAddressFormat(value))
                    localMacAddress = value;
                else
                {
                    ErrorMessage = ResourceManager.GetString("LanMacParameter_Error_LocalMacAddress");
                    if (DisplayProvider != null)
                        DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
                }
            }
        }

        /// <summary>
        /// Accepts exactly six dot-separated groups, each one or two hex digits; for example
        /// "0.1A.ff.3.b.C0" passes, while "00:1A:FF:03:0B:C0" (one group), five groups, or an empty
        /// group such as "00..FF" all fail.
        /// </summary>
        private static bool isMacAddressFormat(String value)
        {
            // Starts false, so input that does not split into exactly six groups returns false
            // without running the pattern.
            bool isValid = false;
            string[] stringArray = value.Split('.');

            if (stringArray.Length == 6)
            {
                for (int i = 0; i < 6; i++)
                {
                    string subValue = stringArray[i];
                    string pattern = @"^[0-9a-fA-F]{1,2}$";
                    System.Text.RegularExpressions.Regex regex = Emcs.MessageBus.RegexWrapper.CreateRegex(pattern, System.Text.RegularExpressions.RegexOptions.CultureInvariant);
                    if (regex.IsMatch(subValue))
                    {
                        // A match only carries the result forward; true survives the loop only if
                        // all six groups match.
                        isValid = true;
                    }
                    else
                    {
                        // The first bad group makes the result false and ends the loop, so later
                        // groups cannot set it back to true.
                        isValid = false;
                        break;
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Build up the list of properties to persist
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // GetType() gives the runtime type, so a derived class would record its own full name
            // in this row.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "SapToUseForLlcData", SapToUseForLlcData);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "WindowSize", WindowSize);
            // TimeSpans are stored as ticks of 100 nanoseconds; for example 2.5 seconds is saved
            // as 25,000,000.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "T1MsgAckTimeLimit", T1MsgAckTimeLimit.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "N2MsgRetryCount", N2MsgRetryCount);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "SabmePollingFreq", SabmePollingFreq.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "RRPollingFreq", RRPollingFreq.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "SabmeSendingEnabled", SabmeSendingEnabled);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "LlcTestMsgTimer", LlcTestMsgTimer.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "LocalMacAddress", LocalMacAddress);
            // Goes through the FlagSetting getter rather than the field, so a missing flag block
            // is created and saved with defaults; for a path of "Mac" its rows land under
            // "Mac.FlagSetting".
            FlagSetting.GetPropertiesToSave(propertyPath + ".FlagSetting", propertiesToFill);
        }

        public override bool ValidateData()
        {
            //by assuming valid
            bool result = true;
            // Cleared first so that a message left by a rejected setter or an earlier failed check
            // does not survive a passing validation.
            ErrorMessage = string.Empty;

            // The checks form an else-if chain, so only the first failure in this order sets
            // ErrorMessage and later properties are not examined.
            if ((SapToUseForLlcData < 0) || (SapToUseForLlcData > MaxSapToUseForLlcData))
            {
                ErrorMessage = ResourceManager.GetString("LanMacParameter_Error_SapToUseForLlcData");
                result = false;
            }
            else if ((WindowSize < 0) || (WindowSize > MaxWindowSize))
            {
                ErrorMessage = ResourceManager.GetString("LanMacParameter_Error_WindowSize");
                result = false;
            }
            else if ((T1MsgAckTimeLimit.TotalMilliseconds < 0) || (T1MsgAckTimeLimit.TotalMilliseconds / 100 > MaxT1MsgAckTimeLimit))
            {
                ErrorMessage = ResourceManager.GetString("LanMacParameter_Error_T1MsgAckTimeLimit");
                result = false;
            }
            else if ((N2MsgRetryCount < 0) || (N2MsgRetryCount > MaxN2MsgRetryCount))
            {
                ErrorMessage = ResourceManager.GetString("LanMacParameter_Error_N2MsgRetryCount");
                result = false;
            }
            else if ((SabmePollingFreq.TotalSeconds < 0) || (SabmePollingFreq.TotalSeconds > MaxSabmePollingFreq))
            {
                ErrorMessage = ResourceManager.GetString("LanMacParameter_Error_SabmePollingFreq");
                result = false;
            }
            else if ((RRPollingFreq.TotalSeconds < 0) || (RRPollingFreq.TotalSeconds > MaxRRPollingFreq))
            {
                ErrorMessage = ResourceManager.GetString("LanMacParameter_Error_RRPollingFreq");
                result = false;
            }
            else if ((LlcTestMsgTimer.TotalSeconds < 0) || (LlcTestMsgTimer.TotalSeconds > MaxLlcTestMsgTimer))
            {
                ErrorMessage = ResourceManager.GetString("LanMacParameter_Error_LlcTestMsgTimer");
                result = false;
            }
            return result;
        }
    }

    /// <summary>
    /// All seven flags carry identical RtuConfigurationBlock arguments, whereas each property of
    /// LanMacParameter has its own index.
    /// </summary>
    [Serializable]
    public class MacFlag : ProtocolParameterBlock
    {
        private bool sendingOfRarpMsgsEnabled;
        [LocDisplayName("MacFlag_Display_SendingOfRarpMsgsEnabled")]
        [PropertyOrder(1)]
        [LocDescription("MacFlag_Description_SendingOfRarpMsgsEnabled")]
        [RtuConfigurationBlock("RN*", 52, 1)]
        public bool SendingOfRarpMsgsEnabled
        {
            get { return sendingOfRarpMsgsEnabled; }
            set { sendingOfRarpMsgsEnabled = value; }
        }
        
        private bool sendingOfIPFiltersTo105XAdaptorDisabled;
        [LocDisplayName("MacFlag_Display_SendingOfIPFiltersTo105XAdaptorDisabled")]
        [PropertyOrder(2)]
        [LocDescription("MacFlag_Description_SendingOfIPFiltersTo105XAdaptorDisabled")]
        [RtuConfigurationBlock("RN*", 52, 1)]
        public bool SendingOfIPFiltersTo105XAdaptorDisabled
        {
            get { return sendingOfIPFiltersTo105XAdaptorDisabled; }
            set { sendingOfIPFiltersTo105XAdaptorDisabled = value; }
        }

        private bool llcTestFrameSendingInhibited;
        [LocDisplayName("MacFlag_Display_LlcTestFrameSendingInhibited")]
        [PropertyOrder(3)]
        [LocDescription("MacFlag_Description_LlcTestFrameSendingInhibited")]
        [RtuConfigurationBlock("RN*", 52, 1)]
        public bool LlcTestFrameSendingInhibited
        {
            get { return llcTestFrameSendingInhibited; }
            set { llcTestFrameSendingInhibited = value; }
        }

        private bool tokenRingSourceRoutingEnabled;
        [LocDisplayName("MacFlag_Display_TokenRingSourceRoutingEnabled")]
        [PropertyOrder(4)]
        [LocDescription("MacFlag_Description_TokenRingSourceRoutingEnabled")]
        [RtuConfigurationBlock("RN*", 52, 1)]
        public bool TokenRingSourceRoutingEnabled
        {
            get { return tokenRingSourceRoutingEnabled; }
            set { tokenRingSourceRoutingEnabled = value; }
        }

        private bool ieeeFramingEnabled;
        [LocDisplayName("MacFlag_Display_IeeeFramingEnabled")]
        [PropertyOrder(5)]
        [LocDescription("MacFlag_Description_IeeeFramingEnabled")]
        [RtuConfigurationBlock("RN*", 52, 1)]
        public bool IeeeFramingEnabled
        {
            get { return ieeeFramingEnabled; }
            set { ieeeFramingEnabled = value; }
        }

        private bool tokenRingSpeedIs16Mbit;
        [LocDisplayName("MacFlag_Display_TokenRingSpeedIs16Mbit")]
        [PropertyOrder(6)]
        [LocDescription("MacFlag_Description_TokenRingSpeedIs16Mbit")]
        [RtuConfigurationBlock("RN*", 52, 1)]
        public bool TokenRingSpeedIs16Mbit
        {
            get { return tokenRingSpeedIs16Mbit; }
            set { tokenRingSpeedIs16Mbit = value; }
        }

        private bool macAddressParameterEnabled;
        /// <summary>
        /// RefreshProperties.All makes a property grid re-query every property of this object when
        /// this value changes.
        /// </summary>
        [LocDisplayName("MacFlag_Display_MacAddressParameterEnabled")]
        [PropertyOrder(7)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("MacFlag_Description_MacAddressParameterEnabled")]
        [RtuConfigurationBlock("RN*", 52, 1)]
        public bool MacAddressParameterEnabled
        {
            get { return macAddressParameterEnabled; }
            set { macAddressParameterEnabled = value; }
        }

        /// <summary>
        /// Build up the list of properties to persist
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // Writes its rows under the path it is given, which LanMacParameter has already
            // extended with ".FlagSetting".
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "SendingOfRarpMsgsEnabled", SendingOfRarpMsgsEnabled);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "SendingOfIPFiltersTo105XAdaptorDisabled", SendingOfIPFiltersTo105XAdaptorDisabled);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "LlcTestFrameSendingInhibited", LlcTestFrameSendingInhibited);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TokenRingSourceRoutingEnabled", TokenRingSourceRoutingEnabled);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "IeeeFramingEnabled", IeeeFramingEnabled);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TokenRingSpeedIs16Mbit", TokenRingSpeedIs16Mbit);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "MacAddressParameterEnabled", MacAddressParameterEnabled);
        }

        public override bool ValidateData()
        {
            // The flags are plain booleans with no range to check, so the result is true and
            // ErrorMessage is never touched.
            return true;
        }
    }
}
