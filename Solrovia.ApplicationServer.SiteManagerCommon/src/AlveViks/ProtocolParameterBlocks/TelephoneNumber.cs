/*
 * Holds a block of dial strings and two transmission-protocol choices. There are a first and a
 * second set, each with Comms, Alarm, pre-dial and post-dial strings. There is also a disaster set
 * with its own protocol, two numbers and one pre/post-dial pair. Setters store values unchecked,
 * and ValidateData caps full numbers at MaxPhoneLength and pre/post-dial strings at
 * MaxPredialLength. GetPropertiesToSave flattens every field under a property path, class name
 * first, with both protocols written as enum names.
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
	/// <summary>
	/// There is no constructor, so a new instance starts with every string null and both protocols
	/// at the enum's zero value. Those nulls pass ValidateData and are handed to AddPropertyValue
	/// unchanged.
	/// </summary>
	[Serializable()]
	public class TelephoneNumber : ProtocolParameterBlock
	{
		/// <summary>
		/// Storage for TransmissionProtocol property
		/// </summary>
		private TransmissionProtocolOption transmissionProtocol;
		/// <summary>
		/// Storage for Comms1 property
		/// </summary>
		private string comms1;
		/// <summary>
		/// Storage for Alarm1 property
		/// </summary>
		private string alarm1;
		/// <summary>
		/// Storage for PreDialNumber1 property
		/// </summary>
		private string preDialNumber1;
		/// <summary>
		/// Storage for PostDialNumber1 property
		/// </summary>
		private string postDialNumber1;
		/// <summary>
		/// Storage for Comms2 property
		/// </summary>
		private string comms2;
		/// <summary>
		/// Storage for Alarm2 property
		/// </summary>
		private string alarm2;
		/// <summary>
		/// Storage for PreDialNumber2 property
		/// </summary>
		private string preDialNumber2;
		/// <summary>
		/// Storage for PostDialNumber2 property
		/// </summary>
		private string postDialNumber2;
		/// <summary>
		/// Storage for the DisasterTransmissionProtocol property
		/// </summary>
		private TransmissionProtocolOption disasterTransmissionProtocol;
		/// <summary>
		/// Storage for the Disaster1 property
		/// </summary>
		private string disaster1;
		/// <summary>
		/// Storage for Disaster2 property
		/// </summary>
		private string disaster2;
		/// <summary>
		/// Storage for PreDialDisaster property
		/// </summary>
		private string preDialDisaster;
		/// <summary>
		/// Storage for PostDialDisaster property
		/// </summary>
		private string postDialDisaster;

		/// <summary>
		/// Maximum number of chracters for Telephone Numbers
		/// </summary>
		private const int MaxPhoneLength = 18;
		/// <summary>
		/// Maximum number of chracters for pre & post dial numbers
		/// </summary>
		private const int MaxPredialLength = 8;

		/// <summary>
		/// Not examined by ValidateData, so whatever the setter receives is kept and later saved by
		/// name.
		/// </summary>
		[LocDisplayName("TelephoneNumber_Display_TransmissionProtocol")]
		[MainProperty(true)]
		[PropertyOrder(1)]
		[TypeConverter(typeof(TransmissionProtocolOptionConverter))]
		[LocDescription("TelephoneNumber_Description_TransmissionProtocol")]
		[RtuConfigurationBlock("RN18", 0, 31)]
		public TransmissionProtocolOption TransmissionProtocol
		{
			get
			{
				return transmissionProtocol;
			}
			set
			{
				transmissionProtocol = value;
			}
		}

		/// <summary>
		/// The setter stores any string, null or over-long included. Within this class the
		/// 18-character limit is applied only by ValidateData, where 18 characters pass and 19
		/// fail.
		/// </summary>
		[LocDisplayName("TelephoneNumber_Display_Comms1")]
		[PropertyOrder(2)]
		[MainProperty(true)]
		[System.ComponentModel.TypeConverter(typeof(TelephoneNumberConverter))]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(TelephoneNumberValidator))]
		[LocDescription("TelephoneNumber_Description_Comms1")]
		[RtuConfigurationBlock("RN18", 1, 9)]
		public string Comms1
		{
			get
			{
				return comms1;
			}
			set
			{
				comms1 = value;
			}
		}

		/// <summary>
		/// Same limit and check as Comms1, and Alarm1 is tested directly after it.
		/// </summary>
		[LocDisplayName("TelephoneNumber_Display_Alarm1")]
		[PropertyOrder(3)]
		[MainProperty(true)]
		[System.ComponentModel.TypeConverter(typeof(TelephoneNumberConverter))]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(TelephoneNumberValidator))]
		[LocDescription("TelephoneNumber_Description_Alarm1")]
		[RtuConfigurationBlock("RN18", 11, 9)]
		public string Alarm1
		{
			get
			{
				return alarm1;
			}
			set
			{
				alarm1 = value;
			}
		}

		/// <summary>
		/// Uses the shorter MaxPredialLength in ValidateData: 8 characters pass, a ninth fails. It
		/// still carries the same converter and validator attributes as the full numbers.
		/// </summary>
		[LocDisplayName("TelephoneNumber_Display_PreDialNumber1")]
		[PropertyOrder(4)]
		[MainProperty(true)]
		[System.ComponentModel.TypeConverter(typeof(TelephoneNumberConverter))]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(TelephoneNumberValidator))]
		[LocDescription("TelephoneNumber_Description_PreDialNumber1")]
		[RtuConfigurationBlock("RN18", 60, 4)]
		public string PreDialNumber1
		{
			get
			{
				return preDialNumber1;
			}
			set
			{
				preDialNumber1 = value;
			}
		}

		/// <summary>
		/// Paired with PreDialNumber1 under the same 8-character limit and checked right after it.
		/// </summary>
		[LocDisplayName("TelephoneNumber_Display_PostDialNumber1")]
		[PropertyOrder(5)]
		[MainProperty(true)]
		[System.ComponentModel.TypeConverter(typeof(TelephoneNumberConverter))]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(TelephoneNumberValidator))]
		[LocDescription("TelephoneNumber_Description_PostDialNumber1")]
		[RtuConfigurationBlock("RN18", 64, 4)]
		public string PostDialNumber1
		{
			get
			{
				return postDialNumber1;
			}
			set
			{
				postDialNumber1 = value;
			}
		}

		/// <summary>
		/// The second set mirrors the first: same limits, with grid order 6–9 following the first
		/// set's 2–5. The attributes are listed in a different order than in the first set, which
		/// has no effect.
		/// </summary>
		[LocDisplayName("TelephoneNumber_Display_Comms2")]
		[PropertyOrder(6)]
		[System.ComponentModel.TypeConverter(typeof(TelephoneNumberConverter))]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(TelephoneNumberValidator))]
		[MainProperty(true)]
		[LocDescription("TelephoneNumber_Description_Comms2")]
		[RtuConfigurationBlock("RN18", 21, 9)]
		public string Comms2
		{
			get
			{
				return comms2;
			}
			set
			{
				comms2 = value;
			}
		}

		/// <summary>
		/// Checked against MaxPhoneLength after Comms2.
		/// </summary>
		[LocDisplayName("TelephoneNumber_Display_Alarm2")]
		[PropertyOrder(7)]
		[System.ComponentModel.TypeConverter(typeof(TelephoneNumberConverter))]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(TelephoneNumberValidator))]
		[MainProperty(true)]
		[LocDescription("TelephoneNumber_Description_Alarm2")]
		[RtuConfigurationBlock("RN18", 31, 9)]
		public string Alarm2
		{
			get
			{
				return alarm2;
			}
			set
			{
				alarm2 = value;
			}
		}

		/// <summary>
		/// Limited to MaxPredialLength, like PreDialNumber1.
		/// </summary>
		[LocDisplayName("TelephoneNumber_Display_PreDialNumber2")]
		[PropertyOrder(8)]
		[MainProperty(true)]
		[System.ComponentModel.TypeConverter(typeof(TelephoneNumberConverter))]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(TelephoneNumberValidator))]
		[LocDescription("TelephoneNumber_Description_PreDialNumber2")]
		[RtuConfigurationBlock("RN18", 68, 4)]
		public string PreDialNumber2
		{
			get
			{
				return preDialNumber2;
			}
			set
			{
				preDialNumber2 = value;
			}
		}

		/// <summary>
		/// Limited to MaxPredialLength and checked after PreDialNumber2.
		/// </summary>
		[LocDisplayName("TelephoneNumber_Display_PostDialNumber2")]
		[PropertyOrder(9)]
		[MainProperty(true)]
		[System.ComponentModel.TypeConverter(typeof(TelephoneNumberConverter))]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(TelephoneNumberValidator))]
		[LocDescription("TelephoneNumber_Description_PostDialNumber2")]
		[RtuConfigurationBlock("RN18", 72, 4)]
		public string PostDialNumber2
		{
			get
			{
				return postDialNumber2;
			}
			set
			{
				postDialNumber2 = value;
			}
		}

		/// <summary>
		/// The disaster set's own protocol, independent of TransmissionProtocol. Like it, this
		/// value is never range-checked and is saved with ToString.
		/// </summary>
		[LocDisplayName("TelephoneNumber_Display_DisasterTransmissionProtocol")]
		[PropertyOrder(10)]
		[MainProperty(true)]
		[TypeConverter(typeof(TransmissionProtocolOptionConverter))]
		[LocDescription("TelephoneNumber_Description_DisasterTransmissionProtocol")]
		[RtuConfigurationBlock("RN18", 40, 11)]
		public TransmissionProtocolOption DisasterTransmissionProtocol
		{
			get
			{
				return disasterTransmissionProtocol;
			}
			set
			{
				disasterTransmissionProtocol = value;
			}
		}

		/// <summary>
		/// Held to MaxPhoneLength, the same as the Comms and Alarm numbers.
		/// </summary>
		[LocDisplayName("TelephoneNumber_Display_Disaster1")]
		[PropertyOrder(11)]
		[MainProperty(true)]
		[System.ComponentModel.TypeConverter(typeof(TelephoneNumberConverter))]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(TelephoneNumberValidator))]
		[LocDescription("TelephoneNumber_Description_Disaster1")]
		[RtuConfigurationBlock("RN18", 41, 1)]
		public string Disaster1
		{
			get
			{
				return disaster1;
			}
			set
			{
				disaster1 = value;
			}
		}

		/// <summary>
		/// Held to MaxPhoneLength and checked after Disaster1.
		/// </summary>
		[LocDisplayName("TelephoneNumber_Display_Disaster2")]
		[MainProperty(true)]
		[PropertyOrder(12)]
		[System.ComponentModel.TypeConverter(typeof(TelephoneNumberConverter))]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(TelephoneNumberValidator))]
		[LocDescription("TelephoneNumber_Description_Disaster2")]
		[RtuConfigurationBlock("RN18", 51, 1)]
		public string Disaster2
		{
			get
			{
				return disaster2;
			}
			set
			{
				disaster2 = value;
			}
		}

		/// <summary>
		/// The disaster set has one pre/post-dial pair, held to MaxPredialLength rather than a pair
		/// per number.
		/// </summary>
		[LocDisplayName("TelephoneNumber_Display_PreDialDisaster")]
		[PropertyOrder(13)]
		[MainProperty(true)]
		[System.ComponentModel.TypeConverter(typeof(TelephoneNumberConverter))]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(TelephoneNumberValidator))]
		[LocDescription("TelephoneNumber_Description_PreDialDisaster")]
		[RtuConfigurationBlock("RN18", 76, 4)]
		public string PreDialDisaster
		{
			get
			{
				return preDialDisaster;
			}
			set
			{
				preDialDisaster = value;
			}
		}

		/// <summary>
		/// This is the last field in grid, save and validation order.
		/// </summary>
		[LocDisplayName("TelephoneNumber_Display_PostDialDisaster")]
		[PropertyOrder(14)]
		[MainProperty(true)]
		[System.ComponentModel.TypeConverter(typeof(TelephoneNumberConverter))]
		[VisualHint.SmartPropertyGrid.PropertyValidator(typeof(TelephoneNumberValidator))]
		[LocDescription("TelephoneNumber_Description_PostDialDisaster")]
		[RtuConfigurationBlock("RN18", 80, 4)]
		public string PostDialDisaster
		{
			get
			{
				return postDialDisaster;
			}
			set
			{
				postDialDisaster = value;
			}
		}

		/// <summary>
		/// Writes the class name first, then all fourteen properties in grid order. It runs no
		/// length check, so whether ValidateData is called before saving is up to the caller.
		/// </summary>
		public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
		{
			AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
			// Enum ToString yields the member name, or the numeric digits for a value that matches
			// no member.
			AddPropertyValue(propertiesToFill, propertyPath, "TransmissionProtocol", TransmissionProtocol.ToString());
			// Strings are passed as they are, with null values passed through unchanged.
			AddPropertyValue(propertiesToFill, propertyPath, "Comms1", Comms1);
			AddPropertyValue(propertiesToFill, propertyPath, "Alarm1", Alarm1);
			AddPropertyValue(propertiesToFill, propertyPath, "PreDialNumber1", PreDialNumber1);
			AddPropertyValue(propertiesToFill, propertyPath, "PostDialNumber1", PostDialNumber1);
			AddPropertyValue(propertiesToFill, propertyPath, "Comms2", Comms2);
			AddPropertyValue(propertiesToFill, propertyPath, "Alarm2", Alarm2);
			AddPropertyValue(propertiesToFill, propertyPath, "PreDialNumber2", PreDialNumber2);
			AddPropertyValue(propertiesToFill, propertyPath, "PostDialNumber2", PostDialNumber2);
			AddPropertyValue(propertiesToFill, propertyPath, "DisasterTransmissionProtocol", DisasterTransmissionProtocol.ToString());
			AddPropertyValue(propertiesToFill, propertyPath, "Disaster1", Disaster1);
			AddPropertyValue(propertiesToFill, propertyPath, "Disaster2", Disaster2);
			AddPropertyValue(propertiesToFill, propertyPath, "PreDialDisaster", PreDialDisaster);
			AddPropertyValue(propertiesToFill, propertyPath, "PostDialDisaster", PostDialDisaster);
		}

		/// <summary>
		/// Stops at the first field that is too long, so ErrorMessage names only that field. Check
		/// order follows the grid order. A null field is treated as empty and passes, as does an
		/// empty string.
		/// </summary>
		public override bool ValidateData()
		{
			// Starts true and stays true when every field is null, empty or within its limit.
			bool bResult = true;
			if (Comms1 != null && Comms1.Length > MaxPhoneLength)
			{
				// Reached for a Comms1 of 19 or more characters; 18 is accepted.
				ErrorMessage = ResourceManager.GetString("TelephoneNumber_Error_Comms1");
				bResult = false;
			}

			else if (Alarm1 != null && Alarm1.Length > MaxPhoneLength)
			{
				ErrorMessage = ResourceManager.GetString("TelephoneNumber_Error_Alarm1");
				bResult = false;
			}

			else if (PreDialNumber1 != null && PreDialNumber1.Length > MaxPredialLength)
			{
				// From here, pre- and post-dial strings are measured against MaxPredialLength, so
				// 9 characters is the first failing length.
				ErrorMessage = ResourceManager.GetString("TelephoneNumber_Error_PreDialNumber1");
				bResult = false;
			}
			else if (PostDialNumber1 != null && PostDialNumber1.Length > MaxPredialLength)
			{
				ErrorMessage = ResourceManager.GetString("TelephoneNumber_Error_PostDialNumber1");
				bResult = false;
			}
			else if (Comms2 != null && Comms2.Length > MaxPhoneLength)
			{
				// The second set repeats the first set's checks field for field, starting with
				// Comms2.
				ErrorMessage = ResourceManager.GetString("TelephoneNumber_Error_Comms2");
				bResult = false;
			}
			else if (Alarm2 != null && Alarm2.Length > MaxPhoneLength)
			{
				ErrorMessage = ResourceManager.GetString("TelephoneNumber_Error_Alarm2");
				bResult = false;
			}
			else if (PreDialNumber2 != null && PreDialNumber2.Length > MaxPredialLength)
			{
				ErrorMessage = ResourceManager.GetString("TelephoneNumber_Error_PreDialNumber2");
				bResult = false;
			}
			else if (PostDialNumber2 != null && PostDialNumber2.Length > MaxPredialLength)
			{
				ErrorMessage = ResourceManager.GetString("TelephoneNumber_Error_PostDialNumber2");
				bResult = false;
			}
			else if (Disaster1 != null && Disaster1.Length > MaxPhoneLength)
			{
				// The disaster numbers return to MaxPhoneLength.
				ErrorMessage = ResourceManager.GetString("TelephoneNumber_Error_Disaster1");
				bResult = false;
			}
			else if (Disaster2 != null && Disaster2.Length > MaxPhoneLength)
			{
				ErrorMessage = ResourceManager.GetString("TelephoneNumber_Error_Disaster2");
				bResult = false;
			}
			else if (PreDialDisaster != null && PreDialDisaster.Length > MaxPredialLength)
			{
				// The last two checks apply MaxPredialLength to the disaster pre/post-dial pair.
				ErrorMessage = ResourceManager.GetString("TelephoneNumber_Error_PreDialDisaster");
				bResult = false;
			}
			else if (PostDialDisaster != null && PostDialDisaster.Length > MaxPredialLength)
			{
				ErrorMessage = ResourceManager.GetString("TelephoneNumber_Error_PostDialDisaster");
				bResult = false;
			}
			// Only a failing branch writes ErrorMessage; on success it is left unchanged.
			return bResult;
		}
	}
}
