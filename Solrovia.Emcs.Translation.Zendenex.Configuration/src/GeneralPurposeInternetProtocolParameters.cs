using System;
using System.Text;
using System.Globalization;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// This object provides an Emcs view of an General Purpose/Internet Protocol (Descriptor RN29) configuration object.
	/// </summary>
	public sealed class GeneralPurposeInternetProtocolParameters
		: ObjectBase
	{
		/// <summary>
		/// The maximum number of entries available in the object.
		/// </summary>
		public const int MaxEntries = 6;

		/// <summary>
		/// The number of bytes per entry in the byte stream.
		/// </summary>
		public const int EntrySize = 30;

		/// <summary>
		/// The maximum size for LogOnName.
		/// </summary>
		public const int LogOnNameSize = 15;

		/// <summary>
		/// The interval value used with 5 second intervals.
		/// </summary>
		public const int IntervalTime5 = 5;

		/// <summary>
		/// The interval value used with 15 minutes intervals.
		/// </summary>
		public const int IntervalTime15 = 15;

		/// <summary>
		/// The descriptor string used to identify this object.
		/// </summary>
		public const string Identifier = "RN29";

		/// <summary>
		/// Defailt construction for a GeneralPurposeInternetProtocolParameters object.
		/// </summary>
		public GeneralPurposeInternetProtocolParameters()
			: this (new byte[180])
		{
		}

		/// <summary>
		/// Construction from a byte stream for a GeneralPurposeInternetProtocolParameters object.
		/// </summary>
		/// <param name="configurationData">
		/// A byte array containing the configuration data that will be parsed and populate the object.
		/// </param>
		public GeneralPurposeInternetProtocolParameters(byte[] configurationData)
			: base (ConfigurationType.GeneralPurposeInternetProtocolParameters, (int)0, configurationData)
		{			
			//--- Validate parameters ---
			if(configurationData == null)
				throw new ArgumentNullException("configurationData");
			// The length must be exactly MaxEntries × EntrySize, 6 × 30 = 180, so the last byte of
			// entry 6, (6 - 1) × 30 + 29 = 179, lies inside the array.
			if(configurationData.Length != 180)
				throw new ArgumentOutOfRangeException("configurationData", "180" + " bytes are expected");
		} // GeneralPurposeInternetProtocolParameters()

		#region Private support methods
		/// <summary>
		/// The public accessors cast a computed offset such as 30 + 4 to FieldIndicies, which C#
		/// allows because an enum can hold any int value; this overload converts it back to the int
		/// index the base class expects.
		/// </summary>
		private byte getField(FieldIndicies index)
		{
			return GetField((int)index);
		}
		
		/// <summary>
		/// Reads only the bits selected by the mask, which is how fields sharing one byte are kept
		/// apart, such as the protocol under 127 and the TCP flag under 128 in byte 4.
		/// </summary>
		private byte getField(FieldIndicies index, FieldMasks mask)
		{
			return GetField((int)index, (byte)mask);
		}
		
		private bool getBoolField(FieldIndicies index, FieldMasks mask)
		{
			return GetBooleanField((int)index, (byte)mask);
		}

		/// <summary>
		/// Takes a raw int offset rather than a FieldIndicies value because the text field spans
		/// several bytes, LogOnNameSize of them.
		/// </summary>
		private string getField(int offset, int textSize)
		{
			return GetString(offset, textSize);
		}

		private string getIP(FieldIndicies offset)
		{
			StringBuilder temp = new StringBuilder();
			temp.Append(getField(offset).ToString(CultureInfo.InvariantCulture));
			temp.Append('.');
			temp.Append(getField(offset + 1).ToString(CultureInfo.InvariantCulture));
			temp.Append('.');
			temp.Append(getField(offset + 2).ToString(CultureInfo.InvariantCulture));
			temp.Append('.');
			temp.Append(getField(offset + 3).ToString(CultureInfo.InvariantCulture));

			return temp.ToString();
		}

		private void setField(FieldIndicies index, byte value)
		{
			SetField((int)index, value);
		}
		
		private void setField(FieldIndicies index, byte value, FieldMasks mask)
		{
			SetField((int)index, value, (byte)mask);
		}
		
		/// <summary>
		/// Sets or clears only the bits under the mask, used for the single-bit flags in bytes 4,
		/// 14 and 16.
		/// </summary>
		private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
		{
			SetBooleanField((int)index, value, (byte)mask);
		}

		private void setField(int offset, string value, int textSize)
		{
			SetString(offset, value, textSize);
		}

		/// <summary>
		/// Writes the four dotted parts to four consecutive bytes, the first part at the lowest
		/// offset.
		/// </summary>
		private void setIP(FieldIndicies offset, string value)
		{
			string[] parts = value.Split('.');
			// A string that does not split into exactly four parts, such as "10.0.1", is ignored
			// and the old address stays.
			if(parts.Length == 4)
			{
				// Convert.ToByte throws on a part such as "256" or "x"; bytes already written for
				// earlier parts stay changed.
				setField(offset, Convert.ToByte(parts[0], CultureInfo.InvariantCulture));
				setField(offset + 1, Convert.ToByte(parts[1], CultureInfo.InvariantCulture));
				setField(offset + 2, Convert.ToByte(parts[2], CultureInfo.InvariantCulture));
				setField(offset + 3, Convert.ToByte(parts[3], CultureInfo.InvariantCulture));
			}
		}
		#endregion Private support methods

		#region Field Definitions
		/// <summary>
		/// The locations in the byte-stream of different fields.
		/// </summary>
		private enum FieldIndicies
		{
			/// <summary>
			/// Positions are relative to the start of an entry. Several names share a value because
			/// bytes from 10 onward are laid out per protocol, and some fields share a byte and are
			/// told apart by FieldMasks.
			/// </summary>
			Port1 = 0,
			Port2 = 2,
			/// <summary>
			/// Byte 4 holds the protocol in its low seven bits and the TCP flag in its top bit.
			/// </summary>
			Protocol = 4,
			UseTcp = 4,
			LocalPortToUse = 5,
			IPAddress = 6,
			/// <summary>
			/// For OnSafe and IPSeriesLock the log-on name fills 15 bytes, 10 through 24, so
			/// Password at 25 follows it directly.
			/// </summary>
			LoginName = 10,
			Password = 25,
			/// <summary>
			/// Inovonics and Eyelock keep the logical device in byte 10; byte 11 is the supervise
			/// time for Inovonics and the poll time for Eyelock.
			/// </summary>
			LogicalDevice = 10,
			SuperviseTime = 11,
			/// <summary>
			/// ContactId and Sia use bytes 10 to 13 for a second address, byte 14 for encryption
			/// and three flags, byte 15 for a second password and byte 16 for the heartbeat and its
			/// interval flag.
			/// </summary>
			SecondIPAddress = 10,
			Encrypt = 14,
			UseMacAddress = 14,
			UseTimestamp = 14,
			UseAlarmQueue = 14,
			SecondPassword = 15,
			HeartbeatTime = 16,
			Use15MinInterval = 16,
			/// <summary>
			/// Eyelock places the fetcher service address in bytes 12 to 15 and the fetcher port in
			/// bytes 16 and 17.
			/// </summary>
			PollTime = 11,
			FetcherServiceIP = 12,
			FetcherPort = 16
		} // FieldIndicies  

		/// <summary>
		/// Bitmasks used to extract/set values in the byte stream.
		/// </summary>
		private enum FieldMasks
		{
			/// <summary>
			/// Protocol and HeartbeatTime both select the low seven bits (127), and UseTcp and
			/// Use15MinInterval both select the top bit (128). This is why the heartbeat accessors
			/// can pass the Protocol and UseTcp masks.
			/// </summary>
			Protocol = 127,
			UseTcp = 128,
			/// <summary>
			/// Encryption takes bits 0 and 1 of byte 14, values 0 to 3; the masks 4, 8 and 16 are
			/// separate flags in the same byte.
			/// </summary>
			Encrypt = 3,
			UseMacAddress = 4,
			UseTimestamp = 8,
			UseAlarmQueue = 16,
			HeartbeatTime = 127,
			Use15MinInterval = 128,
		} // FieldMasks
		#endregion // Field Definitions


		#region Property Accessors
		/// <summary>
		/// Stores the port little-endian. For id 2 the offset is 30, and port 8080 (0x1F90) puts
		/// 0x90 = 144 in byte 30 and 0x1F = 31 in byte 31; bits above 16 are dropped by the byte
		/// casts.
		/// </summary>
		public void SetPort1(int id, int port)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			// Entry 1 starts at byte 0 and entry 6 at byte 150.
			int offset = (id - 1) * EntrySize;
			setField((FieldIndicies)(offset + (int)FieldIndicies.Port1), (byte)(port & 255));
			setField((FieldIndicies)(offset + (int)FieldIndicies.Port1 + 1), (byte)(port >> 8));
		}

		/// <summary>
		/// Rebuilds the little-endian value as low + high × 256: bytes 144 and 31 give 144 + 31 ×
		/// 256 = 8080.
		/// </summary>
		public int GetPort1(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;
			int port = 0;
			port = getField((FieldIndicies)(offset + (int)FieldIndicies.Port1));
			port += getField((FieldIndicies)(offset + (int)FieldIndicies.Port1 + 1)) * 256;
			return port;
		}

		/// <summary>
		/// Same little-endian layout as port 1, in bytes 2 and 3, and likewise written for every
		/// protocol.
		/// </summary>
		public void SetPort2(int id, int port)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;
			setField((FieldIndicies)(offset + (int)FieldIndicies.Port2), (byte)(port & 255));
			setField((FieldIndicies)(offset + (int)FieldIndicies.Port2 + 1), (byte)(port >> 8));
		}

		public int GetPort2(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;
			int port = 0;
			port = getField((FieldIndicies)(offset + (int)FieldIndicies.Port2));
			port += getField((FieldIndicies)(offset + (int)FieldIndicies.Port2 + 1)) * 256;
			return port;
		}

		/// <summary>
		/// Writes only byte 4 under mask 127, leaving the TCP bit alone. Bytes 10 onward keep their
		/// contents and are afterwards read under the new protocol's layout.
		/// </summary>
		public void SetProtocol(int id, GeneralPurposeProtocol protocol)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;
			setField((FieldIndicies)(offset + (int)FieldIndicies.Protocol), (byte)protocol, FieldMasks.Protocol);
		}

		public GeneralPurposeProtocol GetProtocol(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;
			return (GeneralPurposeProtocol)getField((FieldIndicies)(offset + (int)FieldIndicies.Protocol), FieldMasks.Protocol);
		}

		/// <summary>
		/// The top bit of byte 4, next to the protocol, available whatever the protocol.
		/// </summary>
		public void SetUseTcp(int id, bool value)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;
			setBoolField((FieldIndicies)(offset + (int)FieldIndicies.UseTcp), value, FieldMasks.UseTcp);
		}

		public bool GetUseTcp(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;
			return getBoolField((FieldIndicies)(offset + (int)FieldIndicies.UseTcp), FieldMasks.UseTcp);
		}

		/// <summary>
		/// Stores the port number minus one, so port 1 is stored as 0 and port 3 as 2; 255 is
		/// stored unchanged as its own setting rather than becoming 254.
		/// </summary>
		public void SetLocalPortToUse(int id, int port)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;

			if(port == 255)
			{
				setField((FieldIndicies)(offset + (int)FieldIndicies.LocalPortToUse), 255);
			}
			else
			{
				setField((FieldIndicies)(offset + (int)FieldIndicies.LocalPortToUse), (byte)(port - 1));
			}
		}

		public int GetLocalPortToUse(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;
			 
			int setting = getField((FieldIndicies)(offset + (int)FieldIndicies.LocalPortToUse));
			// Reverses the minus-one encoding: a stored 2 returns 3, while a stored 255 returns
			// 255.
			if(setting != 255) setting++;
			return setting;
		}

		/// <summary>
		/// Bytes 6 to 9 of the entry, the same position for every protocol.
		/// </summary>
		public void SetIPAddress(int id, string value)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;
			setIP((FieldIndicies)(offset + (int)FieldIndicies.IPAddress), value);
		}

		public string GetIPAddress(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;
			return getIP((FieldIndicies)(offset + (int)FieldIndicies.IPAddress));
		}

		/// <summary>
		/// Writes the name only when the entry's protocol is OnSafe or IPSeriesLock; otherwise the
		/// call has no effect, because other protocols use offset 10 for other fields.
		/// </summary>
		public void SetLogOnName(int id, string value)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.OnSafe:
				case GeneralPurposeProtocol.IPSeriesLock:
				{
					int offset = (id - 1) * EntrySize;
					setField(offset + (int)FieldIndicies.LoginName, value, LogOnNameSize);
				}
					break;
				default:
					break;
			}
		}

		public string GetLogOnName(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.OnSafe:
				case GeneralPurposeProtocol.IPSeriesLock:
					return getField(offset + (int)FieldIndicies.LoginName, LogOnNameSize);
			}
			// Other protocols get an empty string instead of the bytes at offset 10, which hold
			// their own data.
			return string.Empty;
		}

		/// <summary>
		/// The byte and encoding depend on the protocol. OnSafe and SpiderLock store value - 1 at
		/// byte 25, so 5 becomes 4. IPSeriesLock stores the value itself at byte 25. ContactId and
		/// Sia store value - 1 at byte 15, and other protocols write nothing.
		/// </summary>
		public void SetPassword(int id, int value)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			GeneralPurposeProtocol protocol = GetProtocol(id);
			switch(protocol)
			{
				case GeneralPurposeProtocol.OnSafe:
				case GeneralPurposeProtocol.IPSeriesLock:
				case GeneralPurposeProtocol.SpiderLock:
				case GeneralPurposeProtocol.ContactId:
				case GeneralPurposeProtocol.Sia:

					int offset = (id - 1) * EntrySize;
					// The outer switch admits only protocols that have a password; this inner one
					// picks the byte and the encoding.
					switch(protocol)
					{
						case GeneralPurposeProtocol.OnSafe:
						case GeneralPurposeProtocol.SpiderLock:
							// OnSafe and SpiderLock store the password minus one. A value below 1
							// is not written at all, so the previous byte stays.
							if(value >= 1)
								setField((FieldIndicies)(offset + (int)FieldIndicies.Password), (byte)(value - 1));
							break;
						case GeneralPurposeProtocol.IPSeriesLock:
							// No minus-one offset here, so 0 is accepted and stored as is.
							setField((FieldIndicies)(offset + (int)FieldIndicies.Password), (byte)value);
							break;
						case GeneralPurposeProtocol.ContactId:
						case GeneralPurposeProtocol.Sia:
							if(value >= 1)
								setField((FieldIndicies)(offset + (int)FieldIndicies.SecondPassword), (byte)(value - 1));
							break;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Undoes the encoding chosen in SetPassword: a stored 4 returns 5 for OnSafe, SpiderLock,
		/// ContactId and Sia but 4 for IPSeriesLock. Protocols without a password return 0.
		/// </summary>
		public int GetPassword(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.OnSafe:
				case GeneralPurposeProtocol.SpiderLock:
					return getField((FieldIndicies)(offset + (int)FieldIndicies.Password)) + 1;
				case GeneralPurposeProtocol.IPSeriesLock:
					return getField((FieldIndicies)(offset + (int)FieldIndicies.Password));
				case GeneralPurposeProtocol.ContactId:
				case GeneralPurposeProtocol.Sia:
					return getField((FieldIndicies)(offset + (int)FieldIndicies.SecondPassword)) + 1;
				default:
					return 0;
			}
		}

		public void SetLogicalDevice(int id, int value)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			// Because the value is stored minus one it must be at least 1. This check runs before
			// the protocol test, so 0 throws even where the protocol would have ignored the call.
			if(value <= 0)
				throw new ArgumentOutOfRangeException("value");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.Inovonics:
				case GeneralPurposeProtocol.Eyelock:
				{
					int offset = (id - 1) * EntrySize;
					setField((FieldIndicies)(offset + (int)FieldIndicies.LogicalDevice), (byte)(value - 1));
				}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Returns the stored byte plus one, so a stored 0 reads as device 1. Other protocols
		/// return 0, a value SetLogicalDevice never accepts.
		/// </summary>
		public int GetLogicalDevice(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.Inovonics:
				case GeneralPurposeProtocol.Eyelock:
					return getField((FieldIndicies)(offset + (int)FieldIndicies.LogicalDevice)) + 1;
			}
			return 0;
		}

		/// <summary>
		/// Stored as a raw byte at offset 11 for Inovonics only, with no unit conversion in this
		/// class.
		/// </summary>
		public void SetSuperviseTime(int id, int value)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.Inovonics:
				{
					int offset = (id - 1) * EntrySize;
					setField((FieldIndicies)(offset + (int)FieldIndicies.SuperviseTime), (byte)value);
				}
					break;
				default:
					break;
			}
		}

		public int GetSuperviseTime(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.Inovonics:
					return getField((FieldIndicies)(offset + (int)FieldIndicies.SuperviseTime));
			}
			return 0;
		}

		/// <summary>
		/// For ContactId and Sia only, the second address overlays bytes 10 to 13.
		/// </summary>
		public void SetSecondIPAddress(int id, string value)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.ContactId:
				case GeneralPurposeProtocol.Sia:
				{
					int offset = (id - 1) * EntrySize;
					setIP((FieldIndicies)(offset + (int)FieldIndicies.SecondIPAddress), value);
				}
					break;
				default:
					break;
			}
		}

		public string GetSecondIPAddress(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.ContactId:
				case GeneralPurposeProtocol.Sia:
				{
					int offset = (id - 1) * EntrySize;
					return getIP((FieldIndicies)(offset + (int)FieldIndicies.SecondIPAddress));
				}
			}
			return "0.0.0.0";
		}

		public void SetEncrypt(int id, Encryption value)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.ContactId:
				case GeneralPurposeProtocol.Sia:
				{
					int offset = (id - 1) * EntrySize;
					// The two-bit mask 3 confines the value to bits 0 and 1 of byte 14, beside the
					// MAC, timestamp and alarm-queue flags.
					setField((FieldIndicies)(offset + (int)FieldIndicies.Encrypt), (byte)value, FieldMasks.Encrypt);
				}
					break;
				default:
					break;
			}
		}

		public Encryption GetEncrypt(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.ContactId:
				case GeneralPurposeProtocol.Sia:
				{
					int offset = (id - 1) * EntrySize;
					return (Encryption)getField((FieldIndicies)(offset + (int)FieldIndicies.Encrypt), FieldMasks.Encrypt);
				}
			}
			return Encryption.None;
		}

		/// <summary>
		/// Bit 2 (mask 4) of byte 14, ContactId and Sia only; other protocols read false.
		/// </summary>
		public void SetUseMacAddress(int id, bool value)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.ContactId:
				case GeneralPurposeProtocol.Sia:
				{
					int offset = (id - 1) * EntrySize;
					setBoolField((FieldIndicies)(offset + (int)FieldIndicies.UseMacAddress), value, FieldMasks.UseMacAddress);
				}
					break;
				default:
					break;
			}
		}

		public bool GetUseMacAddress(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.ContactId:
				case GeneralPurposeProtocol.Sia:
				{
					int offset = (id - 1) * EntrySize;
					return getBoolField((FieldIndicies)(offset + (int)FieldIndicies.UseMacAddress), FieldMasks.UseMacAddress);
				}
			}
			return false;
		}

		/// <summary>
		/// Bit 3 (mask 8) of byte 14, ContactId and Sia only.
		/// </summary>
		public void SetUseTimestamp(int id, bool value)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.ContactId:
				case GeneralPurposeProtocol.Sia:
				{
					int offset = (id - 1) * EntrySize;
					setBoolField((FieldIndicies)(offset + (int)FieldIndicies.UseTimestamp), value, FieldMasks.UseTimestamp);
				}
					break;
				default:
					break;
			}
		}

		public bool GetUseTimestamp(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.ContactId:
				case GeneralPurposeProtocol.Sia:
				{
					int offset = (id - 1) * EntrySize;
					return getBoolField((FieldIndicies)(offset + (int)FieldIndicies.UseTimestamp), FieldMasks.UseTimestamp);
				}
			}
			return false;
		}

		/// <summary>
		/// Bit 4 (mask 16) of byte 14, ContactId and Sia only.
		/// </summary>
		public void SetUseAlarmQueue(int id, bool value)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.ContactId:
				case GeneralPurposeProtocol.Sia:
				{
					int offset = (id - 1) * EntrySize;
					setBoolField((FieldIndicies)(offset + (int)FieldIndicies.UseAlarmQueue), value, FieldMasks.UseAlarmQueue);
				}
					break;
				default:
					break;
			}
		}

		public bool GetUseAlarmQueue(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.ContactId:
				case GeneralPurposeProtocol.Sia:
				{
					int offset = (id - 1) * EntrySize;
					return getBoolField((FieldIndicies)(offset + (int)FieldIndicies.UseAlarmQueue), FieldMasks.UseAlarmQueue);
				}
			}
			return false;
		}

		/// <summary>
		/// The unit of the stored count depends on the interval flag in the same byte 16, so
		/// SetUse15MinInterval has to be called first. Changing the flag afterwards makes the
		/// stored count be read in the other unit.
		/// </summary>
		public void SetHeartbeatTime(int id, TimeSpan value)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.ContactId:
				case GeneralPurposeProtocol.Sia:
				{
					int offset = (id - 1) * EntrySize;
					if(GetUse15MinInterval(id))
					{
						// In 15-minute mode the count is minutes / 15 - 1, so 45 minutes stores 2.
						// The division is done in double and the cast drops the fraction, so 50
						// minutes also stores 2.
						setField((FieldIndicies)(offset + (int)FieldIndicies.HeartbeatTime), (byte)((value.TotalMinutes / 15) - 1), FieldMasks.Protocol);
					}
					else
					{
						// In 5-second mode the count is seconds / 5, so 30 seconds stores 6. Reads
						// go through mask 127, so at most 127 × 5 = 635 seconds can be
						// represented.
						setField((FieldIndicies)(offset + (int)FieldIndicies.HeartbeatTime), (byte)(value.TotalSeconds / 5), FieldMasks.Protocol);
					}
				}
					break;
				default:
					break;
			}
		}

		public TimeSpan GetHeartbeatTime(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.ContactId:
				case GeneralPurposeProtocol.Sia:
				{
					int offset = (id - 1) * EntrySize;
					if(GetUse15MinInterval(id))
					{
						// Stored 2 gives (2 + 1) × 15 = 45 minutes; the largest readable count,
						// 127, gives 1920 minutes.
						return new TimeSpan(0, (getField((FieldIndicies)(offset + (int)FieldIndicies.HeartbeatTime), FieldMasks.Protocol) + 1) * 15, 0);
					}
					else
					{
						// Stored 6 gives 6 × 5 = 30 seconds.
						return new TimeSpan(0, 0, getField((FieldIndicies)(offset + (int)FieldIndicies.HeartbeatTime), FieldMasks.Protocol) * 5);
					}
				}
			}
			return new TimeSpan();
		}

		public void SetUse15MinInterval(int id, bool value)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.ContactId:
				case GeneralPurposeProtocol.Sia:
				{
					int offset = (id - 1) * EntrySize;
					// The flag is the top bit of byte 16, passed as FieldMasks.UseTcp, whose value
					// 128 equals FieldMasks.Use15MinInterval.
					setBoolField((FieldIndicies)(offset + (int)FieldIndicies.Use15MinInterval), value, FieldMasks.UseTcp);
				}
					break;
				default:
					break;
			}
		}

		public bool GetUse15MinInterval(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.ContactId:
				case GeneralPurposeProtocol.Sia:
				{
					int offset = (id - 1) * EntrySize;
					return getBoolField((FieldIndicies)(offset + (int)FieldIndicies.Use15MinInterval), FieldMasks.UseTcp);
				}
			}
			return false;
		}

		public void SetPollTime(int id, TimeSpan value)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.Eyelock:
				{
					int offset = (id - 1) * EntrySize;
					// Eyelock only; stored as whole minutes in byte 11, with the cast dropping the
					// fraction, so 90 seconds (1.5 minutes) stores 1.
					setField((FieldIndicies)(offset + (int)FieldIndicies.PollTime), (byte)value.TotalMinutes);
				}
					break;
				default:
					break;
			}
		}

		public TimeSpan GetPollTime(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.Eyelock:
					// The stored byte is read back as whole minutes, so a stored 1 returns one
					// minute.
					return new TimeSpan(0, getField((FieldIndicies)(offset + (int)FieldIndicies.PollTime)), 0);
			}
			return new TimeSpan();
		}

		/// <summary>
		/// Eyelock only, written to bytes 12 to 15 through setIP.
		/// </summary>
		public void SetFetcherServiceIP(int id, string value)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.Eyelock:
				{
					int offset = (id - 1) * EntrySize;
					setIP((FieldIndicies)(offset + (int)FieldIndicies.FetcherServiceIP), value);
				}
					break;
				default:
					break;
			}
		}

		public string GetFetcherServiceIP(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.Eyelock:
					return getIP((FieldIndicies)(offset + (int)FieldIndicies.FetcherServiceIP));
			}
			return "0.0.0.0";
		}

		public void SetFetcherPort(int id, int value)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			switch(GetProtocol(id))
			{
				case GeneralPurposeProtocol.Eyelock:
				{
					int offset = (id - 1) * EntrySize;
					// Unlike the two entry ports, the fetcher port is big-endian: 8080 (0x1F90)
					// puts 31 in byte 16 and 144 in byte 17.
					setField((FieldIndicies)(offset + (int)FieldIndicies.FetcherPort), (byte)(value >> 8));
					setField((FieldIndicies)(offset + (int)FieldIndicies.FetcherPort + 1), (byte)(value & 255));
				}
					break;
				default:
					break;
			}
		}

		public int GetFetcherPort(int id)
		{
			if(id < 1 || id > MaxEntries)
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * EntrySize;
			int port = 0;
			// Combines byte 16 as the high part with byte 17, so 31 × 256 + 144 = 8080. These
			// bytes are read whatever the entry's protocol.
			port = getField((FieldIndicies)(offset + (int)FieldIndicies.FetcherPort)) * 256;
			port += getField((FieldIndicies)(offset + (int)FieldIndicies.FetcherPort + 1));
			return port;
		}

		#endregion Property Accessors
	} // GeneralPurposeInternetProtocolParameters
}
