using System;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Defines the Controller Ports Data Loop Serial configuration record.
	/// </summary>
	public sealed class DeviceLoopSerial : SerialPortParameters
	{
		#region Constants
		/// <summary>
		/// The record is a 4-byte header, one byte, then the 15-byte link block, 20 bytes in all.
		/// </summary>
		public const int LinkBlockSize = 15;
		public const int SerialConfigData = 13;
		public const int BlockSize = 4 + 1 + LinkBlockSize;
		#endregion

		#region Definitions
		/// <summary>
		/// Offsets that repeat share one byte. The low nibble and the high nibble, or the top two
		/// bits, are kept apart by FieldMasks.
		/// </summary>
		private enum FieldIndicies
		{
			DeviceRange = 5,
			LoopOperation = 5,
			PollTime = 6,
			PollWait = 7,
			ResponseTime = 8,
			RetriesBeforeOffline = 9,
			CharactersDelay = 10,
			TimeDelay = 10,
			CharactersDelayContention = 11,
			TimeDelayContention = 11,
			SerialCommControllerResetTime = 12
		}
		
		private enum FieldMasks
		{
			/// <summary>
			/// The device range uses the low nibble and the loop operation uses the top two bits.
			/// Bits 0x30 of that byte belong to neither.
			/// </summary>
			DeviceRange = 0x0F,
			LoopOperation = 0xC0,
			/// <summary>
			/// Each delay byte holds two settings: the character count in the low nibble and the
			/// time delay in the high nibble.
			/// </summary>
			CharactersDelay = 0x0F,
			TimeDelay = 0xF0,
			CharactersDelayContention = 0x0F,
			TimeDelayContention = 0xF0,
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="DeviceLoopSerial"/> class.
		/// </summary>
		public DeviceLoopSerial() : this(new byte[DeviceLoopSerial.BlockSize], true) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="DeviceLoopSerial"/> class, using a byte array.
		/// </summary>
		/// <param name="configurationData">The byte array to intialize the record.</param>
		/// <param name="initializeData">Indicates whether to initialize the data to defaults.</param>
		public DeviceLoopSerial(byte[] configurationData, bool initializeData) : base(
			ConfigurationType.DeviceLoopSerial, configurationData,
			LinkBlockSize, Solrovia.Emcs.Translation.Zendenex.CommonUse.LinkProtocol.GenericSerialPrinter, SerialConfigData, 
			initializeData)
		{
			// The length is checked only after the base constructor has already run on the array.
			// A wrong size therefore fails here, not earlier.
			if (configurationData.Length != DeviceLoopSerial.BlockSize)
				throw new ArgumentOutOfRangeException("configurationData", DeviceLoopSerial.BlockSize.ToString() + " bytes are expected");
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

		private void setField(FieldIndicies index, byte value)
		{
			SetField((int)index, value);
		}

		private void setField(FieldIndicies index, byte value, FieldMasks mask)
		{
			SetField((int)index, value, (byte)mask);
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the loop address range.
		/// </summary>
		public DeviceAddressRange DeviceRange
		{
			get
			{
				return (DeviceAddressRange)this.getField(FieldIndicies.DeviceRange, FieldMasks.DeviceRange);
			}
			set
			{
				this.setField(FieldIndicies.DeviceRange, (byte)value, FieldMasks.DeviceRange);
			}
		}

		/// <summary>
		/// Gets or sets the loop operation type.
		/// </summary>
		public LoopOperationType LoopOperation
		{
			get
			{
				// This reads the same byte as DeviceRange, and only the mask decides which of the
				// two settings comes back.
				return (LoopOperationType)this.getField(FieldIndicies.DeviceRange, FieldMasks.LoopOperation);
			}
			set
			{
				this.setField(FieldIndicies.DeviceRange, (byte)value, FieldMasks.LoopOperation);
			}
		}

		/// <summary>
		/// Gets or sets the polling time. Used when the controller is expecting an
		/// immediate response to polling commands.
		/// </summary>
		public int PollTime
		{
			get
			{
				return this.getField(FieldIndicies.PollTime);
			}
			set
			{
				this.setField(FieldIndicies.PollTime, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the polling wait. Used when the controller is not expecting
		/// an immediate response to polling commands.
		/// </summary>
		public int PollWait
		{
			get
			{
				return this.getField(FieldIndicies.PollWait);
			}
			set
			{
				this.setField(FieldIndicies.PollWait, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the maximum time, in units of PollTime/PollWait, that a device will not respond until it is determined off line.
		/// </summary>
		public int ResponseTime
		{
			get
			{
				return this.getField(FieldIndicies.ResponseTime);
			}
			set
			{
				this.setField(FieldIndicies.ResponseTime, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the maximum number of times a missing device will retried before 
		/// being determined off line.
		/// </summary>
		public int RetriesBeforeOffline
		{
			get
			{
				return this.getField(FieldIndicies.RetriesBeforeOffline);
			}
			set
			{
				this.setField(FieldIndicies.RetriesBeforeOffline, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the delay between characters below this value.
		/// </summary>
		public int CharactersDelay
		{
			get
			{
				return this.getField(FieldIndicies.CharactersDelay, FieldMasks.CharactersDelay);
			}
			set
			{
				this.setField(FieldIndicies.CharactersDelay, (byte)value, FieldMasks.CharactersDelay);
			}
		}

		/// <summary>
		/// Gets or sets the delay between characters above this value.
		/// </summary>
		public int TimeDelay
		{
			get
			{
				// This shares byte 10 with CharactersDelay. Only the 0xF0 bits belong to this
				// property.
				return this.getField(FieldIndicies.CharactersDelay, FieldMasks.TimeDelay);
			}
			set
			{
				this.setField(FieldIndicies.CharactersDelay, (byte)value, FieldMasks.TimeDelay);
			}
		}

		/// <summary>
		/// Gets or sets the delay between contention messages below this value.
		/// </summary>
		public int CharactersDelayContention
		{
			get
			{
				return this.getField(FieldIndicies.CharactersDelayContention, FieldMasks.CharactersDelayContention);
			}
			set
			{
				this.setField(FieldIndicies.CharactersDelayContention, (byte)value, FieldMasks.CharactersDelayContention);
			}
		}

		/// <summary>
		/// Gets or sets the delay between contention messages above this value.
		/// </summary>
		public int TimeDelayContention
		{
			get
			{
				// This shares byte 11 with CharactersDelayContention. Only the 0xF0 bits belong to
				// this property.
				return this.getField(FieldIndicies.CharactersDelayContention, FieldMasks.TimeDelayContention);
			}
			set
			{
				this.setField(FieldIndicies.CharactersDelayContention, (byte)value, FieldMasks.TimeDelayContention);
			}
		}

		/// <summary>
		/// Gets or sets the controller reset time in units of 10ms.
		/// </summary>
		public int SerialCommunicationControllerResetTime
		{
			get
			{
				return this.getField(FieldIndicies.SerialCommControllerResetTime);
			}
			set
			{
				this.setField(FieldIndicies.SerialCommControllerResetTime, (byte)value);
			}
		}
		#endregion
	}
}
