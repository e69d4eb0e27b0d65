/*
 * Holds the dialback settings: an on/off switch, a dial-up type, a dialback time held as a
 * TimeSpan, and a boolean option. Turning the switch on gives the time a two-hour default if it is
 * still zero. ValidateData checks the time only while the switch is on. GetPropertiesToSave
 * flattens all four values under a property path, writing the class name first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
	[Serializable()]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dialback")]
	public class DialbackParameter : ProtocolParameterBlock
	{
		private bool enableDialback;
		private DialupTypeOption dialUpType;
		private TimeSpan dialbackTime;
		private bool randomTimeBetweenTimeSpecifiedAndPlusMinus30Mins;
		/// <summary>
		/// Upper bound for DialbackTime in minutes. 1410 minutes is 23 h 30 min, the last multiple
		/// of 30 below 24 h. Together with the multiple-of-30 rule, the accepted times are 0:00,
		/// 0:30 … 23:30, which is 48 values.
		/// </summary>
		private const int MaxDialbackTime = 1410;


		/// <summary>
		/// RefreshProperties.All makes a property grid re-query every property after this one
		/// changes. That lets the grid re-read the converters of DialbackTime and the random flag,
		/// whose converter types are named as depending on this switch.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dialback")]
		[LocDisplayName("DialbackParameter_Display_EnableDialback")]
		[PropertyOrder(1)]
		[RefreshProperties(RefreshProperties.All)]
		[LocDescription("DialbackParameter_Description_EnableDialback")]
		[RtuConfigurationBlock("RN18", 93, 1)]
		public bool EnableDialback
		{
			get
			{
				return enableDialback;
			}
			set
			{
				enableDialback = value;

				// Only enabling seeds a default: a zero DialbackTime becomes 2:00:00 (120 minutes,
				// which passes ValidateData). A non-zero time is kept, and disabling leaves the
				// time unchanged.
				if (enableDialback)
				{
					if (DialbackTime.Ticks == 0)
						DialbackTime = new TimeSpan(2, 0, 0);
				}
			}
		}

		[LocDisplayName("DialbackParameter_Display_DialupType")]
		[PropertyOrder(2)]
		[TypeConverter(typeof(DialupTypeOptionConverter))]
		[LocDescription("DialbackParameter_Description_DialupType")]
		[RtuConfigurationBlock("RN18", 93, 1)]
		public DialupTypeOption DialupType
		{
			get
			{
				return dialUpType;
			}
			set
			{
				dialUpType = value;
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dialback")]
		[LocDisplayName("DialbackParameter_Display_DialbackTime")]
		[PropertyOrder(3)]
		[TypeConverter(typeof(EnableDialbackDependentHourMinSecConverter))]
		[LocDescription("DialbackParameter_Description_DialbackTime")]
		[RtuConfigurationBlock("RN18", 93, 1)]
		public TimeSpan DialbackTime
		{
			get
			{
				return dialbackTime;
			}
			set
			{
				dialbackTime = value;
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mins")]
		[System.ComponentModel.ReadOnly(false) ]
		[LocDisplayName("DialbackParameter_Display_RandomTimeBetweenTimeSpecifiedAndPlusMinus30Mins")]
		[PropertyOrder(4)]
		[TypeConverter(typeof(EnableDialbackDependentBoolConverter))]
		[LocDescription("DialbackParameter_RandomTimeBetweenTimeSpecifiedAndPlusMinus30Mins")]
		[RtuConfigurationBlock("RN18", 93, 1)]
		public bool RandomTimeBetweenTimeSpecifiedAndPlusMinus30Mins
		{
			get
			{
				return randomTimeBetweenTimeSpecifiedAndPlusMinus30Mins;
			}
			set
			{
				randomTimeBetweenTimeSpecifiedAndPlusMinus30Mins = value;
			}
		}

		/// <summary>
		/// DialbackTime is stored as Ticks at 100 ns each, so 2 h becomes 72,000,000,000.
		/// DialupType is stored as its enum name.
		/// </summary>
		public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
		{
			AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
			AddPropertyValue(propertiesToFill, propertyPath, "EnableDialback", EnableDialback);
			AddPropertyValue(propertiesToFill, propertyPath, "DialupType", DialupType.ToString());
			AddPropertyValue(propertiesToFill, propertyPath, "DialbackTime", DialbackTime.Ticks);
			AddPropertyValue(propertiesToFill, propertyPath, "RandomTimeBetweenTimeSpecifiedAndPlusMinus30Mins", RandomTimeBetweenTimeSpecifiedAndPlusMinus30Mins);
		}

		public override bool ValidateData()
		{
			bool bResult = true;
			// While dialback is disabled, any DialbackTime passes, negative ones included.
			if (EnableDialback)
			{
				// TotalMinutes is a double, so the range test sees seconds too: 23:30:01 exceeds
				// 1410 and fails here.
				if ((DialbackTime.TotalMinutes < 0) || (DialbackTime.TotalMinutes > MaxDialbackTime))
				{
					ErrorMessage = ResourceManager.GetString("DialbackParameter_Error_DialbackTime");
					bResult = false;
				}
				else if (DialbackTime.TotalMinutes % 30 != 0)
				{
					// Reached only for in-range times. 95 minutes leaves a remainder of 5 and
					// fails, while 90 passes. 30 min 10 s gives about 30.17 minutes and also
					// fails.
					ErrorMessage = ResourceManager.GetString("DialbackParameter_Error_DialbackTimeNotMultipleOfThirty");
					bResult = false;
				}
			}

			// Only a failing branch writes ErrorMessage; on success it keeps whatever it held
			// before.
			return bResult;
		}

	}
}
