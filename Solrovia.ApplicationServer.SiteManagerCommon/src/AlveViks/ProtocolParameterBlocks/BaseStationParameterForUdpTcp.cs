using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
	/// <summary>
	/// Provides base station parameters for udp tcp type base station
	/// </summary>
	[Serializable]
	public class BaseStationParameterForUdpTcp : BaseStationParameter
	{
		#region private properties

		/// <summary>
		/// The heartbeat wait is limited to 0 to 255 seconds, but only in ValidateData. Its setter
		/// accepts any value.
		/// </summary>
		private TimeSpan waitingTimeForNewHeartbeat;
		private bool queueNonImportantAlarms;
		private bool useTcpForBaseStationConnection;
		private bool enableRijndaelMac;
		/// <summary>
		/// The None method combined with the MAC enabled never comes from the EnableRijndaelMac
		/// setter. However, the RijndaelDataEncryption setter can still set None afterwards.
		/// </summary>
		private RijndaelDataEncryptionMethod rijndaelDataEncryption;

		private const int MaxWaitingTimeForNewHeartbeat = 255;

		#endregion

		#region properties

		/// <summary>
		/// The amount of seconds an RTU will wait to get a new heartbeat before it dials the Base Station again
		/// </summary>
		[LocDisplayName("BaseStationParameterForUdpTcp_Display_WaitingTimeForNewHeartbeat")]
		[PropertyOrder(10)]
		[TypeConverter(typeof(TimeSpanInSecondConverter))]
		[LocDescription("BaseStationParameterForUdpTcp_Description_WaitingTimeForNewHeartbeat")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 92, 1)]
		public TimeSpan WaitingTimeForNewHeartbeat
		{
			get
			{
				return waitingTimeForNewHeartbeat;
			}
			set
			{
				// There is no range check here. See MaxWaitingTimeForNewHeartbeat in ValidateData.
				waitingTimeForNewHeartbeat = value;
			}
		}

		/// <summary>
		/// Queue non-important alarm data while the RTU is reporting to the base station
		/// </summary>
		[LocDisplayName("BaseStationParameterForUdpTcp_Display_QueueNonImportantAlarms")]
		[PropertyOrder(11)]
		[LocDescription("BaseStationParameterForUdpTcp_Description_QueueNonImportantAlarms")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 84, 1)]
		public bool QueueNonImportantAlarms
		{
			get
			{
				return queueNonImportantAlarms;
			}
			set
			{
				queueNonImportantAlarms = value;
			}
		}

		/// <summary>
		/// Use TCP for Base Station Connection
		/// </summary>
		[LocDisplayName("BaseStationParameterForUdpTcp_Display_UseTcpForBaseStationConnection")]
		[PropertyOrder(12)]
		[LocDescription("BaseStationParameterForUdpTcp_Description_UseTcpForBaseStationConnection")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 84, 1)]
		public bool UseTcpForBaseStationConnection
		{
			get
			{
				return useTcpForBaseStationConnection;
			}
			set
			{
				useTcpForBaseStationConnection = value;
			}
		}

		/// <summary>
		/// Whether to enable Rijndael Mac
		/// </summary>
		[LocDisplayName("BaseStationParameterForUdpTcp_Display_EnableRijndaelMac")]
		[PropertyOrder(13)]
		[RefreshProperties(RefreshProperties.All)]
		[LocDescription("BaseStationParameterForUdpTcp_Description_EnableRijndaelMac")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 84, 1)]
		public bool EnableRijndaelMac
		{
			get
			{
				return enableRijndaelMac;
			}
			set
			{
				// The flag is stored before the method is checked. Turning the MAC off leaves the
				// chosen encryption method as it is.
				enableRijndaelMac = value;
				// We don't want rijndael enabled without using some data encryption method
				if (enableRijndaelMac && rijndaelDataEncryption == RijndaelDataEncryptionMethod.None)
				{
					// RefreshProperties.All on this property makes the property grid reread
					// values, so this change to the encryption method shows up at once.
					rijndaelDataEncryption = RijndaelDataEncryptionMethod.Method1;
				}
			}
		}

		/// <summary>
		/// Which Rijndael Data Encryption method to use
		/// </summary>
		[LocDisplayName("BaseStationParameterForUdpTcp_Display_RijndaelDataEncryption")]
		[PropertyOrder(14)]
		[TypeConverter(typeof(RijndaelDataEncryptionMethodConverter))]
		[LocDescription("BaseStationParameterForUdpTcp_Description_RijndaelDataEncryption")]
        [SiteManagerCommon.AlveViks.RtuConfigurationBlock("RN18", 84, 1)]
		public RijndaelDataEncryptionMethod RijndaelDataEncryption
		{
			get
			{
				return rijndaelDataEncryption;
			}
			set
			{
				rijndaelDataEncryption = value;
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
		  // This repeats every row that the base class writes instead of calling
		  // base.GetPropertiesToSave. A field added to the base class must be added here as well.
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
		  AddPropertyValue(propertiesToFill, propertyPath, "WaitingTimeForNewHeartbeat", WaitingTimeForNewHeartbeat.Ticks);
		  // The boolean flags are saved as plain bool values, and the encryption method is saved
		  // by its enum name.
		  AddPropertyValue(propertiesToFill, propertyPath, "QueueNonImportantAlarms", QueueNonImportantAlarms);
		  AddPropertyValue(propertiesToFill, propertyPath, "UseTcpForBaseStationConnection", UseTcpForBaseStationConnection);
		  AddPropertyValue(propertiesToFill, propertyPath, "EnableRijndaelMac", EnableRijndaelMac);
		  // The enum is stored as its name through ToString, so renaming a
		  // RijndaelDataEncryptionMethod member changes the saved text.
		  AddPropertyValue(propertiesToFill, propertyPath, "RijndaelDataEncryption", RijndaelDataEncryption.ToString());
		}

		/// <summary>
		/// Validate the user provided data
		/// </summary>
		/// <returns>true is data valid, false otherwise</returns>
		public override bool ValidateData()
		{
			// Validate time generic base station information
			bool bValidated = true;
			// The base checks run first, and their ErrorMessage is kept as the reason for failure.
			if (!base.ValidateData())
			{
				ErrorMessage = ErrorMessage;
				return false;
			}

			// Validate WaitingTimeForNewHeartbeat
			if (WaitingTimeForNewHeartbeat.TotalSeconds < 0 || WaitingTimeForNewHeartbeat.TotalSeconds > MaxWaitingTimeForNewHeartbeat)
			{
				ErrorMessage = ResourceManagement.ResourceManager.GetString("BaseStationParameterForUdpTcp_Error_WaitingTimeForNewHeartbeat");
				return false;
			}
			
			// This returns true only when the base checks and the heartbeat range check have both
			// passed.
			return bValidated;
		}

		#endregion
	} /*	 *** CLASS BaseStationParameterForUdpTcp ***	*/
}
