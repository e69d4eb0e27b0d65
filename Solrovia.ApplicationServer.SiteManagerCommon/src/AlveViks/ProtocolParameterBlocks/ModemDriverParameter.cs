/*
 * Holds the modem and timing settings of the dial-up driver for a property grid, checks each
 * numeric value against 0..255 in the unit its converter shows, and writes the settings to a
 * property table. The nested Modem is created on first read of ModemSetting. On every read it
 * takes this block's display provider, the dial-up protocol and the current Port value, so it
 * reflects whatever Port held before that read. The Controller override and the ModemSetting
 * setter keep the modem's controller equal to this block's, whichever is assigned first.
 * ValidateData and GetPropertiesToSave both reach the modem through the getter, so neither meets a
 * null modem.
 */
using System;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using System.Data;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
	/// <summary>
	/// Modem and timing settings for the dial-up driver; every numeric field must fit the 0..255
	/// range the device allows in its unit.
	/// </summary>
	[Serializable]
	public class ModemDriverParameter : ProtocolParameterBlock
	{
		#region Private Variables

        /// <summary>
        /// Backing field for ModemSetting; null until the getter first runs or a modem is assigned,
        /// and the setter may set it back to null.
        /// </summary>
        private Modem modemSetting;
        /// <summary>
        /// Not range-checked in ValidateData; saved by its enum name.
        /// </summary>
        private DialTypeOption dialType;
        /// <summary>
        /// This and the other second-based spans down to timeBetweenPollsToModem are each checked
        /// against 255 s.
        /// </summary>
        private TimeSpan timeToWaitForDcdAfterDialing;
        private int numberOfRingsUntilAswer;
        private TimeSpan timeToWaitForDcdAfterAnswering;
        private TimeSpan timeToWaitForFirstDataMsg;
        private TimeSpan timeAllowedBetweenDataMsg;
        private TimeSpan timeBetweenPollsToModem;
        private int numberOfRespsBeforeMarkingModemFailed;
        /// <summary>
        /// Checked in 100 ms steps, so the longest accepted value is 25.5 s.
        /// </summary>
        private TimeSpan timeForAckRespToTX;
        /// <summary>
        /// This and timeBetweenSccResets are checked in minutes, up to 255 minutes each.
        /// </summary>
        private TimeSpan timeBetweenDialToneTests;
        private TimeSpan timeBetweenSccResets;
        /// <summary>
        /// Neither flag is validated; both are saved as booleans.
        /// </summary>
        private bool answerOnRedial;
        private bool answerWithListenOnRedial;

        /// <summary>
        /// Each limit is compared in the unit its property is checked in: seconds, minutes, plain
        /// counts, or 100 ms steps for the acknowledgement time.
        /// </summary>
        private const int MaxTimeToWaitForDcdAfterDialing = 255;
        private const int MaxNumberOfRingsUntilAswer = 255;
        private const int MaxTimeToWaitForDcdAfterAnswering = 255;
        private const int MaxTimeToWaitForFirstDataMsg = 255;
        private const int MaxTimeAllowedBetweenDataMsg = 255;
        private const int MaxTimeBetweenPollsToModem = 255;
        private const int MaxNumberOfRespsBeforeMarkingModemFailed = 255;
        private const int MaxTimeForAckRespToTX = 255;
        private const int MaxTimeBetweenDialToneTests = 255;
        private const int MaxTimeBetweenSccResets = 255;

        #endregion Private Variables

        #region Object Properties

        [LocDisplayName("ModemDriverParameter_Display_ModemSetting")]
		[PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("ModemDriverParameter_Description_ModemSetting")]
        [RtuConfigurationBlock("RN*")]
        public Modem ModemSetting
        {
            get
            {
                // Controller is set when the modem is created or assigned; later changes reach it
                // through the Controller override. Display provider, protocol and port are copied
                // on every read, so a modem assigned through the setter is brought into line at
                // the next read.
                if (modemSetting == null)
                {
                    // A new modem gets the current controller straight away, because the
                    // Controller setter only updates a modem that already exists.
                    modemSetting = new Modem();
                    modemSetting.Controller = Controller;
                }
                modemSetting.DisplayProvider = DisplayProvider;
                // Always forces the dial-up protocol, whatever the assigned modem carried.
                modemSetting.PortProtocol = PortProtocol.RtuDialupProtocol;
                // Copied on every read, so the modem carries the Port value current at the time of
                // that read.
                modemSetting.Port = Port;
                return modemSetting;
            }
            set
            {
                // Accepts null; the next getter read then creates a fresh modem with the current
                // controller.
                modemSetting = value;
                if (modemSetting != null)
                    modemSetting.Controller = Controller;
            }
        }

        [LocDisplayName("ModemDriverParameter_Display_DialType")]
        [PropertyOrder(2)]
        [TypeConverter(typeof(DialTypeOptionConverter))]
        [LocDescription("ModemDriverParameter_Description_DialType")]
        [RtuConfigurationBlock("RN*", 22, 1)]
        public DialTypeOption DialType
        {
            get
            {
                return dialType;
            }
            set
            {
                dialType = value;
            }
        }

        /// <summary>
        /// Shown in seconds by TimeSpanInSecondConverter; the stored TimeSpan may hold fractions,
        /// which ValidateData keeps when comparing.
        /// </summary>
        [LocDisplayName("ModemDriverParameter_Display_TimeToWaitForDcdAfterDialing")]
        [PropertyOrder(3)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("ModemDriverParameter_Description_TimeToWaitForDcdAfterDialing")]
        [RtuConfigurationBlock("RN*", 23, 1)]
        public TimeSpan TimeToWaitForDcdAfterDialing
        {
            get
            {
                return timeToWaitForDcdAfterDialing;
            }
            set
            {
                timeToWaitForDcdAfterDialing = value;
            }
        }

        /// <summary>
        /// The ring count is validated as a plain number from 0 to 255; 256 fails.
        /// </summary>
        [LocDisplayName("ModemDriverParameter_Display_NumberOfRingsUntilAswer")]
        [PropertyOrder(4)]
        [LocDescription("ModemDriverParameter_Description_NumberOfRingsUntilAswer")]
        [RtuConfigurationBlock("RN*", 24, 1)]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Aswer")]
        public int NumberOfRingsUntilAswer
        {
            get
            {
                return numberOfRingsUntilAswer;
            }
            set
            {
                numberOfRingsUntilAswer = value;
            }
        }

        [LocDisplayName("ModemDriverParameter_Display_TimeToWaitForDcdAfterAnswering")]
        [PropertyOrder(5)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("ModemDriverParameter_Description_TimeToWaitForDcdAfterAnswering")]
        [RtuConfigurationBlock("RN*", 25, 1)]
        public TimeSpan TimeToWaitForDcdAfterAnswering
        {
            get
            {
                return timeToWaitForDcdAfterAnswering;
            }
            set
            {
                timeToWaitForDcdAfterAnswering = value;
            }
        }

        [LocDisplayName("ModemDriverParameter_Display_TimeToWaitForFirstDataMsg")]
        [PropertyOrder(6)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("ModemDriverParameter_Description_TimeToWaitForFirstDataMsg")]
        [RtuConfigurationBlock("RN*", 26, 1)]
        public TimeSpan TimeToWaitForFirstDataMsg
        {
            get
            {
                return timeToWaitForFirstDataMsg;
            }
            set
            {
                timeToWaitForFirstDataMsg = value;
            }
        }

        [LocDisplayName("ModemDriverParameter_Display_TimeAllowedBetweenDataMsg")]
        [PropertyOrder(7)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("ModemDriverParameter_Description_TimeAllowedBetweenDataMsg")]
        [RtuConfigurationBlock("RN*", 27, 1)]
        public TimeSpan TimeAllowedBetweenDataMsg
        {
            get
            {
                return timeAllowedBetweenDataMsg;
            }
            set
            {
                timeAllowedBetweenDataMsg = value;
            }
        }

        [LocDisplayName("ModemDriverParameter_Display_TimeBetweenPollsToModem")]
        [PropertyOrder(8)]
        [TypeConverter(typeof(TimeSpanInSecondConverter))]
        [LocDescription("ModemDriverParameter_Description_TimeBetweenPollsToModem")]
        [RtuConfigurationBlock("RN*", 28, 1)]
        public TimeSpan TimeBetweenPollsToModem
        {
            get
            {
                return timeBetweenPollsToModem;
            }
            set
            {
                timeBetweenPollsToModem = value;
            }
        }

        /// <summary>
        /// A count of 0 to 255, checked the same way as the ring count.
        /// </summary>
        [LocDisplayName("ModemDriverParameter_Display_NumberOfRespsBeforeMarkingModemFailed")]
        [PropertyOrder(9)]
        [LocDescription("ModemDriverParameter_Description_NumberOfRespsBeforeMarkingModemFailed")]
        [RtuConfigurationBlock("RN*", 29, 1)]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Resps")]
        public int NumberOfRespsBeforeMarkingModemFailed
        {
            get
            {
                return numberOfRespsBeforeMarkingModemFailed;
            }
            set
            {
                numberOfRespsBeforeMarkingModemFailed = value;
            }
        }

        /// <summary>
        /// Edited in 100 ms steps; ValidateData divides the milliseconds by 100 before comparing
        /// with 255.
        /// </summary>
        [LocDisplayName("ModemDriverParameter_Display_TimeForAckRespToTX")]
        [PropertyOrder(10)]
        [TypeConverter(typeof(TimeSpanInHundredMiliSecondConverter))]
        [LocDescription("ModemDriverParameter_Description_TimeForAckRespToTX")]
        [RtuConfigurationBlock("RN*", 30, 1)]
        public TimeSpan TimeForAckRespToTX
        {
            get
            {
                return timeForAckRespToTX;
            }
            set
            {
                timeForAckRespToTX = value;
            }
        }

        /// <summary>
        /// Shown in minutes; the 255 limit is compared with TotalMinutes.
        /// </summary>
        [LocDisplayName("ModemDriverParameter_Display_TimeBetweenDialToneTests")]
        [PropertyOrder(11)]
        [TypeConverter(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("ModemDriverParameter_Description_TimeBetweenDialToneTests")]
        [RtuConfigurationBlock("RN*", 31, 1)]
        public TimeSpan TimeBetweenDialToneTests
        {
            get
            {
                return timeBetweenDialToneTests;
            }
            set
            {
                timeBetweenDialToneTests = value;
            }
        }

        [LocDisplayName("ModemDriverParameter_Display_TimeBetweenSccResets")]
        [PropertyOrder(12)]
        [TypeConverter(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("ModemDriverParameter_Description_TimeBetweenSccResets")]
        [RtuConfigurationBlock("RN*", 32, 1)]
        public TimeSpan TimeBetweenSccResets
        {
            get
            {
                return timeBetweenSccResets;
            }
            set
            {
                timeBetweenSccResets = value;
            }
        }

        /// <summary>
        /// AnswerOnRedial and AnswerWithListenOnRedial carry the same RtuConfigurationBlock
        /// arguments ("RN*", 39, 1).
        /// </summary>
        [LocDisplayName("ModemDriverParameter_Display_AnswerOnRedial")]
        [PropertyOrder(13)]
        [LocDescription("ModemDriverParameter_Description_AnswerOnRedial")]
        [RtuConfigurationBlock("RN*", 39, 1)]
        public bool AnswerOnRedial
        {
            get
            {
                return answerOnRedial;
            }
            set
            {
                answerOnRedial = value;
            }
        }

        [LocDisplayName("ModemDriverParameter_Display_AnswerWithListenOnRedial")]
        [PropertyOrder(14)]
        [LocDescription("ModemDriverParameter_Description_AnswerWithListenOnRedial")]
        [RtuConfigurationBlock("RN*", 39, 1)]
        public bool AnswerWithListenOnRedial
        {
            get
            {
                return answerWithListenOnRedial;
            }
            set
            {
                answerWithListenOnRedial = value;
            }
        }

        /// <summary>
        /// Hidden from the grid by Browsable(false); the getter returns the base value unchanged.
        /// </summary>
        [Browsable(false)]
        public override Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IAlveVikController Controller
        {
            get
            {
                return base.Controller;
            }
            // Passes the new controller to an existing modem so the two stay in step; when no
            // modem exists yet, the getter sets its controller when it creates one.
            set
            {
                // The base value is set first, so a modem created later by the getter also picks
                // up this controller.
                base.Controller = value;
                if (modemSetting != null)
                    modemSetting.Controller = value;
            }
        }

        /// <summary>
        /// Hidden from the grid; nothing in this class assigns it, and it is copied onto the modem
        /// on each ModemSetting read.
        /// </summary>
        [Browsable(false)]
        public SolroviaPort Port { get; set; }

        #endregion Object Properties

        #region AlveVik Methods

        /// <summary>
        /// DialType is saved by enum name, so renaming its members breaks reading of saved data;
        /// TimeSpans are saved as Ticks.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The full type name is written first under "__ClassName", recording which block type
            // wrote these rows.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            // Enum ToString gives the member name, or the number when the value matches no named
            // member.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "DialType", DialType.ToString());
            // One second is 10000000 ticks, so a 60 s wait is written as 600000000.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TimeToWaitForDcdAfterDialing", TimeToWaitForDcdAfterDialing.Ticks);
            // Counts are written as plain integers, unlike the spans.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "NumberOfRingsUntilAswer", NumberOfRingsUntilAswer);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TimeToWaitForDcdAfterAnswering", TimeToWaitForDcdAfterAnswering.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TimeToWaitForFirstDataMsg", TimeToWaitForFirstDataMsg.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TimeAllowedBetweenDataMsg", TimeAllowedBetweenDataMsg.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TimeBetweenPollsToModem", TimeBetweenPollsToModem.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "NumberOfRespsBeforeMarkingModemFailed", NumberOfRespsBeforeMarkingModemFailed);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TimeForAckRespToTX", TimeForAckRespToTX.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TimeBetweenDialToneTests", TimeBetweenDialToneTests.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TimeBetweenSccResets", TimeBetweenSccResets.Ticks);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "AnswerOnRedial", AnswerOnRedial);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "AnswerWithListenOnRedial", AnswerWithListenOnRedial);
            // Goes through the getter, so the modem is brought into line and, if absent, created
            // with defaults before its rows are written under ".ModemSetting".
            ModemSetting.GetPropertiesToSave(propertyPath + ".ModemSetting", propertiesToFill);
        }

        public override bool ValidateData()
        {
            // Stays true unless one branch below runs; on success ErrorMessage is left unchanged.
            bool result = true;
            // Stops at the first failure, and the modem's own errors come first.
            if (!ModemSetting.ValidateData())
            {
                // The modem's message is passed up unchanged.
                ErrorMessage = ModemSetting.ErrorMessage;
                result = false;
            }
            else if (TimeToWaitForDcdAfterDialing.TotalSeconds < 0 || TimeToWaitForDcdAfterDialing.TotalSeconds > MaxTimeToWaitForDcdAfterDialing)
            {
                // Compared in seconds with fractions kept: 255 s passes, 255.5 s fails, and a
                // negative span fails.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("ModemDriverParameter_Error_TimeToWaitForDcdAfterDialing");
                result = false;
            }
            else if (NumberOfRingsUntilAswer < 0 || NumberOfRingsUntilAswer > MaxNumberOfRingsUntilAswer)
            {
                // A plain count: 0 to 255 passes, 256 or -1 fails.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("ModemDriverParameter_Error_NumberOfRingsUntilAswer");
                result = false;
            }
            else if (TimeToWaitForDcdAfterAnswering.TotalSeconds < 0 || TimeToWaitForDcdAfterAnswering.TotalSeconds > MaxTimeToWaitForDcdAfterAnswering)
            {
                // Seconds again, with the same 255 s limit as the wait after dialing.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("ModemDriverParameter_Error_TimeToWaitForDcdAfterAnswering");
                result = false;
            }
            else if (TimeToWaitForFirstDataMsg.TotalSeconds < 0 || TimeToWaitForFirstDataMsg.TotalSeconds > MaxTimeToWaitForFirstDataMsg)
            {
                // Seconds: 4 min 15 s is 255 s and passes, while 4 min 16 s fails.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("ModemDriverParameter_Error_TimeToWaitForFirstDataMsg");
                result = false;
            }
            else if (TimeAllowedBetweenDataMsg.TotalSeconds < 0 || TimeAllowedBetweenDataMsg.TotalSeconds > MaxTimeAllowedBetweenDataMsg)
            {
                // Seconds, up to 255.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("ModemDriverParameter_Error_TimeAllowedBetweenDataMsg");
                result = false;
            }
            else if (TimeBetweenPollsToModem.TotalSeconds < 0 || TimeBetweenPollsToModem.TotalSeconds > MaxTimeBetweenPollsToModem)
            {
                // Seconds, up to 255.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("ModemDriverParameter_Error_TimeBetweenPollsToModem");
                result = false;
            }
            else if (NumberOfRespsBeforeMarkingModemFailed < 0 || NumberOfRespsBeforeMarkingModemFailed > MaxNumberOfRespsBeforeMarkingModemFailed)
            {
                // A count from 0 to 255.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("ModemDriverParameter_Error_NumberOfRespsBeforeMarkingModemFailed");
                result = false;
            }
            else if (TimeForAckRespToTX.TotalMilliseconds < 0 || TimeForAckRespToTX.TotalMilliseconds / 100 > MaxTimeForAckRespToTX)
            {
                // Milliseconds divided by 100: 25.5 s gives 255 and passes, while 25.6 s gives 256
                // and fails.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("ModemDriverParameter_Error_TimeForAckRespToTX");
                result = false;
            }
            else if (TimeBetweenDialToneTests.TotalMinutes < 0 || TimeBetweenDialToneTests.TotalMinutes > MaxTimeBetweenDialToneTests)
            {
                // Minutes: 255 min (4 h 15 min) passes, 256 min fails.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("ModemDriverParameter_Error_TimeBetweenDialToneTests");
                result = false;
            }
            else if (TimeBetweenSccResets.TotalMinutes < 0 || TimeBetweenSccResets.TotalMinutes > MaxTimeBetweenSccResets)
            {
                // Minutes, with the same 255 limit. This is the last check, so DialType and the
                // two redial flags are never checked.
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("ModemDriverParameter_Error_TimeBetweenSccResets");
                result = false;
            }
            // False exactly when one branch above ran and set ErrorMessage.
            return result;
        }
        #endregion AlveVik Methods
    }
}
