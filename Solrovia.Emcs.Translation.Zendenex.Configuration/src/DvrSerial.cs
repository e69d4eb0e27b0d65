using System;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Defines the Controller Ports DVR Serial configuration record.
	/// </summary>
	public sealed class DvrSerial : SerialPortParameters
	{
		#region Constants
		/// <summary>
		/// The record is a 4-byte header, one byte, then the 43-byte link block, 48 bytes in all.
		/// </summary>
		public const int LinkBlockSize = 43;
		public const int SerialConfigData = 8;
		public const int BlockSize = 4 + 1 + LinkBlockSize;
		#endregion

		#region Definitions
		private enum FieldIndicies
		{
			/// <summary>
			/// Each field here has its own byte, except EnableAlarms, which uses only bit 0x01 of
			/// byte 6.
			/// </summary>
			DvrType = 5,
			EnableAlarms = 6,
			SerialCommControllerResetTime = 7,
			DeviceId = 15,
			PollTime = 16,
			MaxNak = 17,
			AlarmDwell = 18
		}

		private enum FieldMasks
		{
			EnableAlarms = 0x01
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="DvrSerial"/> class.
		/// </summary>
		public DvrSerial() : this(new byte[DvrSerial.BlockSize], true) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="DvrSerial"/> class, using a byte array.
		/// </summary>
		/// <param name="configurationData">The byte array to intialize the record.</param>
		/// <param name="initializeData">Indicates whether to initialize the data to defaults.</param>
		public DvrSerial(byte[] configurationData, bool initializeData) : base(
			ConfigurationType.DvrSerial, configurationData,
			LinkBlockSize, Solrovia.Emcs.Translation.Zendenex.CommonUse.LinkProtocol.PanasonicDvrSerialClient, SerialConfigData, 
			initializeData)
		{
			// The base constructor has already processed the array before this length check. The
			// check rejects anything other than exactly 48 bytes.
			if (configurationData.Length != DvrSerial.BlockSize)
				throw new ArgumentOutOfRangeException("configurationData", DvrSerial.BlockSize.ToString() + " bytes are expected");
		}
		#endregion

		#region Methods
		private byte getField(FieldIndicies index)
		{
			return GetField((int)index);
		}

		private bool getBoolField(FieldIndicies index, FieldMasks mask)
		{
			return GetBooleanField((int)index, (byte)mask);
		}

		private void setField(FieldIndicies index, byte value)
		{
			SetField((int)index, value);
		}

		private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
		{
			SetBooleanField((int)index, value, (byte)mask);
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the port DVR type.
		/// </summary>
		public DvrType DvrType
		{
			get
			{
				return (DvrType)this.getField(FieldIndicies.DvrType);
			}
			set
			{
				this.setField(FieldIndicies.DvrType, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets whether to enable the port's alarms.
		/// </summary>
		public bool EnableAlarms
		{
			get
			{
				return this.getBoolField(FieldIndicies.EnableAlarms, FieldMasks.EnableAlarms);
			}
			set
			{
				// Only bit 0x01 changes, so the other bits of byte 6 keep their values.
				this.setBoolField(FieldIndicies.EnableAlarms, value, FieldMasks.EnableAlarms);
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

		/// <summary>
		/// Gets or sets the connected DVR's device ID.
		/// </summary>
		public int DeviceId
		{
			get
			{
				return this.getField(FieldIndicies.DeviceId);
			}
			set
			{
				this.setField(FieldIndicies.DeviceId, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the DVR's polling time.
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
		/// Gets or sets the DVR's maximum nak value.
		/// </summary>
		public int MaxNak
		{
			get
			{
				return this.getField(FieldIndicies.MaxNak);
			}
			set
			{
				this.setField(FieldIndicies.MaxNak, (byte)value);
			}
		}

		/// <summary>
		/// Gets or sets the DVR's alarm dwell time.
		/// </summary>
		public int AlarmDwell
		{
			get
			{
				return this.getField(FieldIndicies.AlarmDwell);
			}
			set
			{
				this.setField(FieldIndicies.AlarmDwell, (byte)value);
			}
		}
		#endregion
	}
}
