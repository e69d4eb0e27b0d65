/*
 * Holds a dial-up protocol's configuration as three nested levels: link, application and base
 * station. Each level is created the first time its property is read. Every getter copies this
 * instance's DisplayProvider into its level on each read. The link level also gets the drop-down
 * list and Port on each read, and it gets Controller when it is created and again whenever
 * Controller is set here. Saving writes the class name and then lets each level write its entries
 * under a dotted path. Validation stops at the first level that fails. DefaultSetting writes fixed
 * values into every level and, when a controller is present, picks the modem type from the
 * controller's modem-string table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;


namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable]
    public class RtuDialupProtocol : SolroviaDefinedProtocol
    {
        private LinkLevelDialupProtocol linkLevel;

        [LocDisplayName("RtuDialupProtocol_Display_LinkLevel")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("RtuDialupProtocol_Description_LinkLevel")]
        [RtuConfigurationBlock("RN*")]
        public LinkLevelDialupProtocol LinkLevel
        {
            get
            {
                if (linkLevel == null)
                { 
                    linkLevel = new LinkLevelDialupProtocol();
                    // Controller is copied only when the level is created here. Later changes
                    // reach an existing level through the Controller setter override, and a level
                    // assigned through the setter keeps its own Controller until Controller is
                    // next set.
                    linkLevel.Controller = Controller;
                }

                // These three are copied on every read, so assigning Port or the providers on this
                // object takes effect at the next LinkLevel access.
                linkLevel.SelectionListForDropDown = SelectionListForDropDown;
                linkLevel.DisplayProvider = DisplayProvider;
                linkLevel.Port = Port;

                return linkLevel;
            }
            set { linkLevel = value; }
        }

        private ApplicationLevelNipProtocol applicationLevel;
        
        [LocDisplayName("UdpTcpOverIPProtocol_Display_ApplicationLevel")]
        [PropertyOrder(2)]
        [LocDescription("UdpTcpOverIPProtocol_Description_ApplicationLevel")]
        [MainProperty(false)]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]
        public ApplicationLevelNipProtocol ApplicationLevel
        {
            get
            {
                // This level receives only DisplayProvider; it gets neither the drop-down list,
                // the Port nor the Controller.
                if(applicationLevel == null) applicationLevel = new ApplicationLevelNipProtocol();
                applicationLevel.DisplayProvider = DisplayProvider;
                return applicationLevel;
            }                
            set { applicationLevel = value; }
        }

        private BaseStationLevelDialupConnection baseStationLevel;
        
        [LocDisplayName("RtuDialupProtocol_Display_BaseStationLevel")]
        [PropertyOrder(3)]
        [LocDescription("RtuDialupProtocol_Description_BaseStationLevel")]
        [MainProperty(false)]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN18")]
        public BaseStationLevelDialupConnection BaseStationLevel
        {
            get
            {
                // Like the application level, this level is created on first read and receives
                // only DisplayProvider.
                if(baseStationLevel == null) baseStationLevel = new BaseStationLevelDialupConnection();
                baseStationLevel.DisplayProvider = DisplayProvider;
                return baseStationLevel;
            }
            set { baseStationLevel = value; }
        }

        [Browsable(false)]
        public override IAlveVikController Controller
        {
            get { return base.Controller; }
            set
            {
                base.Controller = value;

                // If the link level has not been created yet, there is nothing to update; the
                // getter copies Controller when it creates the level. The application and base
                // station levels are never given the controller.
                if (linkLevel != null)
                {
                    linkLevel.Controller = value;
                }
            }
        }

        /// <summary>
        /// Hidden from the property browser; here its only use is being copied into the link level
        /// on each LinkLevel read.
        /// </summary>
        [Browsable(false)]
        public SolroviaPort Port { get; set; }

        #region Overrides of AlveVik

        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // Each level is reached through its getter, so a level never read before is created
            // with its constructed state and then saved. For a path "P" the entries go under
            // "P.LinkLevel", "P.ApplicationLevel" and "P.BaseStationLevel".
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            LinkLevel.GetPropertiesToSave(propertyPath + ".LinkLevel", propertiesToFill);
            ApplicationLevel.GetPropertiesToSave(propertyPath + ".ApplicationLevel", propertiesToFill);
            BaseStationLevel.GetPropertiesToSave(propertyPath + ".BaseStationLevel", propertiesToFill);
        }

        public override bool ValidateData()
        {
            bool valid = true;

            // In this else-if chain only the first failing level is reported, and the later levels
            // are not validated at all. If both the link and base station levels are invalid,
            // ErrorMessage holds the link level's message and BaseStationLevel.ValidateData is
            // never called.
            if (!LinkLevel.ValidateData())
            {
                valid = false;
                ErrorMessage = LinkLevel.ErrorMessage;
            }
            else if (!ApplicationLevel.ValidateData())
            {
                valid = false;
                ErrorMessage = ApplicationLevel.ErrorMessage;
            }
            else if (!BaseStationLevel.ValidateData())
            {
                valid = false;
                ErrorMessage = BaseStationLevel.ErrorMessage;
            }

            return valid;
        }

        #endregion
        
        public override void DefaultSetting()
        {
            // The link defaults are 1200 baud, 8 data bits, 1 stop bit and no parity, over RS-422.
            LinkLevel.DialupParmSetting.ConfigParameter.BaudRateSetting = 1200;
            LinkLevel.DialupParmSetting.ConfigParameter.NumberOfDataBitSetting = 8;
            LinkLevel.DialupParmSetting.ConfigParameter.NumberOfStopBitSetting = 1;
            LinkLevel.DialupParmSetting.ConfigParameter.ParitySetting = ParityOption.None;
            LinkLevel.DialupParmSetting.ConfigParameter.ReceiveBufferSize = 16;
            LinkLevel.DialupParmSetting.ConfigParameter.MaximumIdleTime = 10;
            LinkLevel.DialupParmSetting.ConfigParameter.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS422;
            LinkLevel.DialupParmSetting.ConfigParameter.EncodingMode = 0;
            LinkLevel.DialupParmSetting.DluPhoneNumber = string.Empty;
            LinkLevel.DialupParmSetting.EnablePreDialDigits = false;
            LinkLevel.DialupParmSetting.PreDialDigits = string.Empty;
            // A 50-second response timeout; three missed responses take the connection offline.
            LinkLevel.DialupParmSetting.MsgResponseTimeoutTime = new TimeSpan(0, 0, 50);
            LinkLevel.DialupParmSetting.MaxNumberOfNoResponsesBeforeOffline = 3;
            LinkLevel.DialupParmSetting.MaxNumberOfInvalidPollsBeforeOffline = 0;
            LinkLevel.DialupParmSetting.ListenInTime = new TimeSpan(0, 3, 0);
            // TimeSpan(days, hours, minutes, seconds, milliseconds), so the wait for dial tone is
            // 1200 ms, or 1.2 seconds.
            LinkLevel.DialupParmSetting.WaitForDialToneTime = new TimeSpan(0, 0, 0, 0, 1200);
            LinkLevel.DialupParmSetting.StrictContactIdHandshaking = false;
            LinkLevel.ModemDriver.ModemSetting.ModemStringToUse = ModemStringType.One;
            // Set to 0 first so the field still has a value when there is no controller or no row
            // matches below.
            LinkLevel.ModemDriver.ModemSetting.ModemType = 0;

            if(Controller != null)
            {
                // DataTable.Select filters the controller's modem-string table on TypeId = 0, and
                // the first match's Id becomes the modem type. The Id column must hold Int64
                // values, because unboxing to long fails for any other type.
                var rows = Controller.GetModemString().Select("TypeId = 0");
                if(rows.Length > 0) LinkLevel.ModemDriver.ModemSetting.ModemType = (long)rows[0]["Id"];
            }

            LinkLevel.ModemDriver.ModemSetting.ForceDownloadModemString = false;
            LinkLevel.ModemDriver.DialType = DialTypeOption.ToneDial;
            LinkLevel.ModemDriver.TimeToWaitForDcdAfterDialing = new TimeSpan(0, 0, 70);
            LinkLevel.ModemDriver.NumberOfRingsUntilAswer = 2;
            LinkLevel.ModemDriver.TimeToWaitForDcdAfterAnswering = new TimeSpan(0, 0, 70);
            LinkLevel.ModemDriver.TimeToWaitForFirstDataMsg = new TimeSpan(0, 0, 15);
            LinkLevel.ModemDriver.TimeAllowedBetweenDataMsg = new TimeSpan(0, 0, 60);
            LinkLevel.ModemDriver.TimeBetweenPollsToModem = new TimeSpan(0, 0, 10);
            LinkLevel.ModemDriver.NumberOfRespsBeforeMarkingModemFailed = 3;
            // 6000 ms is six seconds; the other modem waits are 70, 15, 60 and 10 seconds, with
            // five-minute gaps between dial-tone tests and between SCC resets.
            LinkLevel.ModemDriver.TimeForAckRespToTX = new TimeSpan(0, 0, 0, 0, 6000);
            LinkLevel.ModemDriver.TimeBetweenDialToneTests = new TimeSpan(0, 5, 0);
            LinkLevel.ModemDriver.TimeBetweenSccResets = new TimeSpan(0, 5, 0);
            LinkLevel.ModemDriver.AnswerOnRedial = false;
            LinkLevel.ModemDriver.AnswerWithListenOnRedial = false;
            // Application-level retries are 5 seconds apart, with a 30-second sleep between
            // retries.
            ApplicationLevel.Emcs.TimeBetweenRetries = new TimeSpan(0, 0, 5);
            ApplicationLevel.Emcs.SleepTimeBetweenRetries = new TimeSpan(0, 0, 30);
            // Both the normal and the disaster transmission protocol start as Unused, and every
            // number and pre- or post-dial string starts empty.
            BaseStationLevel.TelephoneNumberSetting.TransmissionProtocol = TransmissionProtocolOption.Unused;
            BaseStationLevel.TelephoneNumberSetting.Comms1 = string.Empty;
            BaseStationLevel.TelephoneNumberSetting.Alarm1 = string.Empty;
            BaseStationLevel.TelephoneNumberSetting.PreDialNumber1 = string.Empty;
            BaseStationLevel.TelephoneNumberSetting.PostDialNumber1 = string.Empty;
            BaseStationLevel.TelephoneNumberSetting.Comms2 = string.Empty;
            BaseStationLevel.TelephoneNumberSetting.Alarm2 = string.Empty;
            BaseStationLevel.TelephoneNumberSetting.PreDialNumber2 = string.Empty;
            BaseStationLevel.TelephoneNumberSetting.PostDialNumber2 = string.Empty;
            BaseStationLevel.TelephoneNumberSetting.DisasterTransmissionProtocol = TransmissionProtocolOption.Unused;
            BaseStationLevel.TelephoneNumberSetting.Disaster1 = string.Empty;
            BaseStationLevel.TelephoneNumberSetting.Disaster2 = string.Empty;
            BaseStationLevel.TelephoneNumberSetting.PreDialDisaster = string.Empty;
            BaseStationLevel.TelephoneNumberSetting.PostDialDisaster = string.Empty;
            // The secondary and tertiary activate timers are each one minute; the contact timing
            // values that follow are in seconds.
            BaseStationLevel.BaseStationParameter.SecondaryActivateTimer = new TimeSpan(0, 1, 0);
            BaseStationLevel.BaseStationParameter.TertiaryActivateTimer = new TimeSpan(0, 1, 0);
            BaseStationLevel.BaseStationParameter.SleepTimeBetweenContactCycles = new TimeSpan(0, 0, 15);
            BaseStationLevel.BaseStationParameter.ContactSleepWindow = new TimeSpan(0, 0, 10);
            BaseStationLevel.BaseStationParameter.ContactResponseTime = new TimeSpan(0, 0, 10);
            BaseStationLevel.BaseStationParameter.ContactRetryCounter = 3;
            BaseStationLevel.BaseStationParameter.WaitingTimeBetweenContact = new TimeSpan(0, 0, 35);
            BaseStationLevel.BaseStationParameter.TimeToWaitForResponse = new TimeSpan(0, 0, 20);
            BaseStationLevel.BaseStationParameter.RetryCounterForSendingMsg = new TimeSpan(0, 0, 3);
            BaseStationLevel.BaseStationParameter.NumberOfNonImportantAlarmsToActivateDialup = 30;
            // Dialback is disabled by default, with type DialupType5, a zero dialback time and no
            // random offset.
            BaseStationLevel.BaseStationParameter.DialbackParameterSetting.EnableDialback = false;
            BaseStationLevel.BaseStationParameter.DialbackParameterSetting.DialupType = DialupTypeOption.DialupType5;
            BaseStationLevel.BaseStationParameter.DialbackParameterSetting.DialbackTime = new TimeSpan(0, 0, 0);
            BaseStationLevel.BaseStationParameter.DialbackParameterSetting.RandomTimeBetweenTimeSpecifiedAndPlusMinus30Mins = false;
            BaseStationLevel.BaseStationParameter.DoDialToneTestAtMidnight = false;
            // Of the closing flags, only multiple alarm reports and filtering messages before
            // dial-up are on; the midnight dial-tone test and both queues are off.
            BaseStationLevel.BaseStationParameter.MultipleAlarmReportsCapableSiaReceiver = true;
            BaseStationLevel.BaseStationParameter.ApplyMsgFilterBeforeDialup = true;
            BaseStationLevel.BaseStationParameter.CreateAlarmMsgQueueWhileReporting = false;
            BaseStationLevel.BaseStationParameter.CreateAccessControlQueueWhileReporting = false;
        }
    }
}
