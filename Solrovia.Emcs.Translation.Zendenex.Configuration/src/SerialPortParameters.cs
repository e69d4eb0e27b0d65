/*
 * Holds the header and serial-port fields shared by fixed-size configuration blocks, built on
 * ObjectBase's byte and bit accessors. Bytes 0 to 4 form a header at fixed positions (priority
 * with a format bit, application, session and link protocol, and link size), while the seven
 * serial-port bytes start at an offset each derived class passes in. Derived constructors supply
 * the array, that offset and the link values. When asked to initialize, the constructor writes the
 * header, and the serial fields are then set through the properties.
 */
using System;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;


namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	public abstract class SerialPortParameters : ObjectBase
	{
		#region Fields & Properties


		/// <summary>
		/// Start index of the seven serial bytes. Properties add 0 to 6 to it, so with offset 17
		/// Parity and the flow-control flags live in byte 20.
		/// </summary>
		private int							offsetSerialData;

		/// <summary>
		/// Header members are absolute indexes, while BaudRate through PhysicalProtocol are offsets
		/// relative to offsetSerialData; the properties add the literal offsets by hand instead of
		/// using these names.
		/// </summary>
		private enum FieldIndicies
		{
			Priority						= 0x00,
			NewFormat						= Priority,
			ApplicationProtocol				= 0x01,
			SessionProtocol					= 0x02,
			LinkProtocol					= 0x03,
			LinkSize						= 0x04,
			BaudRate						= 0x00,
			Bits							= 0x01,
			Stops							= 0x02,
			Parity							= 0x03,
			EnableAutoDataCarrierDetect		= 0x03,
			EnableAutoClearToSend			= 0x03,
			EnableAutoRequestToSend			= 0x03,
			TransmitBufferSize				= 0x04,
			MaximumIdleTime					= 0x05,
			PhysicalProtocol				= 0x06,
		}

		/// <summary>
		/// Byte 0 splits into a seven-bit priority and the 0x80 format flag. The serial byte at +3
		/// holds parity in its low nibble and three flow-control flags in bits 0x20, 0x40 and 0x80.
		/// </summary>
		private enum FieldMasks
		{
			Priority						= 0x7F,
			NewFormat						= 0x80,
			Parity							= 0x0F,
			EnableAutoDataCarrierDetect		= 0x20,
			EnableAutoClearToSend			= 0x40,
			EnableAutoRequestToSend			= 0x80,
		}


		private byte						getField(FieldIndicies index)											{ return (GetField((int)index)); }
		private byte						getField(FieldIndicies index, FieldMasks mask)							{ return (GetField((int)index, (byte)mask)); }
		private bool						getBoolField(FieldIndicies index, FieldMasks mask)						{ return (GetBooleanField((int)index, (byte)mask)); }

		private void						setField(FieldIndicies index, byte value)												{ SetField((int)index, value); }
		private void						setField(FieldIndicies index, byte value, FieldMasks mask)								{ SetField((int)index, value, (byte)mask); }
		private void						setBoolField(FieldIndicies index, bool value, FieldMasks mask)							{ SetBooleanField((int)index, value, (byte)mask); }


		#region Public Properties

		public PortPriority					Priority
		{
			// Goes through mask 0x7F on byte 0, leaving the 0x80 bit to NewFormat.
			get { return ((PortPriority)getField(FieldIndicies.Priority, FieldMasks.Priority)); }
			set { setField(FieldIndicies.Priority, (byte)value, FieldMasks.Priority); }
		}

		/// <summary>
		/// Read-only. In this class it is written only by the constructor when initializeData is
		/// true; otherwise it reflects whatever the supplied array holds.
		/// </summary>
		public bool							NewFormat
		{
			get { return (getBoolField(FieldIndicies.Priority, FieldMasks.NewFormat)); }
		}

		public ApplicationProtocol			ApplicationProtocol
		{
			get { return ((ApplicationProtocol)getField(FieldIndicies.ApplicationProtocol)); }
		}

		public SessionProtocol				SessionProtocol
		{
			get { return ((SessionProtocol)getField(FieldIndicies.SessionProtocol)); }
		}

		public LinkProtocol					LinkProtocol
		{
			get { return ((LinkProtocol)getField(FieldIndicies.LinkProtocol)); }
		}

		public int							LinkSize
		{
			get { return (getField(FieldIndicies.LinkSize)); }
		}

		/// <summary>
		/// Serial byte +0. Casting offsetSerialData + 0 to FieldIndicies is legal for any int in
		/// C#, so a sum that matches no named member still indexes correctly.
		/// </summary>
		public BaudRate						BaudRate
		{
			get { return ((BaudRate)getField((FieldIndicies)(offsetSerialData + 0))); }
			set { setField((FieldIndicies)(offsetSerialData + 0), (byte)value); }
		}

		public int							Bits
		{
			get { return (getField((FieldIndicies)(offsetSerialData + 1))); }
			set
			{
				// The range is checked before the cast, so only 5 to 8 are stored, and 9 throws
				// without writing anything.
				if ((value < 5) || (value > 8)) throw new ArgumentOutOfRangeException("value", value + " is not a valid value.");
				setField((FieldIndicies)(offsetSerialData + 1), (byte)value);
			}
		}

		public int							Stops
		{
			get { return (getField((FieldIndicies)(offsetSerialData + 2))); }
			set
			{
				// Only 1 or 2 stop bits are accepted; 0 or 3 throw ArgumentOutOfRangeException
				// before anything is written.
				if ((value < 1) || (value > 2)) throw new ArgumentOutOfRangeException("value", value + " is not a valid value.");
				setField((FieldIndicies)(offsetSerialData + 2), (byte)value);
			}
		}

		public Parity						Parity
		{
			get { return ((Parity)getField((FieldIndicies)(offsetSerialData + 3), FieldMasks.Parity)); }
			// Parity shares byte +3 with the three flag bits and is kept apart from them by the
			// 0x0F mask.
			set { setField((FieldIndicies)(offsetSerialData + 3), (byte)value, FieldMasks.Parity); }
		}

		public bool							EnableAutoDataCarrierDetect
		{
			get { return (getBoolField((FieldIndicies)(offsetSerialData+ 3), FieldMasks.EnableAutoDataCarrierDetect)); }
			set { setBoolField((FieldIndicies)(offsetSerialData + 3), value, FieldMasks.EnableAutoDataCarrierDetect); }
		}

		public bool							EnableAutoClearToSend
		{
			get { return (getBoolField((FieldIndicies)(offsetSerialData + 3), FieldMasks.EnableAutoClearToSend)); }
			set { setBoolField((FieldIndicies)(offsetSerialData + 3), value, FieldMasks.EnableAutoClearToSend); }
		}

		public bool							EnableAutoRequestToSend
		{
			// Bit 0x80 of byte +3, reached through the NewFormat mask, which has the same value as
			// EnableAutoRequestToSend.
			get { return (getBoolField((FieldIndicies)(offsetSerialData + 3), FieldMasks.NewFormat)); }
			set { setBoolField((FieldIndicies)(offsetSerialData + 3), value, FieldMasks.NewFormat); }
		}

		public int							TransmitBufferSize
		{
			get { return (getField((FieldIndicies)(offsetSerialData + 4))); }
			// The (byte) cast keeps only the low eight bits, so 256 is stored as 0.
			set { setField((FieldIndicies)(offsetSerialData + 4), (byte)value); }
		}

		public int							MaximumIdleTime
		{
			get { return (getField((FieldIndicies)(offsetSerialData + 5))); }
			set { setField((FieldIndicies)(offsetSerialData + 5), (byte)value); }
		}

		public PhysicalProtocol2			PhysicalProtocol
		{
			get { return ((PhysicalProtocol2)getField((FieldIndicies)(offsetSerialData + 6))); }
			set { setField((FieldIndicies)(offsetSerialData + 6), (byte)value); }
		}

		#endregion Public Properties

		#endregion Fields & Properties


		#region Constructors

		/// <summary>
		/// Allocates a zero-filled array of blockSize bytes and forwards it; this overload checks
		/// no length of its own.
		/// </summary>
		protected SerialPortParameters(ConfigurationType type, int blockSize, int linkSize, LinkProtocol linkProtocol, int offsetSerialData, bool initializeData) : this(type, new byte[blockSize], linkSize, linkProtocol, offsetSerialData, initializeData)
		{
		}

		/// <summary>
		/// ObjectBase receives the array first, so the null check here runs after base(type, 0,
		/// configurationData).
		/// </summary>
		protected SerialPortParameters(ConfigurationType type, byte[] configurationData, int linkSize, LinkProtocol linkProtocol, int offsetSerialData, bool initializeData) : base(type, 0, configurationData)
		{
			if (configurationData == null)
				throw new ArgumentNullException("configurationData");

			// Set before any property is used, because every serial accessor adds this value to
			// its index.
			this.offsetSerialData = offsetSerialData;

			// With initializeData false the header bytes are left as the array holds them, so an
			// existing block is read as is.
			if (initializeData)
			{
				// Sets the 0x80 format flag in byte 0. Priority is not written here, so for a
				// fresh array its bits start at zero.
				setBoolField(FieldIndicies.Priority, true, FieldMasks.NewFormat);
				setField(FieldIndicies.ApplicationProtocol, 0);
				setField(FieldIndicies.SessionProtocol, 0);
				// The (byte) casts store linkProtocol and linkSize as single bytes; derived link
				// sizes such as 0x13 fit within one byte.
				setField(FieldIndicies.LinkProtocol, (byte)linkProtocol);
				setField(FieldIndicies.LinkSize, (byte)linkSize);
			}
		}

		#endregion Constructors

	}
}
