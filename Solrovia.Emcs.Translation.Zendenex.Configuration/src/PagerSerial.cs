/*
 * Gives named access to a 24-byte pager serial-port configuration block by mapping each property
 * to a byte index, and for flags a bit mask, in the array held by SerialPortParameters. Bytes 0 to
 * 4 hold the header the base class writes, bytes 5 to 16 hold the pager fields defined here, and
 * the seven serial-port bytes start at offset 17 (SerialConfigData) and end at byte 23, the last
 * in the block. The private getField, setField and bool helpers only cast the enums to int and
 * byte before calling the inherited ObjectBase accessors, so every read and write goes to the one
 * shared array.
 */
using System;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;


namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	public sealed class PagerSerial : SerialPortParameters
	{
		#region Fields & Properties


		#region Public Constants

		/// <summary>
		/// Passed to the base constructor as the link size that goes into header byte 4 when
		/// initializing; 0x13 is 19.
		/// </summary>
		public const int LinkBlockSize				= 0x13;
		public const int SerialConfigData			= 0x11;
		public const int PagerNumberSize			= 7;
		/// <summary>
		/// Total length of 24: the serial data at offset 17 takes seven bytes, and 17 + 7 = 24, so
		/// nothing follows it in the block.
		/// </summary>
		public const int BlockSize					= 0x18;

		#endregion Public Constants

		#region Private Enums

		/// <summary>
		/// Byte indexes into the block. Aliased members share the first name's byte; for example,
		/// all six filter flags live in byte 15 and are told apart only by FieldMasks.
		/// </summary>
		private enum FieldIndicies
		{
			PagerNumber				= 5,
			Buzzer					= 12,
			AlarmTimer				= 13,
			AddCarriageReturn		= 14,
			AddLinefeed				= AddCarriageReturn,
			FilterExternalAlarms	= 15,
			FilterInternalAlarms	= FilterExternalAlarms,
			FilterStatusAlarms		= FilterExternalAlarms,
			FilterModeChangeAlarms	= FilterExternalAlarms,
			FilterCardAccess		= FilterExternalAlarms,
			FilterOutputAlarms		= FilterExternalAlarms,
			SerialCommControllerResetTime = 16
		}

		/// <summary>
		/// Bit masks within the byte that FieldIndicies names, so the same numeric value means a
		/// different flag depending on which byte it is applied to.
		/// </summary>
		private enum FieldMasks
		{
			AddCarriageReturn		= 0x01,
			AddLinefeed				= 0x02,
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
		/// This overload takes a raw offset and passes PagerNumberSize (7) as the length, so the
		/// pager number covers bytes 5 through 11 and Buzzer at byte 12 follows directly.
		/// </summary>
		private string						getField(int offset)								{ return (GetString(offset, PagerNumberSize)); }
		private bool						getBoolField(FieldIndicies index, FieldMasks mask)	{ return (GetBooleanField((int)index, (byte)mask)); }

		private void						setField(FieldIndicies index, byte value)						{ SetField((int)index, value); }
		private void						setField(int offset, string value)								{ SetString(offset, value, PagerNumberSize); }
		private void						setBoolField(FieldIndicies index, bool value, FieldMasks mask)	{ SetBooleanField((int)index, value, (byte)mask); }


		#region Public Properties

		/// <summary>
		/// Stored as a fixed seven-character field starting at byte 5; how a shorter or longer
		/// string is padded or cut is decided by the inherited SetString.
		/// </summary>
		public string PagerNumber
		{
			get { return (getField(5)); }
			set { setField(5, value); }
		}

		public char Buzzer
		{
			get { return ((char)getField(FieldIndicies.Buzzer)); }
			set { setField(FieldIndicies.Buzzer, (byte)value); }
		}

		public int AlarmTimer
		{
			get { return (getField(FieldIndicies.AlarmTimer)); }
			// The (byte) cast keeps only the low eight bits in the default unchecked context, so
			// 300 is stored and read back as 44.
			set { setField(FieldIndicies.AlarmTimer, (byte)value); }
		}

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

		public bool FilterExternalAlarms
		{
			// The AddCarriageReturn mask has the value 0x01, which applied to byte 15 is the same
			// bit that FieldMasks.FilterExternalAlarms names.
			get { return (getBoolField(FieldIndicies.FilterExternalAlarms, FieldMasks.AddCarriageReturn)); }
			set { setBoolField(FieldIndicies.FilterExternalAlarms, value, FieldMasks.AddCarriageReturn); }
		}

		public bool FilterInternalAlarms
		{
			// Bit 0x02 of byte 15, reached through the AddLinefeed mask whose value equals
			// FilterInternalAlarms.
			get { return (getBoolField(FieldIndicies.FilterExternalAlarms, FieldMasks.AddLinefeed)); }
			set { setBoolField(FieldIndicies.FilterExternalAlarms, value, FieldMasks.AddLinefeed); }
		}

		public bool FilterStatusAlarms
		{
			get { return (getBoolField(FieldIndicies.FilterExternalAlarms, FieldMasks.FilterStatusAlarms)); }
			set { setBoolField(FieldIndicies.FilterExternalAlarms, value, FieldMasks.FilterStatusAlarms); }
		}

		public bool FilterModeChangeAlarms
		{
			get { return (getBoolField(FieldIndicies.FilterExternalAlarms, FieldMasks.FilterModeChangeAlarms)); }
			set { setBoolField(FieldIndicies.FilterExternalAlarms, value, FieldMasks.FilterModeChangeAlarms); }
		}

		public bool FilterCardAccess
		{
			get { return (getBoolField(FieldIndicies.FilterExternalAlarms, FieldMasks.FilterCardAccess)); }
			set { setBoolField(FieldIndicies.FilterExternalAlarms, value, FieldMasks.FilterCardAccess); }
		}

		public bool FilterOutputAlarms
		{
			get { return (getBoolField(FieldIndicies.FilterExternalAlarms, FieldMasks.FilterOutputAlarms)); }
			set { setBoolField(FieldIndicies.FilterExternalAlarms, value, FieldMasks.FilterOutputAlarms); }
		}

		public int SerialCommunicationControllerResetTime
		{
			get { return (getField(FieldIndicies.SerialCommControllerResetTime)); }
			set { setField(FieldIndicies.SerialCommControllerResetTime, (byte)value); }
		}

		#endregion Public Properties

		#endregion Fields & Properties


		#region Constructors

		/// <summary>
		/// Builds a zero-filled 24-byte block and has the base write the header, so apart from
		/// those header bytes every field reads as zero.
		/// </summary>
		public PagerSerial() : this(new byte[BlockSize], true)
		{
		}

		/// <summary>
		/// The base constructor chain runs first, including the header writes when initializeData
		/// is true, and only then is an array whose length is not 24 rejected with
		/// ArgumentOutOfRangeException.
		/// </summary>
		public PagerSerial(byte[] configurationData, bool initializeData) : base(ConfigurationType.PagerSerial, configurationData, LinkBlockSize, LinkProtocol.Unidefined, SerialConfigData, initializeData)
		{
			if (configurationData.Length != BlockSize)
				throw new ArgumentOutOfRangeException("configurationData",  BlockSize + " bytes are expected");
		}

		#endregion Constructors


		#region Utility Methods

		#endregion Utility Methods

	}
}
