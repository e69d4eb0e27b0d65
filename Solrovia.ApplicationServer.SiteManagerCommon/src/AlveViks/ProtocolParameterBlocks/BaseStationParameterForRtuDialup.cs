using System;
using System.Data;
using Solrovia.ApplicationServer.Common;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
	/// <summary>
	/// Provides the parameter for base station with RTU that support dialup
	/// </summary>
	[Serializable]
	public class BaseStationParameterForRtuDialup : BaseStationParameter
	{
		#region private properties
		/// <summary>
		/// This count has no range check in ValidateData. Only the base timers and the dialback
		/// block are validated.
		/// </summary>
		private int numberOfNonImportantAlarmsToActivateDialup;
		private DialbackParameter dialbackParameterSetting;
		private bool doDialToneTestAtMidnight;
		private bool multipleAlarmReportsCapableSiaReceiver;
		private bool applyMsgFilterBeforeDialup;
		private bool createAlarmMsgQueueWhileReporting;
		private bool createAccessControlQueueWhileReporting;
		#endregion

		#region public properties

		/// <summary>
		/// The number of non-important alarms that will trigger the initiation of a dialup connection.
		/// </summary>
		[LocDisplayName("BaseStationParameterForRtuDialup_Display_NumberOfNonImportantAlarmsToActivateDialup")]
		[PropertyOrder(10)]
		[LocDescription("BaseStationParameterForRtuDialup_Description_NumberOfNonImportantAlarmsToActivateDialup")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 92, 1)]
		public int NumberOfNonImportantAlarmsToActivateDialup
		{
			get
			{
				return numberOfNonImportantAlarmsToActivateDialup;
			}
			set
			{
				numberOfNonImportantAlarmsToActivateDialup = value;
			}
		}

		/// <summary>
		/// The dialback parameter
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dialback")]
		[LocDisplayName("BaseStationParameterForRtuDialup_Display_DialbackParameterSetting")]
		[PropertyOrder(11)]
		[LocDescription("BaseStationParameterForRtuDialup_Description_DialbackParameterSetting")]
		[MainProperty(false)]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18")]
		public DialbackParameter DialbackParameterSetting
		{
			get
			{
				// The dialback block is created on first read, so this getter never returns null.
				// Reads after a null has been assigned also get a new default block.
				if (dialbackParameterSetting == null)
					dialbackParameterSetting = new DialbackParameter();
				// The current DisplayProvider is copied to the dialback block on every read, so it
				// stays in step if the provider changes after the block is created.
				dialbackParameterSetting.DisplayProvider = DisplayProvider;
				return dialbackParameterSetting;
			}
			set
			{
				dialbackParameterSetting = value;
			}
		}

		/// <summary>
		/// Specifies whether dial tone test will be performed at midnight. If dial tone test fails, hammering will initiate the support
		/// of dial tone test fail alarm
		/// </summary>
		[LocDisplayName("BaseStationParameterForRtuDialup_Display_DoDialToneTestAtMidnight")]
		[PropertyOrder(12)]
		[LocDescription("BaseStationParameterForRtuDialup_Description_DoDialToneTestAtMidnight")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 84, 1)]
		public bool DoDialToneTestAtMidnight
		{
			get
			{
				return doDialToneTestAtMidnight;
			}
			set
			{
				doDialToneTestAtMidnight = value;
			}
		}

		/// <summary>
		/// Specifies whether to process a SIA Alarm Report with multiple accounts as multiple alarm reports or only the first account.
		/// </summary>
		[LocDisplayName("BaseStationParameterForRtuDialup_Display_MultipleAlarmReportsCapableSiaReceiver")]
		[PropertyOrder(13)]
		[LocDescription("BaseStationParameterForRtuDialup_Description_MultipleAlarmReportsCapableSiaReceiver")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 84, 1)]
		public bool MultipleAlarmReportsCapableSiaReceiver
		{
			get
			{
				return multipleAlarmReportsCapableSiaReceiver;
			}
			set
			{
				multipleAlarmReportsCapableSiaReceiver = value;
			}
		}

		/// <summary>
		/// Specifies whether to apply message filter settings before dialup.
		/// </summary>
		[LocDisplayName("BaseStationParameterForRtuDialup_Display_ApplyMsgFilterBeforeDialup")]
		[PropertyOrder(14)]
		[LocDescription("BaseStationParameterForRtuDialup_Description_ApplyMsgFilterBeforeDialup")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 84, 1)]
		public bool ApplyMsgFilterBeforeDialup
		{
			get
			{
				return applyMsgFilterBeforeDialup;
			}
			set
			{
				applyMsgFilterBeforeDialup = value;
			}
		}

		/// <summary>
		/// Queues alarm msg while dialing up.
		/// </summary>
		[LocDisplayName("BaseStationParameterForRtuDialup_Display_CreateAlarmMsgQueueWhileReporting")]
		[PropertyOrder(15)]
		[LocDescription("BaseStationParameterForRtuDialup_Description_CreateAlarmMsgQueueWhileReporting")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 84, 1)]
		public bool CreateAlarmMsgQueueWhileReporting
		{
			get
			{
				return createAlarmMsgQueueWhileReporting;
			}
			set
			{
				createAlarmMsgQueueWhileReporting = value;
			}
		}

		/// <summary>
		/// Queues access control msg while dialing up.
		/// </summary>
		[LocDisplayName("BaseStationParameterForRtuDialup_Display_CreateAccessControlQueueWhileReporting")]
		[PropertyOrder(16)]
		[LocDescription("BaseStationParameterForRtuDialup_Description_CreateAccessControlQueueWhileReporting")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 84, 1)]
		public bool CreateAccessControlQueueWhileReporting
		{
			get
			{
				return createAccessControlQueueWhileReporting;
			}
			set
			{
				createAccessControlQueueWhileReporting = value;
			}
		}
		#endregion //properties

		#region public methods

		/// <summary>
		/// Gets the property(s) of the alvevik for saving to a database.
		/// </summary>
		/// <param name="propertyPath">The prefix of the constructed properties</param>
		/// <param name="propertiesToFill">The object that the implementing method needs to fill in with the property values and information required.</param>
		public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
		{
		  // This duplicates the base class rows, just as the UDP/TCP subclass does. New base class
		  // fields must be added here too.
		  AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
		  AddPropertyValue(propertiesToFill, propertyPath, "SecondaryActivateTimer", SecondaryActivateTimer.Ticks);
		  AddPropertyValue(propertiesToFill, propertyPath, "TertiaryActivateTimer", TertiaryActivateTimer.Ticks);
		  AddPropertyValue(propertiesToFill, propertyPath, "SleepTimeBetweenContactCycles", SleepTimeBetweenContactCycles.Ticks);
		  AddPropertyValue(propertiesToFill, propertyPath, "ContactSleepWindow", ContactSleepWindow.Ticks);
		  AddPropertyValue(propertiesToFill, propertyPath, "ContactResponseTime", ContactResponseTime.Ticks);
		  AddPropertyValue(propertiesToFill, propertyPath, "ContactRetryCounter", ContactRetryCounter);
		  AddPropertyValue(propertiesToFill, propertyPath, "WaitingTimeBetweenContact", WaitingTimeBetweenContact.Ticks);
		  AddPropertyValue(propertiesToFill, propertyPath, "TimeToWaitForResponse", TimeToWaitForResponse.Ticks);
		  AddPropertyValue(propertiesToFill, propertyPath, "RetryCounterForSendingMsg", RetryCounterForSendingMsg.Ticks);
		  AddPropertyValue(propertiesToFill, propertyPath, "NumberOfNonImportantAlarmsToActivateDialup", NumberOfNonImportantAlarmsToActivateDialup);
		  AddPropertyValue(propertiesToFill, propertyPath, "DoDialToneTestAtMidnight", DoDialToneTestAtMidnight);
		  AddPropertyValue(propertiesToFill, propertyPath, "MultipleAlarmReportsCapableSiaReceiver", MultipleAlarmReportsCapableSiaReceiver);
		  AddPropertyValue(propertiesToFill, propertyPath, "ApplyMsgFilterBeforeDialup", ApplyMsgFilterBeforeDialup);
		  AddPropertyValue(propertiesToFill, propertyPath, "CreateAlarmMsgQueueWhileReporting", CreateAlarmMsgQueueWhileReporting);
		  AddPropertyValue(propertiesToFill, propertyPath, "CreateAccessControlQueueWhileReporting", CreateAccessControlQueueWhileReporting);

		  // The dialback block writes its own rows under the ".DialbackParameterSetting" path
		  // suffix. It goes through the getter, so a block that is still unset is saved with its
		  // defaults.
		  DialbackParameterSetting.GetPropertiesToSave(propertyPath + ".DialbackParameterSetting", propertiesToFill);
		}

		/// <summary>
		/// Validate the user provided data
		/// </summary>
		/// <returns>true is data valid, false otherwise</returns>
		public override bool ValidateData()
		{
			// Validate base timer information
			if (!base.ValidateData())
			{
				// The message set by the base validation is left in ErrorMessage for the caller.
				return false;
			}

			// Validate DialbackParameterSetting
			if (!DialbackParameterSetting.ValidateData())
			{
				// The dialback block's own message is copied up, so callers only need to read
				// ErrorMessage on this object.
				ErrorMessage = DialbackParameterSetting.ErrorMessage;
				return false;
			}

			// This returns true only when the base checks and the dialback block's validation have
			// both passed.
			return true;
		}

		#endregion
	} /*	 *** CLASS BaseStationParameterForRtuDialup ***	*/
}
