using System;
using System.Globalization;
using System.Text;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Defines the Controller Ports Dialup Protocol configuration record.
	/// </summary>
	public sealed class ControllerDialupProtocol : ObjectBase
	{
		#region Constants
		/// <summary>
		/// The whole record is a 4-byte header, the application segment, 2 more bytes, then the
		/// link segment. With these sizes that gives 4 + 14 + 2 + 37 = 57 bytes.
		/// </summary>
		public const int ApplicationBlockSize = 14;
		public const int LinkBlockSize = 37;
		public const int PhoneNumberSize = 10;
		public const int PreDialDigitSize = 1;
		public const int BlockSize = 4 + ApplicationBlockSize + 2 + LinkBlockSize;
		#endregion


		#region Definitions
		/// <summary>
		/// These are byte offsets into the record. Names that share an offset are packed into one
		/// byte and are told apart by the matching entry in FieldMasks.
		/// </summary>
		private enum FieldIndicies
		{
			/// <summary>
			/// Priority uses the low 7 bits of byte 0, and NewFormat uses its top bit.
			/// </summary>
			Priority = 0,
			NewFormat = 0,
			ApplicationProtocol = 1,
			SessionProtocol = 2,
			LinkProtocol = 3,
			ApplicationSize = 4,
			ContactTime = 5,
			EnableLeadedLine = 5,
			Flags = 6,
			RetryTimer = 7,
			RetrySleepTimer = 8,
			RetryCount = 9,
			Spare = 10,
			/// <summary>
			/// These offsets from LinkSize onward assume a 14-byte application segment. Getters
			/// shift them by AdjustLinkSize when the record declares another size.
			/// </summary>
			Checksum = 18,
			LinkSize = 19,
			/// <summary>
			/// The phone number takes bytes 20 to 29 as packed digits. Its last byte doubles as the
			/// predial digit byte when that option is on.
			/// </summary>
			PhoneNumber = 20,
			PredialDigits = 29,
			MessageResponseTime = 30,
			MaximumNoResponses = 31,
			MaximumInvalidResponses = 32,
			EnablePredialDigit = 33,
			StrictContactIdHandshaking = 33,
			MaximumRetries = 34,
			EchoTime = 35,
			ModemType = 36,
			EnableDialTone = 36,
			CallEstablishDelay = 37,
			RingsToAnswer = 38,
			AnswerOnRedial = 38,
			AnswerWithListenOnRedial = 38,
			AnswerEstablishTime = 39,
			EstablishInactivityTime = 40,
			DataInactivityTime = 41,
			CommandPollTime = 42,
			NumberOfNoResponses = 43,
			CommandResponseTime = 44,
			PhoneTestTime = 45,
			SerialCommControllerResetTime = 46,
			BaudRate = 47,
			Bits = 48,
			Stops = 49,
			Parity = 50,
			EnableAutoDataCarrierDetect = 50,
			EnableAutoClearToSend = 50,
			EnableAutoRequestToSend = 50,
			TransmitBufferSize = 51,
			MaximumIdleTime = 52,
			PhysicalProtocol = 53,
			ModemStringDataSize = 54,
			ModemString1Index = 55,
			ModemString2Index = 56
		}

		/// <summary>
		/// Each mask picks out the bits of the shared byte that one field owns. Fields on the same
		/// offset must keep masks that do not overlap, or one setter will clobber another.
		/// </summary>
		private enum FieldMasks
		{
			Priority = 0x7F,
			NewFormat = 0x80,
			ContactTime = 0x7F,
			EnableLeadedLine = 0x80,
			EnablePredialDigit = 0x01,
			StrictContactIdHandshaking = 0x02,
			ModemType = 0x7F,
			RingsToAnswer = 0x3F,
			AnswerOnRedial = 0x80,
			AnswerWithListenOnRedial = 0x40,
			EnableDialTone = 0x80,
			Parity = 0x0F,
			EnableAutoDataCarrierDetect = 0x20,
			EnableAutoClearToSend = 0x40,
			EnableAutoRequestToSend = 0x80
		}
		#endregion


		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="ControllerDialupProtocol"/> class.
		/// </summary>
		public ControllerDialupProtocol() : this(new byte[ControllerDialupProtocol.BlockSize], true) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="ControllerDialupProtocol"/> class using a byte array.
		/// </summary>
		/// <param name="configurationData">The byte array to intialize the record.</param>
		/// <param name="initializeData">Indicates whether to initialize the data to defaults.</param>
		public ControllerDialupProtocol(byte[] configurationData, bool initializeData) : base(ConfigurationType.ControllerDialupProtocol, 0, configurationData)
		{
			// The base constructor has already received the array by the time this check runs.
			if (configurationData == null) throw new ArgumentNullException("configurationData");

			// Defaults are written only for new records, so bytes read from a controller are left
			// as they are.
			if (initializeData)
			{
				// Set some defaults
				SetBooleanField((int)FieldIndicies.Priority, true, (byte)FieldMasks.NewFormat);
				SetField((int)FieldIndicies.ApplicationProtocol, (byte)ApplicationProtocol.Zendenex);
				SetField((int)FieldIndicies.SessionProtocol, (byte)SessionProtocol.SessionLess);
				SetField((int)FieldIndicies.LinkProtocol, (byte)LinkProtocol.GenericDialupProtocol);
				// The size bytes written here are what AdjustLinkSize later reads. Writing 14
				// keeps every link offset at its nominal position.
				SetField((int)FieldIndicies.ApplicationSize, (byte)ApplicationBlockSize);
				SetField((int)FieldIndicies.LinkSize, (byte)LinkBlockSize);
				SetField((int)FieldIndicies.ModemStringDataSize, 2);
			}
		}
		#endregion


		#region Methods
		private byte getField(FieldIndicies index)
		{
			return GetField((int)index);
		}

		private byte getField(FieldIndicies index, FieldMasks mask)
		{
			return GetField((int)index, (byte)mask);
		}

		private bool getBoolField(FieldIndicies index, FieldMasks mask)
		{
			return GetBooleanField((int)index, (byte)mask);
		}

		/// <summary>
		/// Decodes packed digits, two per byte, high nibble first. A nibble of 0x0F ends the
		/// string, 0x0B reads as '+', and 10 reads as ','. For example, bytes 0x12 0xA4 0xFF decode
		/// to "12,4". At most textSize * 2 characters come back.
		/// </summary>
		private string getBcdField(FieldIndicies offset, int textSize)
		{
			StringBuilder valueBuilder = new StringBuilder();

			// Loop for length of data
			for (int pointer = 0; pointer < textSize; pointer++)
			{
				// Get next BCD byte
				byte bcdByte = GetMessageByte((int)offset + pointer);

				// The first digit
				byte high = BytePacker.GetUpperNibble(bcdByte);
				byte low = BytePacker.GetLowerNibble(bcdByte);

				switch (high)
				{
					case 0x0F :
						// End of string
						break;
					case 0x0B :
						// Next string should be modem
						valueBuilder.Append('+');
						break;
					// The value 10 is PhoneNumberSize reused as a nibble code for the delay
					// character. It has nothing to do with the field length.
					case (byte)PhoneNumberSize :
						// Delay character
						valueBuilder.Append(',');
						break;
					default :
						// Convert to ASCII
						valueBuilder.Append(high.ToString(CultureInfo.InvariantCulture));
						break;
				}

				// The check comes after the switch so a terminating high nibble ends the string
				// before the low nibble is read.
				if (high == 0x0F)
					// End of string
					break;

				if (low == 0x0F)
					// End of string
					break;
				else if (low == 0x0B)
					// Next string should be modem
					valueBuilder.Append('+');
				else if (low == (byte)PhoneNumberSize)
					// Delay character
					valueBuilder.Append(',');
				else
					// Convert to ASCII
					valueBuilder.Append(low.ToString(CultureInfo.InvariantCulture));
			}

			return valueBuilder.ToString();
		}


		private void setField(FieldIndicies index, byte value)
		{
			SetField((int)index, value);
		}

		private void setField(FieldIndicies index, byte value, FieldMasks mask)
		{
			SetField((int)index, value, (byte)mask);
		}

		private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
		{
			SetBooleanField((int)index, value, (byte)mask);
		}

		/// <summary>
		/// Encodes a string as packed digits, two per byte, high nibble first. ',' and '*' become
		/// 10, and '+', 'w' and 'W' become 0x0B. Any other character must be a single decimal
		/// digit, or Convert.ToByte throws a FormatException. A value longer than textSize * 2
		/// throws rather than run past the field end.
		/// </summary>
		private void setBcdField(FieldIndicies offset, string value, int textSize)
		{
			if (value.Length > textSize * 2)
				throw new ArgumentOutOfRangeException("value", (textSize * 2).ToString(CultureInfo.InvariantCulture) + " characters at most are expected");

			// Clear the field
			for (int pointer = 0; pointer < textSize; pointer++)
				this.setField(offset + pointer, (byte)0xFF);

			// Set the data
			for (int pointer = 0; pointer < value.Length; pointer++)
			{
				// The current byte is read back so that writing a low nibble keeps the high nibble
				// set on the previous pass. For example, "123" is stored as 0x12 0x3F.
				byte bcdByte = this.getField(offset + pointer / 2);

				// Set the high nibble
				if (pointer % 2 == 0)
				{
					switch (value[pointer])
					{
						case ',' :
						case '*' :
							bcdByte = BytePacker.SetUpperNibble(bcdByte, PhoneNumberSize);
							break;
						case '+' :
						case 'w' :
						case 'W' :
							bcdByte = BytePacker.SetUpperNibble(bcdByte, 0x0B);
							break;
						default :
							bcdByte = BytePacker.SetUpperNibble(bcdByte, Convert.ToByte(value[pointer].ToString(), CultureInfo.InvariantCulture));
							break;
					}
				}
				// Set the low nibble
				else
				{
					switch (value[pointer])
					{
						case ',' :
						case '*' :
							bcdByte = BytePacker.SetLowerNibble(bcdByte, PhoneNumberSize);
							break;
						case '+' :
						case 'w' :
						case 'W' :
							bcdByte = BytePacker.SetLowerNibble(bcdByte, 0x0B);
							break;
						default :
							bcdByte = BytePacker.SetLowerNibble(bcdByte, Convert.ToByte(value[pointer].ToString(), CultureInfo.InvariantCulture));
							break;
					}
				}
				this.setField(offset + pointer / 2, bcdByte);
			}
		}
		#endregion


		#region Properties (Application Segment)

		/// <summary>
		/// Gets or sets the dialout port priority.
		/// </summary>
		public PortPriority Priority
		{
			get
			{
				return (PortPriority)this.getField(FieldIndicies.Priority, FieldMasks.Priority);
			}
			set
			{
				this.setField(FieldIndicies.Priority, (byte)value, FieldMasks.Priority);
			}
		}

		/// <summary>
		/// Indicates whether the new data format has been used.
		/// </summary>
		public bool NewFormat
		{
			get
			{
				return this.getBoolField(FieldIndicies.Priority, FieldMasks.NewFormat);
			}
		}

		/// <summary>
		/// Gets the port's application protocol.
		/// </summary>
		public ApplicationProtocol ApplicationProtocol
		{
			get
			{
				return (ApplicationProtocol)this.getField(FieldIndicies.ApplicationProtocol);
			}
		}

		/// <summary>
		/// Gets the port's session protocol.
		/// </summary>
		public SessionProtocol SessionProtocol
		{
			get
			{
				return (SessionProtocol)this.getField(FieldIndicies.SessionProtocol);
			} 
		}

		/// <summary>
		/// Gets the port's link protocol.
		/// </summary>
		public LinkProtocol LinkProtocol
		{
			get
			{
				return (LinkProtocol)this.getField(FieldIndicies.LinkProtocol);
			} 
		}

		/// <summary>
		/// Gets the size of the application segment.
		/// </summary>
		public int ApplicationSize
		{
			get
			{
				return this.getField(FieldIndicies.ApplicationSize);
			}
		}

		/// <summary>
		/// Gets or sets the port's contact time constraints.
		/// </summary>
		public int ContactTime
		{
			get
			{
				return this.getField(FieldIndicies.ContactTime, FieldMasks.ContactTime);
			}
			set
			{
				this.setField(FieldIndicies.ContactTime, (byte)value, FieldMasks.ContactTime);
			}
		}

		/// <summary>
		/// Gets or sets whether the keypad leaded lines are enabled.
		/// </summary>
		public bool EnableLeadedLine
		{
			get
			{
				return this.getBoolField(FieldIndicies.ContactTime, FieldMasks.EnableLeadedLine);
			}
			set
			{
				this.setBoolField(FieldIndicies.ContactTime, value, FieldMasks.EnableLeadedLine);
			}
		}

		/// <summary>
		/// Gets or sets the time to retry, if enabled, telephone queue stays.
		/// </summary>
		public int RetryTimer
		{
			get
			{
				return this.getField(FieldIndicies.RetryTimer);
			}
			set
			{
				this.setField(FieldIndicies.RetryTimer, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the time to retry, if enabled, the sleep time between retries.
		/// </summary>
		public int RetrySleepTimer
		{
			get
			{
				return this.getField(FieldIndicies.RetrySleepTimer);
			}
			set
			{
				this.setField(FieldIndicies.RetrySleepTimer, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the number of auto retries to attempt.
		/// </summary>
		public int RetryCount
		{
			get
			{
				return this.getField(FieldIndicies.RetryCount);
			}
			set
			{
				this.setField(FieldIndicies.RetryCount, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the checksum value.
		/// </summary>
		public int Checksum
		{
			get
			{
				return this.getField(FieldIndicies.Checksum);
			}
			set
			{
				this.setField(FieldIndicies.Checksum, (byte)value);
			}
		}

		/// <summary>
		/// Gets the size of the link segment.
		/// </summary>
		public int LinkSize
		{
			get
			{
				// The link segment starts right after the application segment, so its position
				// moves with ApplicationSize.
				return this.getField(FieldIndicies.LinkSize + this.AdjustLinkSize);
			}
		}

		/// <summary>
		/// Sets or gets the controller telephone number to call.
		/// </summary>
		public string PhoneNumber
		{
			get
			{
				// With the predial digit on, the number gets only 9 bytes (18 digits) so that byte
				// 29 stays free for the predial digit.
				if (this.EnablePreDialDigit)
					return this.getBcdField(FieldIndicies.PhoneNumber + this.AdjustLinkSize, PhoneNumberSize - PreDialDigitSize);
				else
					return this.getBcdField(FieldIndicies.PhoneNumber + this.AdjustLinkSize, PhoneNumberSize);
			}
			set
			{
				if (this.EnablePreDialDigit)
					this.setBcdField(FieldIndicies.PhoneNumber + this.AdjustLinkSize, value, PhoneNumberSize - PreDialDigitSize);
				else
					this.setBcdField(FieldIndicies.PhoneNumber + this.AdjustLinkSize, value, PhoneNumberSize);
			}
		}
		#endregion


		#region Properties (Link Segment)
		/// <summary>
		/// Gets or sets the time the port will wait for a response to a message.
		/// </summary>
		public int MessageResponseTime
		{
			get
			{
				return this.getField(FieldIndicies.MessageResponseTime + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.MessageResponseTime + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the maximum number of consecutive times the port will not receive
		/// a message response before forcing the port permanently off line.
		/// </summary>
		public int MaximumNoResponses
		{
			get
			{
				return this.getField(FieldIndicies.MaximumNoResponses + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.MaximumNoResponses + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the maximum number of consecutive times the port will
		/// receive an invalid response before forcing the port permanently off line.
		/// </summary>
		public int MaximumInvalidResponses
		{
			get
			{
				return this.getField(FieldIndicies.MaximumInvalidResponses + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.MaximumInvalidResponses + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets whether the predial digit is enabled.
		/// </summary>
		public bool EnablePreDialDigit
		{
			get
			{
				// Bit 0x01 of this byte is the predial flag and bit 0x02 is
				// StrictContactIdHandshaking. The two setters change only their own bit.
				return this.getBoolField(FieldIndicies.EnablePredialDigit + this.AdjustLinkSize, FieldMasks.EnablePredialDigit);
			}
			set
			{
				this.setBoolField(FieldIndicies.EnablePredialDigit + this.AdjustLinkSize, value, FieldMasks.EnablePredialDigit);
			}
		}

		/// <summary>
		/// Gets or sets whether the head of the event message has to contain 
		/// the 'Nine' character.
		/// </summary>
		public bool StrictContactIdHandshaking
		{
			get
			{
				return this.getBoolField(FieldIndicies.EnablePredialDigit + this.AdjustLinkSize, FieldMasks.StrictContactIdHandshaking);
			}
			set
			{
				this.setBoolField(FieldIndicies.EnablePredialDigit + this.AdjustLinkSize, value, FieldMasks.StrictContactIdHandshaking);
			}
		}

		/// <summary>
		/// Gets or sets the predial digit.
		/// </summary>
		public string PreDialDigits
		{
			get
			{
				// Returns an empty string whenever the flag is off, even if byte 29 still holds
				// data.
				if (!this.EnablePreDialDigit)
					return string.Empty;
				else
					return this.getBcdField(FieldIndicies.PredialDigits + this.AdjustLinkSize, PreDialDigitSize);
			}
			set
			{
				// The digit is written only when the flag is already on. EnablePreDialDigit has to
				// be set before this property, or the value is dropped without notice.
				if (this.EnablePreDialDigit)
					this.setBcdField(FieldIndicies.PredialDigits + this.AdjustLinkSize, value, PreDialDigitSize);
			}
		}

		/// <summary>
		/// Gets or sets the number of retries to be attempted if the call fails.
		/// </summary>
		public int MaximumRetries
		{
			get
			{
				return this.getField(FieldIndicies.MaximumRetries + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.MaximumRetries + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the time period after the last data was received or the operation 
		/// of a command before the port will not accept any more garbage.
		/// </summary>
		public int EchoTime
		{
			get
			{
				return this.getField(FieldIndicies.EchoTime + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.EchoTime + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the dial up modem type.
		/// </summary>
		public int ModemType
		{
			get
			{
				// The low 7 bits hold the modem type and the top bit holds EnableDialTone.
				return this.getField(FieldIndicies.ModemType + this.AdjustLinkSize, FieldMasks.ModemType);
			}
			set
			{
				this.setField(FieldIndicies.ModemType + this.AdjustLinkSize, (byte)value, FieldMasks.ModemType);
			}
		}

		/// <summary>
		/// Gets or sets whether to wait for a dial tone.
		/// </summary>
		public bool EnableDialTone
		{
			get
			{
				return this.getBoolField(FieldIndicies.EnableDialTone + this.AdjustLinkSize, FieldMasks.EnableDialTone);
			}
			set
			{
				this.setBoolField(FieldIndicies.ModemType + this.AdjustLinkSize, value, FieldMasks.EnableDialTone);
			}
		}

		/// <summary>
		/// Gets or sets the delay time between attempts to establish another call.
		/// </summary>
		public int CallEstablishDelay
		{
			get
			{
				return this.getField(FieldIndicies.CallEstablishDelay + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.CallEstablishDelay + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the number of rings to wait before answering the network.
		/// </summary>
		public int RingsToAnswer
		{
			get
			{
				// The low 6 bits hold the ring count, so up to 63 rings. Bit 0x40 holds
				// listen-on-redial and bit 0x80 holds answer-on-redial.
				return this.getField(FieldIndicies.RingsToAnswer + this.AdjustLinkSize, FieldMasks.RingsToAnswer);
			}
			set
			{
				this.setField(FieldIndicies.RingsToAnswer + this.AdjustLinkSize, (byte)value, FieldMasks.RingsToAnswer);
			}
		}

		/// <summary>
		/// Gets or sets whether a call should be answered when a re-dial is received.
		/// </summary>
		public bool AnswerOnRedial
		{
			get
			{
				return this.getBoolField(FieldIndicies.RingsToAnswer + this.AdjustLinkSize, FieldMasks.AnswerOnRedial);
			}
			set
			{
				this.setBoolField(FieldIndicies.RingsToAnswer + this.AdjustLinkSize, value, FieldMasks.AnswerOnRedial);
			}
		}

		/// <summary>
		/// Gets or sets whether to answer when a network redials and the port has received 
		/// a call from the network while on while transmitting.
		/// </summary>
		public bool AnswerWithListenOnRedial
		{
			get
			{
				return this.getBoolField(FieldIndicies.RingsToAnswer + this.AdjustLinkSize, FieldMasks.AnswerWithListenOnRedial);
			}
			set
			{
				this.setBoolField(FieldIndicies.RingsToAnswer + this.AdjustLinkSize, value, FieldMasks.AnswerWithListenOnRedial);
			}
		}

		/// <summary>
		/// Gets or sets the time to allow for a neighbor port to come on line after dialing.
		/// </summary>
		public int AnswerEstablishTime
		{
			get
			{
				return this.getField(FieldIndicies.AnswerEstablishTime + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.AnswerEstablishTime + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the length of time to wait for an inactive neighbor port to 
		/// become connected with this port.
		/// </summary>
		public int EstablishInactivityTime
		{
			get
			{
				return this.getField(FieldIndicies.EstablishInactivityTime + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.EstablishInactivityTime + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the length of time between messages where no data could be exchanged.
		/// </summary>
		public int DataInactivityTime
		{
			get
			{
				return this.getField(FieldIndicies.DataInactivityTime + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.DataInactivityTime + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the length of time between forcing retries of commands, including polling.
		/// </summary>
		public int CommandPollTime
		{
			get
			{
				return this.getField(FieldIndicies.CommandPollTime + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.CommandPollTime + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the length of time between forcing retries of commands where
		/// there is no response.
		/// </summary>
		public int NumberOfNoResponses
		{
			get
			{
				return this.getField(FieldIndicies.NumberOfNoResponses + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.NumberOfNoResponses + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the time which the port will wait for a command response.
		/// </summary>
		public int CommandResponseTime
		{
			get
			{
				return this.getField(FieldIndicies.CommandResponseTime + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.CommandResponseTime + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the length of time to wait before testing for a dial tone.
		/// </summary>
		public int PhoneTestTime
		{
			get
			{
				return this.getField(FieldIndicies.PhoneTestTime + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.PhoneTestTime + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the length of time to allow after the controller communications 
		/// port has been reset.
		/// </summary>
		public int SerialCommunicationControllerResetTime
		{
			get
			{
				return this.getField(FieldIndicies.SerialCommControllerResetTime + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.SerialCommControllerResetTime + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the port baud rate.
		/// </summary>
		public BaudRate BaudRate
		{
			get
			{
				return (BaudRate)this.getField(FieldIndicies.BaudRate + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.BaudRate + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the port data bits.
		/// </summary>
		public int Bits
		{
			get
			{
				return this.getField(FieldIndicies.Bits + this.AdjustLinkSize);
			}
			set
			{
				// Only 5 to 8 data bits are accepted. Anything else throws before the byte is
				// touched.
				if (value < 5 || value > 8)
					throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");

				this.setField(FieldIndicies.Bits + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the port stop bits.
		/// </summary>
		public int Stops
		{
			get
			{
				return this.getField(FieldIndicies.Stops + this.AdjustLinkSize);
			}
			set
			{
				// Only 1 or 2 stop bits are accepted.
				if (value < 1 || value > 2)
					throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");

				this.setField(FieldIndicies.Stops + this.AdjustLinkSize, (byte)value);
			} 
		}

		/// <summary>
		/// Gets or sets the port parity.
		/// </summary>
		public Parity Parity
		{
			get
			{
				// Parity uses the low nibble of this byte. Bits 0x20, 0x40 and 0x80 hold the
				// carrier-detect, clear-to-send and request-to-send flags.
				return (Parity)this.getField(FieldIndicies.Parity + this.AdjustLinkSize, FieldMasks.Parity);
			}
			set
			{
				this.setField(FieldIndicies.Parity + this.AdjustLinkSize, (byte)value, FieldMasks.Parity);
			}
		} 

		/// <summary>
		/// Gets or sets whether to detect the presence of a data carrier when 
		/// establishing a connection.
		/// </summary>
		public bool EnableAutoDataCarrierDetect
		{
			get
			{
				return this.getBoolField(FieldIndicies.EnableAutoDataCarrierDetect + this.AdjustLinkSize, FieldMasks.EnableAutoDataCarrierDetect);
			}
			set
			{
				this.setBoolField(FieldIndicies.Parity + this.AdjustLinkSize, value, FieldMasks.EnableAutoDataCarrierDetect);
			}
		}

		/// <summary>
		/// Gets or sets whether to have the port issue a clear-to-send.
		/// </summary>
		public bool EnableAutoClearToSend
		{
			get
			{
				return this.getBoolField(FieldIndicies.EnableAutoClearToSend + this.AdjustLinkSize, FieldMasks.EnableAutoClearToSend);
			}
			set
			{
				this.setBoolField(FieldIndicies.Parity + this.AdjustLinkSize, value, FieldMasks.EnableAutoClearToSend);
			}
		}

		/// <summary>
		/// Gets or sets whether to have the port raise its request to send status.
		/// </summary>
		public bool EnableAutoRequestToSend
		{
			get
			{
				return this.getBoolField(FieldIndicies.EnableAutoRequestToSend + this.AdjustLinkSize, FieldMasks.EnableAutoRequestToSend);
			}
			set
			{
				this.setBoolField(FieldIndicies.Parity + this.AdjustLinkSize, value, FieldMasks.EnableAutoRequestToSend);
			}
		}

		/// <summary>
		/// Gets or sets the port outgoing transmit buffer size (bytes).
		/// </summary>
		public int TransmitBufferSize
		{
			get
			{
				return this.getField(FieldIndicies.TransmitBufferSize + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.TransmitBufferSize + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the maximum length of time allowed to exchange data.
		/// </summary>
		public int MaximumIdleTime
		{
			get
			{
				return this.getField(FieldIndicies.MaximumIdleTime + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.MaximumIdleTime + this.AdjustLinkSize, (byte)value);
			}
		} 

		/// <summary>
		/// The port's physical protocol.
		/// </summary>
		public PhysicalProtocol1 PhysicalProtocol
		{
			get
			{
				return (PhysicalProtocol1)this.getField(FieldIndicies.PhysicalProtocol + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.PhysicalProtocol + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the first modem string to use.
		/// </summary>
		public int ModemString1Index
		{
			get
			{
				return this.getField(FieldIndicies.ModemString1Index + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.ModemString1Index + this.AdjustLinkSize, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the second modem string to use.
		/// </summary>
		public int ModemString2Index
		{
			get
			{
				return this.getField(FieldIndicies.ModemString2Index + this.AdjustLinkSize);
			}
			set
			{
				this.setField(FieldIndicies.ModemString2Index + this.AdjustLinkSize, (byte)value);
			}
		}

		// Returns the difference between application data size and the default
		private int AdjustLinkSize
		{
			// The link block begins after the 4-byte header, the application segment and one size
			// byte, so nominally at 4 + 14 + 1 = 19. An application size of 16 gives an adjustment
			// of 2, and each link field is read two bytes further on.
			get
			{
				// The actual link starting location less the one expected with a 14-byte application
				return 4 + this.ApplicationSize + 1 - (int)FieldIndicies.LinkSize;
			}
		}
		#endregion
	}
}
