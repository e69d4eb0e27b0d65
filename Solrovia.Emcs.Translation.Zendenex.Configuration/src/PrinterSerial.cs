/*
 * Maps the properties of a 15-byte printer serial-port configuration block onto bytes and bit
 * masks in the array owned by SerialPortParameters. After the five header bytes managed by the
 * base class, byte 5 packs five output flags plus a two-bit security level, byte 6 packs six alarm
 * filter flags, byte 7 holds the reset time, and the seven serial-port bytes run from offset 8 to
 * 14. Each property is a thin call through the private helpers to the inherited ObjectBase
 * accessors, so flags that share a byte are told apart only by their masks.
 */
using System;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;


namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	public sealed class PrinterSerial : SerialPortParameters
	{
		#region Fields & Properties


		#region Public Constants

		/// <summary>
		/// Link size written into header byte 4 on initialization; 0x0A is 10.
		/// </summary>
		public const int LinkBlockSize				= 0x0A;
		public const int SerialConfigData			= 0x08;
		/// <summary>
		/// 15 bytes: the serial data from offset 8 takes seven bytes, 8 + 7 = 15, so the block ends
		/// with the last serial byte.
		/// </summary>
		public const int BlockSize					= 0x0F;

		#endregion Public Constants

		#region Private Enums

		/// <summary>
		/// Only three distinct indexes exist here: 5 for the output options and security level, 6
		/// for the alarm filters, 7 for the reset time.
		/// </summary>
		private enum FieldIndicies
		{
			AddCarriageReturn				= 5,
			AddLinefeed						= AddCarriageReturn,
			EnablePrinterAcknowledgment		= AddCarriageReturn,
			EnableReportingOffline			= AddCarriageReturn,
			CompressedAscii					= AddCarriageReturn,
			SecurityLevel					= AddCarriageReturn,
			FilterExternalAlarms			= 6,
			FilterInternalAlarms			= FilterExternalAlarms,
			FilterStatusAlarms				= FilterExternalAlarms,
			FilterModeChangeAlarms			= FilterExternalAlarms,
			FilterCardAccess				= FilterExternalAlarms,
			FilterOutputAlarms				= FilterExternalAlarms,
			SerialCommControllerResetTime = 7
		}

		/// <summary>
		/// Masks for byte 5 use bits 0x01 to 0x10 plus 0xC0 for the security level, and no property
		/// here uses 0x20 in that byte; masks for byte 6 use 0x01 to 0x20.
		/// </summary>
		private enum FieldMasks
		{
			AddCarriageReturn		= 0x01,
			AddLinefeed				= 0x02,
			EnablePrinterAcknowledgment	= 0x04,
			EnableReportingOffline	= 0x08,
			CompressedAscii			= 0x10,
			SecurityLevel			= 0xC0,
			FilterExternalAlarms	= 0x01,
			FilterInternalAlarms	= 0x02,
	FilterStatusAlarms		= 0x04,
			FilterModeChangeAlarms	= 0x08,
			FilterCardAccess		= 0x10,
			FilterOutputAlarms		= 0x20
		}

		#endregion Private Enums


		private byte						getField(FieldIndicies index)						{ return (GetField((int)index)); }
		/// <summary>
		/// Masked read used by SecurityLevel, the one field in this block that spans more than one
		/// bit.
		/// </summary>
		private byte						getField(FieldIndicies index, FieldMasks mask)		{ return (GetField((int)index, (byte)mask)); }
		private bool						getBoolField(FieldIndicies index, FieldMasks mask)	{ return (GetBooleanField((int)index, (byte)mask)); }

		private void						setField(FieldIndicies index, byte value)									{ SetField((int)index, value); }
		private void						setField(FieldIndicies index, byte value, FieldMasks mask)					{ SetField((int)index, value, (byte)mask); }
		private void						setBoolField(FieldIndicies index, bool value, FieldMasks mask)				{ SetBooleanField((int)index, value, (byte)mask); }


		#region Public Properties

		public bool AddCarriageReturn
		{
			get { return (getBoolField(FieldIndicies.AddCarriageReturn, FieldMasks.AddCarriageReturn)); }
			set { setBoolField(FieldIndicies.AddCarriageReturn, value, FieldMasks.AddCarriageReturn); }
		}

		public bool AddLinefeed
		{
			get { return (getBoolField(FieldIndicies.AddCarriageReturn, FieldMasks.AddLinefeed)); }
			set { setBoolField(FieldIndicies.AddCarriageReturn, value, FieldMasks.AddLinefeed); }
		}

		/// <summary>
		/// Bits 0x04 and 0x08 of byte 5 sit beside carriage return and linefeed, and all five flags
		/// and SecurityLevel read and write that same byte.
		/// </summary>
		public bool EnablePrinterAcknowledgment
		{
			get { return (getBoolField(FieldIndicies.AddCarriageReturn, FieldMasks.EnablePrinterAcknowledgment)); }
			set { setBoolField(FieldIndicies.AddCarriageReturn, value, FieldMasks.EnablePrinterAcknowledgment); }
		}

		public bool EnableReportingOffline
		{
			get { return (getBoolField(FieldIndicies.AddCarriageReturn, FieldMasks.EnableReportingOffline)); }
			set { setBoolField(FieldIndicies.AddCarriageReturn, value, FieldMasks.EnableReportingOffline); }
		}

		public bool CompressedAscii
		{
			get { return (getBoolField(FieldIndicies.AddCarriageReturn, FieldMasks.CompressedAscii)); }
			set { setBoolField(FieldIndicies.AddCarriageReturn, value, FieldMasks.CompressedAscii); }
		}

		/// <summary>
		/// Occupies the top two bits (0xC0) of byte 5, so at most four distinct bit patterns fit,
		/// and it shares the byte with the five flags above.
		/// </summary>
		public PrinterSecurityLevel SecurityLevel
		{
			get { return ((PrinterSecurityLevel)getField(FieldIndicies.AddCarriageReturn, FieldMasks.SecurityLevel)); }
			set { setField(FieldIndicies.AddCarriageReturn, (byte)value, FieldMasks.SecurityLevel); }
		}

		public bool FilterExternalAlarms
		{
			// Bit 0x01 of byte 6; the AddCarriageReturn mask name is applied here, and its value
			// equals FilterExternalAlarms.
			get { return (getBoolField(FieldIndicies.FilterExternalAlarms, FieldMasks.AddCarriageReturn)); }
			set { setBoolField(FieldIndicies.FilterExternalAlarms, value, FieldMasks.AddCarriageReturn); }
		}

		public bool FilterInternalAlarms
		{
			get { return (getBoolField(FieldIndicies.FilterExternalAlarms, FieldMasks.AddLinefeed)); }
			set { setBoolField(FieldIndicies.FilterExternalAlarms, value, FieldMasks.AddLinefeed); }
		}

		public bool FilterStatusAlarms
		{
			// Bit 0x04 of byte 6, the same value as FieldMasks.FilterStatusAlarms even though the
			// EnablePrinterAcknowledgment name is used.
			get { return (getBoolField(FieldIndicies.FilterExternalAlarms, FieldMasks.EnablePrinterAcknowledgment)); }
			set { setBoolField(FieldIndicies.FilterExternalAlarms, value, FieldMasks.EnablePrinterAcknowledgment); }
		}

		public bool FilterModeChangeAlarms
		{
			get { return (getBoolField(FieldIndicies.FilterExternalAlarms, FieldMasks.EnableReportingOffline)); }
			set { setBoolField(FieldIndicies.FilterExternalAlarms, value, FieldMasks.EnableReportingOffline); }
		}

		public bool FilterCardAccess
		{
			// Bit 0x10 of byte 6; CompressedAscii and FilterCardAccess have the same mask value
			// but act on different bytes.
			get { return (getBoolField(FieldIndicies.FilterExternalAlarms, FieldMasks.CompressedAscii)); }
			set { setBoolField(FieldIndicies.FilterExternalAlarms, value, FieldMasks.CompressedAscii); }
		}

		public bool FilterOutputAlarms
		{
			get { return (getBoolField(FieldIndicies.FilterExternalAlarms, FieldMasks.FilterOutputAlarms)); }
			set { setBoolField(FieldIndicies.FilterExternalAlarms, value, FieldMasks.FilterOutputAlarms); }
		}

		public int SerialCommunicationControllerResetTime
		{
			get { return (getField(FieldIndicies.SerialCommControllerResetTime)); }
			// The (byte) cast keeps the low eight bits, like the other byte-sized setters.
			set { setField(FieldIndicies.SerialCommControllerResetTime, (byte)value); }
		}

		#endregion Public Properties

		#endregion Fields & Properties


		#region Constructors

		/// <summary>
		/// Zero-filled 15-byte block whose header the base initializes with link protocol Emcs.
		/// </summary>
		public PrinterSerial() : this(new byte[BlockSize], true)
		{
		}

		/// <summary>
		/// Link size 10 and serial offset 8 go to the base, and the 15-byte length check runs only
		/// after the base constructors finish.
		/// </summary>
		public PrinterSerial(byte[] configurationData, bool initializeData) : base(ConfigurationType.PrinterSerial, configurationData, LinkBlockSize, LinkProtocol.Emcs, SerialConfigData, initializeData)
		{
			if (configurationData.Length != BlockSize)
				throw new ArgumentOutOfRangeException("configurationData",  BlockSize + " bytes are expected");
		}

		#endregion Constructors


		#region Utility Methods

		#endregion Utility Methods

	}
}
