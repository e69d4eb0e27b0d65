/*
 * Holds five general settings for a parameter block: three durations (SupervisionWindow,
 * ReceiverPollTime, SccResetTime) and two small integers. The constructor seeds defaults and the
 * setters store values unchecked. ValidateData applies a range to each field in turn and stops at
 * the first failure. GetPropertiesToSave flattens the fields under a property path, class name
 * first, with durations written as ticks.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
	[Serializable()]
	public class InovonicsGeneralParameter : ProtocolParameterBlock
	{
		private TimeSpan supervisionWindow;
		private TimeSpan receiverPollTime;
		private int logicalDeviceNumber;
		private TimeSpan sccResetTime;
		private int applicationId;

		/// <summary>
		/// Each limit is in the unit its check reads: SupervisionWindow and SccResetTime in
		/// minutes, ReceiverPollTime in seconds, and the two integers as plain values. Every range
		/// is inclusive and starts at 0.
		/// </summary>
		private const int MaxSupervisionWindow = 1092;
		private const int MaxReceiverPollTime = 255;
		private const int MaxLogicalDeviceNumber = 255;
		private const int MaxSccResetTime = 255;
		private const int MaxApplicationId = 255;

		/// <summary>
		/// Every default lies inside the ValidateData ranges, so a fresh instance validates. The
		/// checks are 4 min ≤ 1092, 20 s ≤ 255, 5 min ≤ 255, and 1 and 0 both within 0–255.
		/// </summary>
		public InovonicsGeneralParameter()
		{
			supervisionWindow = new TimeSpan(0, 4, 0);
			receiverPollTime = new TimeSpan(0, 0, 20);
			logicalDeviceNumber = 1;
			sccResetTime = new TimeSpan(0, 5, 0);
			applicationId = 0;
		}

		/// <summary>
		/// Checked in minutes: 18 h 12 min (1092) passes and 18 h 13 min fails. Fractional minutes
		/// such as 3.5 also pass, since no whole-minute rule applies.
		/// </summary>
		[LocDisplayName("InovonicsGeneralParameter_Display_SupervisionWindow")]
		[PropertyOrder(1)]
		[MainProperty(true)]
		[TypeConverter(typeof(TimeSpanInMinuteConverter))]
		[LocDescription("InovonicsGeneralParameter_Description_SupervisionWindow")]
		[RtuConfigurationBlock("RN*", 5, 1, CheckRelevantBytesOnly=true)]
		public TimeSpan SupervisionWindow
		{
			get
			{
				return supervisionWindow;
			}
			set
			{
				supervisionWindow = value;
			}
		}

		/// <summary>
		/// Checked in seconds against 255: 4 min 15 s passes, 4 min 16 s fails.
		/// </summary>
		[LocDisplayName("InovonicsGeneralParameter_Display_ReceiverPollTime")]
		[PropertyOrder(2)]
		[MainProperty(true)]
		[TypeConverter(typeof(TimeSpanInSecondConverter))]
		[LocDescription("InovonicsGeneralParameter_Description_ReceiverPollTime")]
		[RtuConfigurationBlock("RN*", 7, 1)]
		public TimeSpan ReceiverPollTime
		{
			get
			{
				return receiverPollTime;
			}
			set
			{
				receiverPollTime = value;
			}
		}

		/// <summary>
		/// The int setter accepts anything, so -1 or 256 is stored and is rejected only when
		/// ValidateData runs.
		/// </summary>
		[LocDisplayName("InovonicsGeneralParameter_Display_LogicalDeviceNumber")]
		[MainProperty(true)]
		[PropertyOrder(3)]
		[LocDescription("InovonicsGeneralParameter_Description_LogicalDeviceNumber")]
		[RtuConfigurationBlock("RN*", 8, 1)]
		public int LogicalDeviceNumber
		{
			get
			{
				return logicalDeviceNumber;
			}
			set
			{
				logicalDeviceNumber = value;
			}
		}

		/// <summary>
		/// Same minute-based check as SupervisionWindow but with a limit of 255, so 4 h 15 min
		/// passes and 4 h 16 min fails.
		/// </summary>
		[LocDisplayName("InovonicsGeneralParameter_Display_SccResetTime")]
		[MainProperty(true)]
		[PropertyOrder(4)]
		[TypeConverter(typeof(TimeSpanInMinuteConverter))]
		[LocDescription("InovonicsGeneralParameter_Description_SccResetTime")]
		[RtuConfigurationBlock("RN*", 9, 1)]
		public TimeSpan SccResetTime
		{
			get
			{
				return sccResetTime;
			}
			set
			{
				sccResetTime = value;
			}
		}

		[LocDisplayName("InovonicsGeneralParameter_Display_ApplicationId")]
		[MainProperty(true)]
		[PropertyOrder(5)]
		[LocDescription("InovonicsGeneralParameter_Description_ApplicationId")]
		[RtuConfigurationBlock("RN*", 10, 1)]
		public int ApplicationId
		{
			get
			{
				return applicationId;
			}
			set
			{
				applicationId = value;
			}
		}

		/// <summary>
		/// Durations go out as Ticks: the default ReceiverPollTime of 20 s becomes 200,000,000. The
		/// integers are passed as they are.
		/// </summary>
		public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
		{
			AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
			AddPropertyValue(propertiesToFill, propertyPath, "SupervisionWindow", SupervisionWindow.Ticks);
			AddPropertyValue(propertiesToFill, propertyPath, "ReceiverPollTime", ReceiverPollTime.Ticks);
			AddPropertyValue(propertiesToFill, propertyPath, "LogicalDeviceNumber", LogicalDeviceNumber);
			AddPropertyValue(propertiesToFill, propertyPath, "SccResetTime", SccResetTime.Ticks);
			AddPropertyValue(propertiesToFill, propertyPath, "ApplicationId", ApplicationId);
		}

		public override bool ValidateData()
		{
			// The checks form one else-if chain in grid order. If both SupervisionWindow and
			// ReceiverPollTime are out of range, only the SupervisionWindow message is set.
			bool bResult = true;
			if ((SupervisionWindow.TotalMinutes < 0) || (SupervisionWindow.TotalMinutes > MaxSupervisionWindow))
			{
				ErrorMessage = ResourceManager.GetString("InovonicsGeneralParameter_Error_SupervisionWindow");
				bResult = false;
			}
			else if ((ReceiverPollTime.TotalSeconds < 0) || (ReceiverPollTime.TotalSeconds > MaxReceiverPollTime))
			{
				ErrorMessage = ResourceManager.GetString("InovonicsGeneralParameter_Error_ReceiverPollTime");
				bResult = false;
			}
			else if ((LogicalDeviceNumber < 0) || (LogicalDeviceNumber > MaxLogicalDeviceNumber))
			{
				ErrorMessage = ResourceManager.GetString("InovonicsGeneralParameter_Error_LogicalDeviceNumber");
				bResult = false;
			}
			else if ((SccResetTime.TotalMinutes < 0) || (SccResetTime.TotalMinutes > MaxSccResetTime))
			{
				ErrorMessage = ResourceManager.GetString("InovonicsGeneralParameter_Error_SccResetTime");
				bResult = false;
			}
			else if ((ApplicationId < 0) || (ApplicationId > MaxApplicationId))
			{
				ErrorMessage = ResourceManager.GetString("InovonicsGeneralParameter_Error_ApplicationId");
				bResult = false;
			}
			// Only a failing branch writes ErrorMessage; on success it is left unchanged.
			return bResult;
		}
	}
}
