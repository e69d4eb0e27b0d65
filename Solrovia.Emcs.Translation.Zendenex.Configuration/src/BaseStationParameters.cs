using System;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	#region BaseStationParameters

	/// <summary>
	/// Defines parameters used with alarm receiving equipment.
	/// </summary>
	public sealed class BaseStationParameters : ObjectBase
	{
		/// <summary>
		/// The size of the address.
		/// </summary>
		public const int AddressSize = 8;

		/// <summary>
		/// The size of an X.25 address.
		/// </summary>
		public const int X25AddressSize = 9;

		#region Private Definitions

		/// <summary>
		/// The field indicies.
		/// </summary>
		private enum FieldIndicies
		{
			/// <summary>
			/// Type of address on line 1 on card A.
			/// </summary>
			EnableCardALine1		= 0,

			/// <summary>
			/// Address 1 on card A.
			/// </summary>
			CardALine1Address		= 1,

			/// <summary>
			/// Type of address on line 2 on card A.
			/// </summary>
			EnableCardALine2		= 10,

			/// <summary>
			/// Address 2 on card A.
			/// </summary>
			CardALine2Address		= 11,

			/// <summary>
			/// Type of address on line 1 on card B.
			/// </summary>
			EnableCardBLine1		= 20,

			/// <summary>
			/// Address 1 on card B.
			/// </summary>
			CardBLine1Address		= 21,

			/// <summary>
			/// Type of address on line 2 on card B.
			/// </summary>
			EnableCardBLine2		= 30,

			/// <summary>
			/// Address 2 on card B.
			/// </summary>
			CardBLine2Address		= 31,

			/// <summary>
			/// Type of address on line 1 on backup card A.
			/// </summary>
			EnableBackupCardALine1		= 40,

			/// <summary>
			/// Address 1 on backup card A.
			/// </summary>
			BackupCardALine1Address		= 41,

			/// <summary>
			/// Type of address on line 2 on backup card A.
			/// </summary>
			EnableBackupCardALine2		= 50,

			/// <summary>
			/// Address 2 on backup card A.
			/// </summary>
			BackupCardALine2Address		= 51,

			/// <summary>
			/// The network ID for card 1.
			/// </summary>
			NetworkIdForCard1		= 60,

			/// <summary>
			/// True if the primary path should be disabled when communications are
			/// via an alternate path.
			/// </summary>
			UseAlternateRouterForCard1	= 60,

			/// <summary>
			/// The network ID for card 2.
			/// </summary>
			NetworkIdForCard2		= 68,

			/// <summary>
			/// True if the primary path should be disabled when communications are
			/// via an alternate path.
			/// </summary>
			UseAlternateRouterForCard2	= 68,

			/// <summary>
			/// The network ID for backup card.
			/// </summary>
			NetworkIdForBackup		= 76,

			/// <summary>
			/// True if the primary path should be disabled when communications are
			/// via an alternate path.
			/// </summary>
			UseAlternateRouterForBackup	= 76,

			/// <summary>
			/// True to queue non-important alarms.
			/// </summary>
			QueueNonImportantAlarms		= 84,

			/// <summary>
			/// True to start TCP connection with base stations
			/// </summary>
			TcpConnectionToBaseStation	= 84,

			/// <summary>
			/// The type of encryption in use.
			/// </summary>
			EncryptionType			= 84,

			/// <summary>
			/// True to enable using Rijndael encryption message authentication codes.
			/// </summary>
			EnableRijndaelMac		= 84,

			/// <summary>
			/// The time in minutes between normal contacts.
			/// </summary>
			ContactSleepTime		= 85,

			/// <summary>
			/// The timeout increment for Primary path.
			/// </summary>
			ContactSleepWindow		= 86,

			/// <summary>
			/// The time in seconds to wait for a response to a normal contact.
			/// </summary>
			ContactResponseTime		= 87,

			/// <summary>
			/// The number of times to try contacting the SAS.
			/// </summary>
			ContactRetry			= 88,

			/// <summary>
			/// The number of minutes between primary and secondary connection attempts to the SAS.
			/// </summary>
			WaitingTimeBetweenContacts	= 89,

			/// <summary>
			/// The time in seconds to wait for a response to an alarm data message.
			/// </summary>
			ResponseTime			= 90,

			/// <summary>
			/// The number of times to retry contacting the SAS when an alarm is pending.
			/// </summary>
			Retry				= 91,

			/// <summary>
			/// The time to wait after an alarm event before trying to contact the host.
			/// </summary>
			WaitingTimeForNewHeartbeat	= 92,

			/// <summary>
			/// The low eight bites of the number of minutes before restoring connection to secondary.
			/// </summary>
			SecondaryActivateTimerLowByte	= 94,

			/// <summary>
			/// The high eight bites of the number of minutes before restoring connection to secondary.
			/// </summary>
			SecondaryActivateTimerHighByte	= 95,

			/// <summary>
			/// The low eight bites of the number of minutes before restoring connection to tertiary.
			/// </summary>
			TertiaryActivateTimerLowByte	= 96,

			/// <summary>
			/// The high eight bites of the number of minutes before restoring connection to tertiary.
			/// </summary>
			TertiaryActivateTimerHighByte	= 97,
		}

		/// <summary>
		/// Masks used to extract field values.
		/// </summary>
		private enum FieldMasks
		{
			/// <summary>
			/// True if the primary path should be disabled when communications are
			/// via an alternate path.
			/// </summary>
			UseAlternateRouter		= 0x01,

			/// <summary>
			/// True to queue non-important alarms.
			/// </summary>
			QueueNonImportantAlarms		= 0x01,

			/// <summary>
			/// True to start a TCP connection with base stations
			/// </summary>
			TcpConnectionToBaseStation	= 0x02,

			/// <summary>
			/// The type of encryption in use.
			/// </summary>
			EncryptionType			= 0x0C,

			/// <summary>
			/// True to enable using Rijndael encryption message authentication codes.
			/// </summary>
			EnableRijndaelMac		= 0x10,
		}
		#endregion

		#region Constructors

		/// <summary>Initializes a new instance of the <see cref="BaseStationParameters"/> class.</summary>
		public BaseStationParameters() : this(new byte[98])
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseStationParameters"/> class.
		/// </summary>
		/// <param name="configurationData">
		/// The configuration data.
		/// </param>
		/// <exception cref="ArgumentNullException">in the event that <see
		/// cref="ArgumentNullException"/> is thrown.</exception>
		/// <exception cref="ArgumentOutOfRangeException">in the event that <see
		/// cref="ArgumentOutOfRangeException"/> is thrown.</exception>
		public BaseStationParameters(byte[] configurationData)
			: base(ConfigurationType.BaseStationParameters, 0, configurationData)
		{
			// Check for null first so a missing array raises ArgumentNullException rather than a
			// NullReferenceException from reading Length.
			if (configurationData == null)
				throw new ArgumentNullException("configurationData");

			// 98 bytes covers every offset in FieldIndicies, the highest being
			// TertiaryActivateTimerHighByte at 97. The parameterless constructor supplies exactly
			// this size.
			if (configurationData.Length != 98)
				throw new ArgumentOutOfRangeException("configurationData", "98 bytes are expected");
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Returns the value of the required configuration item.
		/// </summary>
		/// <param name="index">The required configuration value.</param>
		/// <returns>The required value.</returns>
		private byte getField(FieldIndicies index)
		{
			return GetField((int)index);
		}

		/// <summary>
		/// Returns the value of the required configuration item after the supplied mask is applied.
		/// </summary>
		/// <param name="index">The required configuration value.</param>
		/// <param name="mask">The mask to be applied.</param>
		/// <returns>The required value.</returns>
		private byte getField(FieldIndicies index, FieldMasks mask)
		{
			return GetField((int)index, (byte)mask);
		}

		/// <summary>
		/// Returns a boolean value for the supplied field.
		/// </summary>
		/// <param name="index">The field to be examined.</param>
		/// <param name="mask">The mask to be applied.</param>
		/// <returns>True if the applied mask is 1, otherwise false.</returns>
		private bool getBoolField(FieldIndicies index, FieldMasks mask)
		{
			return GetBooleanField((int)index, (byte)mask);
		}

		/// <summary>
		/// Gets an addressing field.
		/// </summary>
		/// <param name="offset">The offset of the field.</param>
		/// <returns>The required field.</returns>
		private string getField(int offset)
		{
			return GetString(offset, BaseStationParameters.AddressSize);
		}

		/// <summary>
		/// Gets a BCD addressing field.
		/// </summary>
		/// <param name="offset">The offset of the field.</param>
		/// <param name="textSize">The required number of digits.</param>
		/// <returns>The required field.</returns>
		private string getBcdField(FieldIndicies offset, int textSize)
		{
			// prepare
			System.Text.StringBuilder result = new System.Text.StringBuilder();

			// retrieve bytes until all digits used, need two digits per byte
			int index = 0;
			// Each byte holds two decimal digits, upper nibble first. A 0xF nibble is padding and
			// ends the address. For example, bytes 0x12 0x3F read as "123".
			byte upperByte, lowerByte;
			do
			{
				// retrieve digits
				byte current = GetMessageByte((int)offset + index);
				// textSize counts bytes, not digits, so an X.25 field of 9 bytes yields at most 18
				// digits.
				upperByte = BytePacker.GetUpperNibble(current);
				lowerByte = BytePacker.GetLowerNibble(current);

				// save non-pad digits
				if (upperByte != (byte)0xF)
				{
					result.Append(upperByte.ToString(System.Globalization.CultureInfo.InvariantCulture));
					// The lower nibble is read only when the upper one is a digit, so a pad in the
					// upper nibble ends the text without using the lower.
					if (lowerByte != (byte)0xF)
						result.Append(lowerByte.ToString(System.Globalization.CultureInfo.InvariantCulture));
				}

				// stop on pad digit
				if ((upperByte == (byte)0xF) || (lowerByte == (byte)0xF))
					break;
			}
			while (++index < textSize);

			// return the result
			return result.ToString();
		}

		/// <summary>
		/// Gets the address.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="type">The address type.</param>
		/// <returns>The formatted address.</returns>
		private string getAddressField(FieldIndicies index, AddressType type)
		{
			// The address type decides how the slot is decoded. A type that matches no case gives
			// an empty string.
			System.Text.StringBuilder result = new System.Text.StringBuilder();

			// return specified address
			switch (type)
			{
				case AddressType.IP:
					result.Append(getField(index).ToString(System.Globalization.CultureInfo.InvariantCulture));
					result.Append('.');
					result.Append(getField(index + 1).ToString(System.Globalization.CultureInfo.InvariantCulture));
					result.Append('.');
					result.Append(getField(index + 2).ToString(System.Globalization.CultureInfo.InvariantCulture));
					result.Append('.');
					result.Append(getField(index + 3).ToString(System.Globalization.CultureInfo.InvariantCulture));
					break;
				case AddressType.Llc:
				case AddressType.Sna:
					// LLC and SNA addresses are read as text of AddressSize (8) bytes from the
					// start of the slot.
					result.Append(getField((int)index));
					break;
				case AddressType.X25:
					// Each address slot spans the 9 bytes between its type byte and the next one,
					// e.g. 1 to 9, so the 9-byte BCD form fills it exactly.
					result.Append(getBcdField(index, BaseStationParameters.X25AddressSize));
					break;
			}

			// return the result
			return result.ToString();
		}

		/// <summary>
		/// Gets the network ID for a card.
		/// </summary>
		/// <param name="index">The index of the ID.</param>
		/// <returns>The network ID.</returns>
		private string getNetworkId(FieldIndicies index)
		{
			// check if used
			byte type = getField(index);
			// A first byte of 0xFF marks the ID as unused and reads as an empty string.
			string result = string.Empty;
			// The ID shares its first byte with the UseAlternateRouter bit (mask 0x01), so that
			// flag's value is also part of the ID text.
			if (type != 0xFF)
				result = getField((int)index);

			// return the result
			return result;
		}

		/// <summary>
		/// Sets a configuration value.
		/// </summary>
		/// <param name="index">The index of the value.</param>
		/// <param name="value">The value.</param>
		private void setField(FieldIndicies index, byte value)
		{
			SetField((int)index, value);
		}

		/// <summary>
		/// Sets a boolean value within a field.
		/// </summary>
		/// <param name="index">The field index.</param>
		/// <param name="value">The value.</param>
		/// <param name="mask">The field mask.</param>
		private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
		{
			SetBooleanField((int)index, value, (byte)mask);
		}

		/// <summary>
		/// Sets a regular address field.
		/// </summary>
		/// <param name="offset">The offset of the field.</param>
		/// <param name="value">The value to be set.</param>
		private void setField(int offset, string value)
		{
			SetString(offset, value, BaseStationParameters.AddressSize);
		}

		/// <summary>
		/// Sets a configuration value.
		/// </summary>
		/// <param name="index">The index of the value.</param>
		/// <param name="value">The value.</param>
		/// <param name="mask">The mask to be applied.</param>
		private void setField(FieldIndicies index, byte value, FieldMasks mask)
		{
			SetField((int)index, value, (byte)mask);
		}

		/// <summary>
		/// Sets a BCD addressing field.
		/// </summary>
		/// <param name="offset">The offset of the field.</param>
		/// <param name="value">The value to be set.</param>
		/// <param name="textSize">The required number of digits in the text byte stream.</param>
		private void setBcdField(FieldIndicies offset, string value, int textSize)
		{
			// fill the field with pad digits
			for (int index = 0; index < textSize; index++)
				setField(offset + index, (byte)0xFF);

			// prepare
			for (int index = 0; index < value.Length; index++)
			{
				// retrieve the byte holding the digit
				byte currentValue = getField(offset + (index / 2));

				// set digit according to index and whether lower or upper byte
				if ((index % 2) == 0)
				{
					// Digits at even positions go in the upper nibble and odd positions in the
					// lower, which is the order getBcdField reads them. Each character must be a
					// decimal digit or Convert.ToByte throws.
					currentValue = BytePacker.SetUpperNibble(currentValue, System.Convert.ToByte(value[index].ToString(),
						System.Globalization.CultureInfo.InvariantCulture));
				}
				else
				{
					currentValue = BytePacker.SetLowerNibble(currentValue, System.Convert.ToByte(value[index].ToString(),
						System.Globalization.CultureInfo.InvariantCulture));
				}

				// update configuration
				setField(offset + (index / 2), currentValue);
			}
		}

		/// <summary>
		/// Sets an address.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="type">The address type.</param>
		/// <param name="value">The value.</param>
		private void setAddressField(FieldIndicies index, AddressType type, string value)
		{
			// set specified address
			switch (type)
			{
				case AddressType.IP:

					// Nothing is written unless the text splits into exactly four parts. Each part
					// must parse as 0 to 255 or Convert.ToByte throws.
					string[] data = value.Split('.');
					if (data.Length == 4)
					{
						setField(index, System.Convert.ToByte(data[0], System.Globalization.CultureInfo.InvariantCulture));
						setField(index + 1, System.Convert.ToByte(data[1], System.Globalization.CultureInfo.InvariantCulture));
						setField(index + 2, System.Convert.ToByte(data[2], System.Globalization.CultureInfo.InvariantCulture));
						setField(index + 3, System.Convert.ToByte(data[3], System.Globalization.CultureInfo.InvariantCulture));
					}
					break;
				case AddressType.Llc:
				case AddressType.Sna:
					// LLC and SNA values are written as AddressSize (8) bytes of text.
					setField((int)index, value);
					break;
				case AddressType.X25:
					// The slot is pre-filled with 0xFF, so any unused trailing nibbles read back
					// as padding. For example, "123" is stored as 0x12 0x3F 0xFF ...
					setBcdField(index, value, BaseStationParameters.X25AddressSize);
					break;
			}
		}

		/// <summary>
		/// Sets a network ID for one of the three cards used.
		/// </summary>
		/// <param name="index">The index of the ID.</param>
		/// <param name="value">The required ID value for the card.</param>
		private void setNetworkId(FieldIndicies index, string value)
		{
			// any value?
			if (string.IsNullOrEmpty(value))
			{
				// no, mark as unused
				setField(index, 0xFF);
			}
			else
			{
				// yes, set the value
				setField((int)index, value);
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the type of addressing in use on line 1 on card A.
		/// </summary>
		/// <value>The type of addressing in use on line 1 on card A.</value>
		public AddressType EnableCardALine1
		{
			get { return (AddressType)getField(FieldIndicies.EnableCardALine1); }
			set { setField(FieldIndicies.EnableCardALine1, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the type of address for line 1 on card A.
		/// </summary>
		/// <value>The card A line 1 address.</value>
		public string CardALine1Address
		{
			// The address is decoded using the type currently stored on this line. Set
			// EnableCardALine1 before the address, because changing the type later reinterprets
			// the same bytes.
			get { return getAddressField(FieldIndicies.CardALine1Address, EnableCardALine1); }
			// The value is encoded according to the type stored at the time of writing.
			set { setAddressField(FieldIndicies.CardALine1Address, EnableCardALine1, value); }
		}

		/// <summary>
		/// Gets or sets the type of addressing in use on line 2 on card A.
		/// </summary>
		/// <value>The type of addressing in use on line 2 on card A.</value>
		public AddressType EnableCardALine2
		{
			get { return (AddressType)getField(FieldIndicies.EnableCardALine2); }
			set { setField(FieldIndicies.EnableCardALine2, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the type of address for line 2 on card A.
		/// </summary>
		/// <value>The card A line 2 address.</value>
		public string CardALine2Address
		{
			get { return getAddressField(FieldIndicies.CardALine2Address, EnableCardALine2); }
			set { setAddressField(FieldIndicies.CardALine2Address, EnableCardALine2, value); }
		}

		/// <summary>
		/// Gets or sets the type of addressing in use on line 1 on card B.
		/// </summary>
		/// <value>The type of addressing in use on line 1 on card B.</value>
		public AddressType EnableCardBLine1
		{
			get { return (AddressType)getField(FieldIndicies.EnableCardBLine1); }
			set { setField(FieldIndicies.EnableCardBLine1, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the type of address for line 1 on card B.
		/// </summary>
		/// <value>The card B line 1 address.</value>
		public string CardBLine1Address
		{
			get { return getAddressField(FieldIndicies.CardBLine1Address, EnableCardBLine1); }
			set { setAddressField(FieldIndicies.CardBLine1Address, EnableCardBLine1, value); }
		}

		/// <summary>
		/// Gets or sets the type of addressing in use on line 2 on card B.
		/// </summary>
		/// <value>The type of addressing in use on line 2 on card B.</value>
		public AddressType EnableCardBLine2
		{
			get { return (AddressType)getField(FieldIndicies.EnableCardBLine2); }
			set { setField(FieldIndicies.EnableCardBLine2, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the type of address for line 2 on card B.
		/// </summary>
		/// <value>The card B line 2 address.</value>
		public string CardBLine2Address
		{
			get { return getAddressField(FieldIndicies.CardBLine2Address, EnableCardBLine2); }
			set { setAddressField(FieldIndicies.CardBLine2Address, EnableCardBLine2, value); }
		}

		/// <summary>
		/// Gets or sets the type of addressing in use on line 1 on backup card A.
		/// </summary>
		/// <value>The type of addressing in use on line 1 on backup card A.</value>
		public AddressType EnableBackupCardALine1
		{
			get { return (AddressType)getField(FieldIndicies.EnableBackupCardALine1); }
			set { setField(FieldIndicies.EnableBackupCardALine1, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the type of address for line 1 on backup card A.
		/// </summary>
		/// <value>The backup card A line 1 address.</value>
		public string BackupCardALine1Address
		{
			get { return getAddressField(FieldIndicies.BackupCardALine1Address, EnableBackupCardALine1); }
			set { setAddressField(FieldIndicies.BackupCardALine1Address, EnableBackupCardALine1, value); }
		}

		/// <summary>
		/// Gets or sets the type of addressing in use on line 2 on backup card A.
		/// </summary>
		/// <value>The type of addressing in use on line 2 on backup card A.</value>
		public AddressType EnableBackupCardALine2
		{
			get { return (AddressType)getField(FieldIndicies.EnableBackupCardALine2); }
			set { setField(FieldIndicies.EnableBackupCardALine2, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the type of address for line 2 on backup card A.
		/// </summary>
		/// <value>The backup card A line 2 address.</value>
		public string BackupCardALine2Address
		{
			get { return getAddressField(FieldIndicies.BackupCardALine2Address, EnableBackupCardALine2); }
			set { setAddressField(FieldIndicies.BackupCardALine2Address, EnableBackupCardALine2, value); }
		}

		/// <summary>
		/// Gets or sets the network ID for card 1.
		/// </summary>
		/// <value>The network ID for card 1.</value>
		public string NetworkIdForCard1
		{
			get { return getNetworkId(FieldIndicies.NetworkIdForCard1); }
			set { setNetworkId(FieldIndicies.NetworkIdForCard1, value); }
		}

		/// <summary>
		/// Gets or sets the network ID for card 2.
		/// </summary>
		/// <value>The network ID for card 2.</value>
		public string NetworkIdForCard2
		{
			get { return getNetworkId(FieldIndicies.NetworkIdForCard2); }
			set { setNetworkId(FieldIndicies.NetworkIdForCard2, value); }
		}

		/// <summary>
		/// Gets or sets the network ID for backup.
		/// </summary>
		/// <value>The network ID for backup.</value>
		public string NetworkIdForBackup
		{
			get { return getNetworkId(FieldIndicies.NetworkIdForBackup); }
			set { setNetworkId(FieldIndicies.NetworkIdForBackup, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the primary path should be disabled when communications
		/// are via an alternate path (card 1).
		/// </summary>
		/// <value>
		/// <c>true</c> to disable the primary path when alternate path active (card 1); <c>false</c> to
		/// leave the primary path enabled.
		/// </value>
		public bool UseAlternateRouterForCard1
		{
			// This flag is bit 0x01 of byte 60, the same byte that begins NetworkIdForCard1.
			// Writing the ID can therefore change it, and setting it changes the ID's first
			// character.
			get { return getBoolField(FieldIndicies.NetworkIdForCard1, FieldMasks.UseAlternateRouter); }
			set { setBoolField(FieldIndicies.NetworkIdForCard1, value, FieldMasks.UseAlternateRouter); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the primary path should be disabled when communications
		/// are via an alternate path (card 2).
		/// </summary>
		/// <value>
		/// <c>true</c> to disable the primary path when alternate path active (card 2); <c>false</c> to
		/// leave the primary path enabled.
		/// </value>
		public bool UseAlternateRouterForCard2
		{
			get { return getBoolField(FieldIndicies.NetworkIdForCard2, FieldMasks.UseAlternateRouter); }
			set { setBoolField(FieldIndicies.NetworkIdForCard2, value, FieldMasks.UseAlternateRouter); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the primary path should be disabled when communications
		/// are via an alternate path (card backup).
		/// </summary>
		/// <value>
		/// <c>true</c> to disable the primary path when alternate path active (card backup); <c>false</c> to
		/// leave the primary path enabled.
		/// </value>
		public bool UseAlternateRouterForBackup
		{
			get { return getBoolField(FieldIndicies.NetworkIdForBackup, FieldMasks.UseAlternateRouter); }
			set { setBoolField(FieldIndicies.NetworkIdForBackup, value, FieldMasks.UseAlternateRouter); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether non-important alarms should be queued.
		/// </summary>
		/// <value><c>true</c> to queue non-important alarms; <c>false</c> to discard non-important
		/// alarms.</value>
		public bool QueueNonImportantAlarms
		{
			// Byte 84 packs several flags. This mask has the value 0x01, the same as the
			// QueueNonImportantAlarms bit, and the other bits are left untouched.
			get { return getBoolField(FieldIndicies.QueueNonImportantAlarms, FieldMasks.UseAlternateRouter); }
			set { setBoolField(FieldIndicies.QueueNonImportantAlarms, value, FieldMasks.UseAlternateRouter); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether TCP connections are to be attempted to base stations
		/// </summary>
		/// <value><c>true</c> TCP connections will attempted; <c>false</c> TCP connections
		/// will not be attempted.</value>
		public bool TcpConnectionToBaseStation
		{
			get { return getBoolField(FieldIndicies.QueueNonImportantAlarms, FieldMasks.TcpConnectionToBaseStation); }
			set { setBoolField(FieldIndicies.QueueNonImportantAlarms, value, FieldMasks.TcpConnectionToBaseStation); }
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether Rijndael encryption message authentication codes are required.
		/// </summary>
		/// <value><c>true</c> to enable Rijndael MAC; <c>false</c> to not enable Rijndael MAC.</value>
		public bool EnableRijndaelMac
		{
			get { return getBoolField(FieldIndicies.QueueNonImportantAlarms, FieldMasks.EnableRijndaelMac); }
			set { setBoolField(FieldIndicies.QueueNonImportantAlarms, value, FieldMasks.EnableRijndaelMac); }
		}

		/// <summary>
		/// Gets or sets the Rijndael encryption type.
		/// </summary>
		/// <value>The Rijndael encryption type when <see cref="EnableRijndaelMac"/> is set;
		/// otherwise always 0.</value>
		public int EncryptionType
		{
			// Reads as 0 whenever EnableRijndaelMac is false, whatever bits 0x0C hold.
			get { return EnableRijndaelMac ? getField(FieldIndicies.QueueNonImportantAlarms, FieldMasks.EncryptionType) : 0; }
			// Writes are dropped unless EnableRijndaelMac is already true, so set that flag first.
			set { if (EnableRijndaelMac)
				setField(FieldIndicies.QueueNonImportantAlarms, (byte)value, FieldMasks.EncryptionType); }
		}

		/// <summary>
		/// Gets or sets the time in minutes between normal contacts.
		/// </summary>
		/// <value>The time in minutes between normal contacts.</value>
		public int ContactSleepTime
		{
			// Single byte: values above 255 are truncated by the cast, e.g. 300 is stored as 44.
			get { return getField(FieldIndicies.ContactSleepTime); }
			set { setField(FieldIndicies.ContactSleepTime, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the timeout increment for Primary path.
		/// </summary>
		/// <value>The connect Primary Timeout. 0 - No connect. 1 to 30 = multiplied by 2, that is 2s to 60s.</value>
		public int ContactSleepWindow
		{
			// Per the value description, 0 means no connect, and 1 to 30 are multiplied by 2 to
			// give 2 s to 60 s.
			get { return getField(FieldIndicies.ContactSleepWindow); }
			set { setField(FieldIndicies.ContactSleepWindow, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the time in seconds to wait for a response to a normal contact.
		/// </summary>
		/// <value>The time in seconds to wait for a response to a normal contact.</value>
		public int ContactResponseTime
		{
			get { return getField(FieldIndicies.ContactResponseTime); }
			set { setField(FieldIndicies.ContactResponseTime, (byte)value); }
		}

		/// <summary>
		/// Gets or sets  Number of times to try contacting this name address.
		/// </summary>
		/// <value>Value stored.</value>
		public int ContactRetry
		{
			get { return getField(FieldIndicies.ContactRetry); }
			set { setField(FieldIndicies.ContactRetry, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the number of minutes between primary and secondary connection attempts to the SAS.
		/// </summary>
		/// <value>The connect minutes.</value>
		public int WaitingTimeBetweenContacts
		{
			get { return getField(FieldIndicies.WaitingTimeBetweenContacts); }
			set { setField(FieldIndicies.WaitingTimeBetweenContacts, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the  time in seconds to wait for a response to an alarm data message.
		/// </summary>
		/// <value>Time in seconds to wait for a response to an alarm data message.</value>
		public int ResponseTime
		{
			get { return getField(FieldIndicies.ResponseTime); }
			set { setField(FieldIndicies.ResponseTime, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the number of times to retry contacting the SAS when an alarm is pending.
		/// </summary>
		/// <value>The number of times to retry contacting the SAS when an alarm is pending.</value>
		public int Retry
		{
			get { return getField(FieldIndicies.Retry); }
			set { setField(FieldIndicies.Retry, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the  time to wait after an alarm event before trying to contact the host.
		/// </summary>
		/// <value>The time to wait after an alarm event before trying to contact the host.</value>
		public int WaitingTimeForNewHeartbeat
		{
			get { return getField(FieldIndicies.WaitingTimeForNewHeartbeat); }
			set { setField(FieldIndicies.WaitingTimeForNewHeartbeat, (byte)value); }
		}

		/// <summary>
		/// Gets or sets the number of minutes before restoring connection to secondary.
		/// </summary>
		/// <value>The connection restore timeout.</value>
		public int SecondaryActivateTimer
		{
			get
			{
				// The timer is a 16-bit little-endian value spread over bytes 94 and 95. For
				// example, bytes 0x2C 0x01 give 300 minutes.
				int result = 0;
				result = getField(FieldIndicies.SecondaryActivateTimerLowByte);
				result += getField(FieldIndicies.SecondaryActivateTimerHighByte) << 8;
				return result;
			}
			set
			{
				// Only the low 16 bits are kept. Writing 300 stores 0x2C then 0x01.
				setField(FieldIndicies.SecondaryActivateTimerLowByte, (byte)(value & 0xFF));
				setField(FieldIndicies.SecondaryActivateTimerHighByte, (byte)(value >> 8));
			}
		}

		/// <summary>
		/// Gets or sets the number of minutes before restoring connection to tertiary.
		/// </summary>
		/// <value>The connection restore timeout.</value>
		public int TertiaryActivateTimer
		{
			get
			{
				// The timer is a 16-bit little-endian value spread over bytes 96 and 97.
				int result = 0;
				result = getField(FieldIndicies.TertiaryActivateTimerLowByte);
				result += getField(FieldIndicies.TertiaryActivateTimerHighByte) << 8;
				return result;
			}
			set
			{
				// Only the low 16 bits are kept, split into low and high bytes.
				setField(FieldIndicies.TertiaryActivateTimerLowByte, (byte)(value & 0xFF));
				setField(FieldIndicies.TertiaryActivateTimerHighByte, (byte)(value >> 8));
			}
		}
		#endregion
	}
	#endregion
}
