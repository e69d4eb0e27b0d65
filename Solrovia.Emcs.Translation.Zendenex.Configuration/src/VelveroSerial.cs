/*
 * Exposes the Velvero fields of a 25-byte serial-port configuration block: a type, offline timer,
 * update time, a two-byte account shown as hex text, and a reset time at bytes 5 to 11. The
 * serial-port bytes from offset 18 are handled by SerialPortParameters. The account getter and
 * setter convert between the two bytes and text in matching ways, so values read out can be
 * written back unchanged.
 */
using System;
using System.Globalization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;


namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	public sealed class VelveroSerial : SerialPortParameters
	{
		#region Fields & Properties


		#region Public Constants

		public const int LinkBlockSize					= 0x14;
		public const int SerialConfigData				= 0x12;
		/// <summary>
		/// 25 bytes: the serial data at 18 plus seven bytes ends exactly at 25.
		/// </summary>
		public const int BlockSize						= 0x19;

		#endregion Public Constants

		#region Private Enums

		private enum FieldIndicies
		{
			Type						= 0x05,
			Flags						= 0x06,
			OfflineTimer				= 0x07,
			UpdateTime					= 0x08,
			AccountLow					= 0x09,
			AccountHigh					= 0x0A,
			SerialCommControllerResetTime  = 0x0B
		}

		#endregion Private Enums


		private byte						getField(FieldIndicies index)						{ return (GetField((int)index)); }

		private void						setField(FieldIndicies index, byte value)						{ SetField((int)index, value); }


		#region Public Properties

		public VelveroType				VelveroType
		{
			get { return ((VelveroType)getField(FieldIndicies.Type)); }
			set { setField(FieldIndicies.Type, (byte)value); }
		}

		public int							OfflineTimer
		{
			get { return (getField(FieldIndicies.OfflineTimer)); }
			set { setField(FieldIndicies.OfflineTimer, (byte)value); }
		}

		public int							UpdateTime
		{
			get { return (getField(FieldIndicies.UpdateTime)); }
			set { setField(FieldIndicies.UpdateTime, (byte)value); }
		}

		/// <summary>
		/// Two bytes shown as hex, the low byte padded to two digits only when the high byte is
		/// non-zero. For example, high 0x12 and low 0x34 give
		/// "1234", and high 0 with low 0x05 gives "5".
		/// </summary>
		public string Account
		{
			get
			{
				string result = "";
				byte lowbyte = getField(FieldIndicies.AccountLow);
				byte highbyte = getField(FieldIndicies.AccountHigh);
				if (highbyte > 0)
					result = highbyte.ToString("X", CultureInfo.InvariantCulture);
				result += lowbyte.ToString(highbyte > 0 ? "X2" : "X", CultureInfo.InvariantCulture);
				return (result);
			}

			set
			{
				if(value.Length > 2)
				{
					// Everything but the last two characters becomes the high byte: "1234" gives
					// high "12" = 0x12 and low "34" = 0x34, and "105" gives high "1" and low "05",
					// matching what the getter produces for high 1 and low 5.
					int highbytelength = value.Length - 2;
					string highbytestring = value.Substring(0, highbytelength);
					// Convert.ToByte with base 16 throws FormatException for non-hex text and
					// OverflowException when the high part exceeds FF, as "12345" does with "123".
					setField(FieldIndicies.AccountHigh, System.Convert.ToByte(highbytestring, 16));
					highbytestring = value.Substring(highbytelength, 2);
					setField(FieldIndicies.AccountLow, System.Convert.ToByte(highbytestring, 16));
				}
				else
				{
					// Both bytes are cleared first, so a short value like "5" leaves high 0 and
					// low 5, and an empty string zeroes the account.
					setField(FieldIndicies.AccountHigh, 0);
					setField(FieldIndicies.AccountLow, 0);
					if(value.Length > 0)
					{
						setField(FieldIndicies.AccountLow, System.Convert.ToByte(value, 16));
					}
				}
			}
		}

		public int							SerialCommunicationControllerResetTime
		{
			get { return (getField(FieldIndicies.SerialCommControllerResetTime)); }
			set { setField(FieldIndicies.SerialCommControllerResetTime, (byte)value); }
		}

		#endregion Public Properties

		#endregion Fields & Properties


		#region Constructors

		public VelveroSerial() : this(new byte[BlockSize], true)
		{
		}

		/// <summary>
		/// Link size 0x14 (20), link protocol Utility and serial offset 0x12 go to the base, and
		/// the 25-byte length check runs after it.
		/// </summary>
		public VelveroSerial(byte[] configurationData, bool initializeData) : base(ConfigurationType.VelveroSerial, configurationData, LinkBlockSize, LinkProtocol.Utility, SerialConfigData, initializeData)
		{
			if (configurationData.Length != BlockSize)
				throw new ArgumentOutOfRangeException("configurationData",  BlockSize + " bytes are expected");
		}

		#endregion Constructors


		#region Utility Methods

		#endregion Utility Methods

	}
}
