/*
 * Holds the dial-up link settings of a remote unit for a property grid, checks them against the
 * device's one-byte limits and writes them to a property table. Each setting is a plain field
 * behind an attributed property. The attributes supply grid labels, order, type converters and
 * RtuConfigurationBlock positions. The nested AsynchronousDriverParameter is created on first read
 * and takes this block's display provider and drop-down list on every read. ValidateData checks
 * that nested block before any of this block's own fields, and GetPropertiesToSave writes it after
 * them.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using System.Data;
using System.Text.RegularExpressions;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    /// <summary>
    /// Dial-up link settings for a remote unit, edited in a property grid, checked by ValidateData
    /// against one-byte device limits and flattened into a property table by GetPropertiesToSave.
    /// </summary>
    [Serializable]
    public class DialupParameter : ProtocolParameterBlock
    {
        #region Private Variables

        /// <summary>
        /// Backing field for ConfigParameter; stays null until the getter first runs or a value is
        /// assigned, and the setter may set it back to null.
        /// </summary>
        private AsynchronousDriverParameter configParameter;

        private string dluPhoneNumber;
        private bool enablePredialDigits;
        private string predialDigits;
        /// <summary>
        /// Checked in seconds against 255 and saved as Ticks; the grid edits it through
        /// TimeSpanInSecondConverter.
        /// </summary>
        private TimeSpan msgResponseTimeoutTime;
        private int maxNumberOfNoResponsesBeforeOffline;
        private int maxNumberOfInvalidPollsBeforeOffline;
        /// <summary>
        /// Checked in minutes against 255, so the longest accepted value is 255 minutes (4 h 15
        /// min).
        /// </summary>
        private TimeSpan listenInTime;
        /// <summary>
        /// Checked in 100 ms steps against 255, so the longest accepted value is 25.5 s.
        /// </summary>
        private TimeSpan waitForDialToneTime;
        private bool strictContactIdHandshaking;

        /// <summary>
        /// Phone number limit in characters; with predial digits enabled they share this budget, so
        /// the number alone may use only 20 - 2 = 18 characters.
        /// </summary>
        private const int MaxDluPhoneNumber = 20;
        /// <summary>
        /// Longest accepted PreDialDigits string, and the amount taken off MaxDluPhoneNumber while
        /// predial digits are enabled.
        /// </summary>
        private const int MaxPredialDigits = 2;
        /// <summary>
        /// Each 255 limit is compared in the unit its own property is checked in: seconds, minutes,
        /// a plain count, or 100 ms steps.
        /// </summary>
        private const int MaxMsgResponseTimeoutTime = 255;
        private const int MaxMaxNumberOfNoResponsesBeforeOffline = 255;
        private const int MaxMaxNumberOfInvalidPollsBeforeOffline = 255;
        private const int MaxMaxNumberOfNaksBeforeMsgUndeliverable = 255;
        private const int MaxListenInTime = 255;
        private const int MaxWaitForDialToneTime = 255;

        /// <summary>
        /// Allows only star, plus, hash, comma, lowercase w and digits, and at most 20 of them; the
        /// empty string matches too.
        /// </summary>
        private const string ValidPhoneNumberRegEx = @"^[\*\+#\,w0-9]{0,20}$";
        #endregion Private Variables

        #region Object Properties

        [LocDisplayName("DialupParameter_Display_ConfigParameter")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("DialupParameter_Description_ConfigParameter")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]
        public AsynchronousDriverParameter ConfigParameter
        {
            get
            {
                // Created lazily so the grid and the save code never see null; the display
                // provider and drop-down list are copied onto it on every read, so a block
                // assigned through the setter picks them up at the next read.
                if (configParameter == null)
                    configParameter = new AsynchronousDriverParameter();


                configParameter.DisplayProvider = DisplayProvider;
                configParameter.SelectionListForDropDown = SelectionListForDropDown;

                return configParameter;
            }
            // Accepts null; the next read of the getter then builds a fresh default block.
            set
            {
                configParameter = value;
            }
        }

        /// <summary>
        /// Stored as given; ValidateData checks its length and character set, and a null number
        /// passes every phone check.
        /// </summary>
        [LocDisplayName("DialupParameter_Display_DluPhoneNumber")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("DialupParameter_Description_DluPhoneNumber")]
        [RtuConfigurationBlock("RN*", 6, 10)]
        public string DluPhoneNumber
        {
            get
            {
                return dluPhoneNumber;
            }
            set
            {
                dluPhoneNumber = value;
            }
        }

        /// <summary>
        /// RefreshProperties.All makes the grid requery every property when this value changes, so
        /// dependent entries such as PreDialDigits are redrawn.
        /// </summary>
        [LocDisplayName("DialupParameter_Display_EnablePredialDigits")]
        [PropertyOrder(3)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("DialupParameter_Description_EnablePredialDigits")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*", 19, 1)]
        public bool EnablePreDialDigits
        {
            get
            {
                return enablePredialDigits;
            }
            set
            {
                enablePredialDigits = value;
            }
        }

        [LocDisplayName("DialupParameter_Display_PredialDigits")]
        [PropertyOrder(4)]
        [TypeConverter(typeof(PredialDigitsDependantConverter))]
        [LocDescription("DialupParameter_Description_PredialDigits")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*", 19, 1)]
        public string PreDialDigits
        {
            get
            {
                return predialDigits;
            }
            set
            {
                // Stored as given; its length is checked in ValidateData only while
                // EnablePreDialDigits is true.
                predialDigits = value;
            }
        }

        [LocDisplayName("DialupParameter_Display_MsgResponseTimeoutTime")]
        [PropertyOrder(5)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("DialupParameter_Description_MsgResponseTimeoutTime")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*", 16, 1)]
        public TimeSpan MsgResponseTimeoutTime
        {
            get
            {
                return msgResponseTimeoutTime;
            }
            set
            {
                msgResponseTimeoutTime = value;
            }
        }

        /// <summary>
        /// A plain count; ValidateData accepts 0 to 255.
        /// </summary>
        [LocDisplayName("DialupParameter_Display_MaxNumberOfNoResponsesBeforeOffline")]
        [PropertyOrder(6)]
        [LocDescription("DialupParameter_Description_MaxNumberOfNoResponsesBeforeOffline")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*", 17, 1)]
        public int MaxNumberOfNoResponsesBeforeOffline
        {
            get
            {
                return maxNumberOfNoResponsesBeforeOffline;
            }
            set
            {
                maxNumberOfNoResponsesBeforeOffline = value;
            }
        }

        [LocDisplayName("DialupParameter_Display_MaxNumberOfInvalidPollsBeforeOffline")]
        [PropertyOrder(7)]
        [LocDescription("DialupParameter_Description_MaxNumberOfInvalidPollsBeforeOffline")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*", 18, 1)]
        public int MaxNumberOfInvalidPollsBeforeOffline
        {
            get
            {
                return maxNumberOfInvalidPollsBeforeOffline;
            }
            set
            {
                maxNumberOfInvalidPollsBeforeOffline = value;
            }
        }

        [LocDisplayName("DialupParameter_Display_ListenInTime")]
        [PropertyOrder(8)]
        [TypeConverter(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("DialupParameter_Description_ListenInTime")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*", 20, 1)]
        public TimeSpan ListenInTime
        {
            get
            {
                return listenInTime;
            }
            set
            {
                listenInTime = value;
            }
        }

        /// <summary>
        /// The attribute's IncreaseInterval of 100 with millisecond granularity matches the 100 ms
        /// steps ValidateData uses for this value.
        /// </summary>
        [LocDisplayName("DialupParameter_Display_WaitForDialToneTime")]
        [PropertyOrder(9)]
        [TypeConverter(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("DialupParameter_Description_WaitForDialToneTime")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*", 21, 1, IncreaseInterval = 100, TimeGranularity = TimeGranularity.Milliseconds)]
        public TimeSpan WaitForDialToneTime
        {
            get
            {
                return waitForDialToneTime;
            }
            set
            {
                waitForDialToneTime = value;
            }
        }

        /// <summary>
        /// Carries the same RtuConfigurationBlock arguments ("RN*", 19, 1) as EnablePreDialDigits
        /// and PreDialDigits.
        /// </summary>
        [LocDisplayName("DialupParameter_Display_StrictContactIdHandshaking")]
        [PropertyOrder(10)]
        [LocDescription("DialupParameter_Description_StrictContactIdHandshaking")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*", 19, 1)]
        public bool StrictContactIdHandshaking
        {
            get
            {
                return strictContactIdHandshaking;
            }
            set
            {
                strictContactIdHandshaking = value;
            }
        }
        #endregion Object Properties

        #region AlveVik Methods
        /// <summary>
        /// Writes each field as a row under propertyPath; TimeSpans go out as Ticks, so readers
        /// must rebuild them with TimeSpan.FromTicks. The nested block is written last under
        /// ".ConfigParameter".
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The full type name is written first under "__ClassName", so the rows under this path
            // record which block type wrote them.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "DluPhoneNumber", DluPhoneNumber);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "EnablePreDialDigits", EnablePreDialDigits);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "PreDialDigits", PreDialDigits);
            // Ticks are 100 ns units, so a 30 s timeout is written as 300000000.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "MsgResponseTimeoutTime", MsgResponseTimeoutTime.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "MaxNumberOfNoResponsesBeforeOffline", MaxNumberOfNoResponsesBeforeOffline);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "MaxNumberOfInvalidPollsBeforeOffline", MaxNumberOfInvalidPollsBeforeOffline);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "ListenInTime", ListenInTime.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "WaitForDialToneTime", WaitForDialToneTime.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "StrictContactIdHandshaking", StrictContactIdHandshaking);
            // Goes through the getter, so when no block was assigned a default one is created here
            // and its rows are saved too.
            ConfigParameter.GetPropertiesToSave(propertyPath + ".ConfigParameter", propertiesToFill);
        }

        /// <summary>
        /// Stops at the first failing check, so ErrorMessage names one problem only; the nested
        /// block is checked first and its message is passed up unchanged.
        /// </summary>
        public override bool ValidateData()
        {
            // Stays true unless one branch below runs; on success ErrorMessage is left as it was.
            bool result = true;

            // The getter never returns null, so this call needs no guard.
            if (!ConfigParameter.ValidateData())
            {
                ErrorMessage = ConfigParameter.ErrorMessage;
                result = false;
            }
            else if (!EnablePreDialDigits && DluPhoneNumber != null && DluPhoneNumber.Length > MaxDluPhoneNumber)
            {
                // Reached with predial digits off and a number over 20 characters: 21 fails, 20
                // passes; a null number skips this and the next check.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DialupParameter_Error_DluPhoneNumber");
                result = false;
            }
            else if (EnablePreDialDigits && DluPhoneNumber != null && DluPhoneNumber.Length > (MaxDluPhoneNumber - MaxPredialDigits))
            {
                // With predial digits on, the limit is 20 - 2 = 18: a 19-character number fails
                // here even if PreDialDigits is empty.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DialupParameter_Error_DluPhoneNumberWithPredial");
                result = false;
            }
            else if (EnablePreDialDigits && PreDialDigits != null && PreDialDigits.Length > MaxPredialDigits)
            {
                // This is the only check on PreDialDigits: "123" fails and "12" passes. While
                // predial digits are off, its length is not checked at all.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DialupParameter_Error_PredialLength");
                result = false;
            }
            else if (!String.IsNullOrEmpty(DluPhoneNumber) && !Regex.Match(DluPhoneNumber, ValidPhoneNumberRegEx).Success)
            {
                // Runs only after the length checks pass; null or empty numbers skip it, and a
                // number such as 555-1234 fails because the hyphen is outside the allowed set.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DialupParameter_Error_DluPhoneNumberFormat");
                result = false;
            }
            else if (MsgResponseTimeoutTime.TotalSeconds < 0 || MsgResponseTimeoutTime.TotalSeconds > MaxMsgResponseTimeoutTime)
            {
                // Compared in seconds with fractions kept: 255 s passes, 255.5 s fails, and any
                // negative span fails.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DialupParameter_Error_MsgResponseTimeoutTime");
                result = false;
            }
            else if (MaxNumberOfNoResponsesBeforeOffline < 0 || MaxNumberOfNoResponsesBeforeOffline > MaxMaxNumberOfNoResponsesBeforeOffline)
            {
                // The counter must fit one byte, 0 to 255; 256 or -1 fails.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DialupParameter_Error_MaxNumberOfNoResponsesBeforeOffline");
                result = false;
            }
            else if (MaxNumberOfInvalidPollsBeforeOffline < 0 || MaxNumberOfInvalidPollsBeforeOffline > MaxMaxNumberOfInvalidPollsBeforeOffline)
            {
                // Same 0 to 255 range as the no-response counter above.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DialupParameter_Error_MaxNumberOfInvalidPollsBeforeOffline");
                result = false;
            }
            else if (ListenInTime.TotalMinutes < 0 || ListenInTime.TotalMinutes > MaxListenInTime)
            {
                // Measured in minutes: 4 h 15 min is 255 and passes, while 4 h 16 min is 256 and
                // fails.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DialupParameter_Error_ListenInTime");
                result = false;
            }
            else if (WaitForDialToneTime.TotalMilliseconds < 0 || WaitForDialToneTime.TotalMilliseconds / 100 > MaxWaitForDialToneTime)
            {
                // Converted to 100 ms steps: 25.5 s gives 25500 / 100 = 255 and passes, while 25.6
                // s gives 256 and fails.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("DialupParameter_Error_WaitForDialToneTime");
                result = false;
            }

            // False exactly when one branch above ran and set ErrorMessage.
            return result;
        }
        #endregion AlveVik Methods
    }
}
