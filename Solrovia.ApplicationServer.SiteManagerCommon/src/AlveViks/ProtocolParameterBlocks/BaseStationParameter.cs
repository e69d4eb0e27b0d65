using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using Solrovia.ApplicationServer.Common;
using Solrovia.Exceptions;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
	/// <summary>
	/// Provides base station parameters
	/// </summary>
	[Serializable]
	public class BaseStationParameter : ProtocolParameterBlock
	{
		#region private properties

		/// <summary>
		/// Each timer field holds a TimeSpan, but the limits below are counts of whole seconds, not
		/// TimeSpan values.
		/// </summary>
		private TimeSpan secondaryActivateTimer;
		private TimeSpan tertiaryActivateTimer;
		private TimeSpan sleepTimeBetweenContactCycles;
		private TimeSpan contactSleepWindow;
		private TimeSpan contactResponseTime;
		private int contactRetryCounter;
		private TimeSpan waitingTimeBetweenContact;
		private TimeSpan timeToWaitForResponse;
		private TimeSpan retryCounterForSendingMsg;

		/// <summary>
		/// The two activate timers allow up to 7620 seconds, which is 2 hours and 7 minutes, and
		/// are written to a two-byte slot. All other limits here are 255, which fits a one-byte
		/// slot.
		/// </summary>
		private const int MaxSecondaryActivateTimer = 7620;
		private const int MaxTertiaryActivateTimer = 7620;
		private const int MaxSleepTimeBetweenContactCycles = 255;
		private const int MaxContactSleepWindow = 255;
		private const int MaxContactResponseTime = 255;
		private const int MaxContactRetryCounter = 255;
		private const int MaxWaitingTimeBetweenContact = 255;
		private const int MaxTimeToWaitForResponse = 255;
		private const int MaxRetryCounterForSendingMsg = 255;

		#endregion

		#region properties

		/// <summary>
		/// Maximum time that the base station stays in contact with the RTU after the base station initiated contact via Tertiary
		/// Primary cannot be set using this parameter
		/// </summary>
		[LocDisplayName("BaseStationParameter_Display_SecondaryActivateTimer")]
		[LocCategory("BaseStationParameter_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00:00", ':')]
		[PropertyOrder(1)]
		[TypeConverter(typeof(HourMinSecConverter))]
        [LocDescription("BaseStationParameter_Description_SecondaryActivateTimer")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 94, 2, TimeGranularity = TimeGranularity.Seconds, MaximumValue = MaxSecondaryActivateTimer)]
		public TimeSpan SecondaryActivateTimer
		{
			get
			{
				return secondaryActivateTimer;
			}
			set
			{
				// A rejected value leaves the field unchanged and only reports an error. Zero is
				// rejected too, so this timer must be at least one second.
				if (value.TotalSeconds > 0 && value.TotalSeconds <= MaxSecondaryActivateTimer)
					secondaryActivateTimer = value;
				else
				{
					// ErrorMessage is set even when no DisplayProvider is attached, so callers
					// without a display can still read why the value was refused.
					ErrorMessage = ResourceManagement.ResourceManager.GetString("BaseStationParameter_Error_SecondaryActivateTimer");
					if (DisplayProvider != null)
						DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
				}
			}
		}

		/// <summary>
		/// Maximum time that the base station stays in contact with the RTU after the RTU initiated contact via Tertiary
		/// </summary>
		[LocDisplayName("BaseStationParameter_Display_TertiaryActivateTimer")]
		[LocCategory("AccessSchedule_Category_Miscellaneous", PropertyViewAttributes.TimeFormattedField, "00:00:00", ':')]
		[PropertyOrder(2)]
		[TypeConverter(typeof(HourMinSecConverter))]
		[LocDescription("BaseStationParameter_Description_TertiaryActivateTimer")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 96, 2, TimeGranularity = TimeGranularity.Seconds, MaximumValue = MaxTertiaryActivateTimer)]
		public TimeSpan TertiaryActivateTimer
		{
			get
			{
				return tertiaryActivateTimer;
			}
			set
			{
				// This uses the same rule as the secondary timer. The value must be above zero and
				// at most 7620 seconds, otherwise the old value stays.
				if (value.TotalSeconds > 0 && value.TotalSeconds <= MaxTertiaryActivateTimer)
					tertiaryActivateTimer = value;
				else
				{
					ErrorMessage = ResourceManagement.ResourceManager.GetString("BaseStationParameter_Error_TertiaryActivateTimer");
					if (DisplayProvider != null)
						DisplayProvider.DisplayError(new SolroviaException(ErrorMessage));
				}
			}
		}

		/// <summary>
		/// The time the RTU will wait after finishing contact with the previous base station and before initiating 
		/// contact with a different base station.
		/// </summary>
		[LocDisplayName("BaseStationParameter_Display_SleepTimeBetweenContactCycles")]
		[PropertyOrder(3)]
		[TypeConverter(typeof(TimeSpanInSecondConverter))]
		[LocDescription("BaseStationParameter_Description_SleepTimeBetweenContactCycles")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 85, 1)]
		public TimeSpan SleepTimeBetweenContactCycles
		{
			get
			{
				return sleepTimeBetweenContactCycles;
			}
			set
			{
				// No range check happens on set. The 0 to 255 second limit is enforced only later,
				// in ValidateData.
				sleepTimeBetweenContactCycles = value;
			}
		}

		/// <summary>
		/// The time the RTU will wait following sending an SMS before switching to listening for an incoming message or call.
		/// </summary>
		[LocDisplayName("BaseStationParameter_Display_ContactSleepWindow")]
		[PropertyOrder(4)]
		[TypeConverter(typeof(TimeSpanInSecondConverter))]
		[LocDescription("BaseStationParameter_Description_ContactSleepWindow")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 86, 1)]
		public TimeSpan ContactSleepWindow
		{
			get
			{
				return contactSleepWindow;
			}
			set
			{
				contactSleepWindow = value;
			}
		}

		/// <summary>
		/// The amount of time the RTU will sit listening for a response to the SMS before returning to sleep.
		/// </summary>
		[LocDisplayName("BaseStationParameter_Display_ContactResponseTime")]
		[PropertyOrder(5)]
		[TypeConverter(typeof(TimeSpanInSecondConverter))]
		[LocDescription("BaseStationParameter_Description_ContactResponseTime")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 87, 1)]
		public TimeSpan ContactResponseTime
		{
			get
			{
				return contactResponseTime;
			}
			set
			{
				contactResponseTime = value;
			}
		}

		/// <summary>
		/// The number of times the RTU will retry connecting with the current NMS/base station.
		/// </summary>
		[LocDisplayName("BaseStationParameter_Display_ContactRetryCounter")]
		[PropertyOrder(6)]
		[LocDescription("BaseStationParameter_Description_ContactRetryCounter")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 88, 1)]
		public int ContactRetryCounter
		{
			get
			{
				return contactRetryCounter;
			}
			set
			{
				// Any int is accepted here, including negative values. ValidateData rejects
				// anything outside 0 to 255.
				contactRetryCounter = value;
			}
		}

		/// <summary>
		/// The time it will wait before sending another SMS/Call to the base station if no response was received.
		/// The wait time will only restart when no SMS responses or incoming SMS are received.
		/// </summary>
		[LocDisplayName("BaseStationParameter_Display_WaitingTimeBetweenContact")]
		[PropertyOrder(7)]
		[TypeConverter(typeof(TimeSpanInSecondConverter))]
		[LocDescription("BaseStationParameter_Description_WaitingTimeBetweenContact")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 89, 1)]
		public TimeSpan WaitingTimeBetweenContact
		{
			get
			{
				return waitingTimeBetweenContact;
			}
			set
			{
				waitingTimeBetweenContact = value;
			}
		}

		/// <summary>
		/// The maximum time the RTU will wait for a response from the base station.
		/// </summary>
		[LocDisplayName("BaseStationParameter_Display_TimeToWaitForResponse")]
		[PropertyOrder(8)]
		[TypeConverter(typeof(TimeSpanInSecondConverter))]
		[LocDescription("BaseStationParameter_Description_TimeToWaitForResponse")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 90, 1)]
		public TimeSpan TimeToWaitForResponse
		{
			get
			{
				return timeToWaitForResponse;
			}
			set
			{
				timeToWaitForResponse = value;
			}
		}

		/// <summary>
		/// The number of SMS/calls the RTU will retry sending to the specific base station.
		/// </summary>
		[LocDisplayName("BaseStationParameter_Display_RetryCounterForSendingMsg")]
		[PropertyOrder(9)]
		[TypeConverter(typeof(TimeSpanInSecondConverter))]
		[LocDescription("BaseStationParameter_Description_RetryCounterForSendingMsg")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 91, 1)]
		public TimeSpan RetryCounterForSendingMsg
		{
			get
			{
				return retryCounterForSendingMsg;
			}
			set
			{
				// This retry count is held as a TimeSpan and limited by its total seconds, so a
				// count of 3 is stored as a 3 second span.
				retryCounterForSendingMsg = value;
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
		  // The class name row comes first so that the saved rows record which subclass they came
		  // from.
		  AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);

		  // Time values are saved as ticks, at 10,000,000 ticks per second. For example, 94
		  // seconds is saved as 940,000,000.
		  AddPropertyValue(propertiesToFill, propertyPath, "SecondaryActivateTimer", SecondaryActivateTimer.Ticks);
		  AddPropertyValue(propertiesToFill, propertyPath, "TertiaryActivateTimer", TertiaryActivateTimer.Ticks);
		  AddPropertyValue(propertiesToFill, propertyPath, "SleepTimeBetweenContactCycles", SleepTimeBetweenContactCycles.Ticks);
		  AddPropertyValue(propertiesToFill, propertyPath, "ContactSleepWindow", ContactSleepWindow.Ticks);
		  AddPropertyValue(propertiesToFill, propertyPath, "ContactResponseTime", ContactResponseTime.Ticks);
		  // The contact retry counter is the only value in this block that is saved as a plain int
		  // rather than as ticks.
		  AddPropertyValue(propertiesToFill, propertyPath, "ContactRetryCounter", ContactRetryCounter);
		  AddPropertyValue(propertiesToFill, propertyPath, "WaitingTimeBetweenContact", WaitingTimeBetweenContact.Ticks);
		  AddPropertyValue(propertiesToFill, propertyPath, "TimeToWaitForResponse", TimeToWaitForResponse.Ticks);
		  AddPropertyValue(propertiesToFill, propertyPath, "RetryCounterForSendingMsg", RetryCounterForSendingMsg.Ticks);
		}

		/// <summary>
		/// Validate the user provided data
        /// </summary>
        /// <returns>true is data valid, false otherwise</returns>
		public override bool ValidateData()
		{
			// Validate SecondaryActivateTimer
			bool bValidated = true;

			// The checks run in a fixed order and stop at the first failure, so ErrorMessage only
			// ever describes one problem. The activate timers must be above zero, while the
			// one-byte values below may be zero.
			if (SecondaryActivateTimer.TotalSeconds <= 0 || SecondaryActivateTimer.TotalSeconds > MaxSecondaryActivateTimer)
			{
				ErrorMessage = ResourceManagement.ResourceManager.GetString("BaseStationParameter_Error_SecondaryActivateTimer");
				return false;
			}
			
			if (TertiaryActivateTimer.TotalSeconds <= 0 || TertiaryActivateTimer.TotalSeconds > MaxTertiaryActivateTimer)
			{
				ErrorMessage = ResourceManagement.ResourceManager.GetString("BaseStationParameter_Error_TertiaryActivateTimer");
				return false;
			}
			
			// Validate SleepTimeBetweenContactCycles
			if (SleepTimeBetweenContactCycles.TotalSeconds < 0 || SleepTimeBetweenContactCycles.TotalSeconds > MaxSleepTimeBetweenContactCycles)
			{
				ErrorMessage = ResourceManagement.ResourceManager.GetString("BaseStationParameter_Error_SleepTimeBetweenContactCycles");
				return false;
			}
			
			// Validate ContactSleepWindow
			if (ContactSleepWindow.TotalSeconds < 0 || ContactSleepWindow.TotalSeconds > MaxContactSleepWindow)
			{
				ErrorMessage = ResourceManagement.ResourceManager.GetString("BaseStationParameter_Error_ContactSleepWindow");
				return false;
			}

			// Validate ContactResponseTime
			if (ContactResponseTime.TotalSeconds < 0 || ContactResponseTime.TotalSeconds > MaxContactResponseTime)
			{
				ErrorMessage = ResourceManagement.ResourceManager.GetString("BaseStationParameter_Error_ContactResponseTime");
				return false;
			}

			// Validate ContactRetryCounter
			if (ContactRetryCounter < 0 || ContactRetryCounter > MaxContactRetryCounter)
			{
				ErrorMessage = ResourceManagement.ResourceManager.GetString("BaseStationParameter_Error_ContactRetryCounter");
				return false;
			}

			// Validate WaitingTimeBetweenContact
			if (WaitingTimeBetweenContact.TotalSeconds < 0 || WaitingTimeBetweenContact.TotalSeconds > MaxWaitingTimeBetweenContact)
			{
				ErrorMessage = ResourceManagement.ResourceManager.GetString("BaseStationParameter_Error_WaitingTimeBetweenContact");
				return false;
			}

			// Validate TimeToWaitForResponse
			if (TimeToWaitForResponse.TotalSeconds < 0 || TimeToWaitForResponse.TotalSeconds > MaxTimeToWaitForResponse)
			{
				ErrorMessage = ResourceManagement.ResourceManager.GetString("BaseStationParameter_Error_TimeToWaitForResponse");
				return false;
			}

			// Validate RetryCounterForSendingMsg
			if (RetryCounterForSendingMsg.TotalSeconds < 0 || RetryCounterForSendingMsg.TotalSeconds > MaxRetryCounterForSendingMsg)
			{
				ErrorMessage = ResourceManagement.ResourceManager.GetString("BaseStationParameter_Error_RetryCounterForSendingMsg");
				return false;
			}

			// Every check has passed by this point, and bValidated is still true.
			return bValidated;
		}

		#endregion
		
	} /*	 *** CLASS BaseStationParameter ***	*/
}
