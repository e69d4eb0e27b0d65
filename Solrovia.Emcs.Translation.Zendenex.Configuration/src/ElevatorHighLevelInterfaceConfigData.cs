/*
 * Maps fixed-length configuration byte arrays onto typed properties for several serial-link
 * drivers and for general network parameters. Each class checks the array length its layout
 * requires, then reads and writes single bytes, masked bits or bit positions through the
 * base-class accessors at offsets held in a private enum. Most numeric setters cast to byte, so
 * any value above 255 wraps silently. Some properties share one byte and are told apart only by a
 * mask. Other properties depend on another field: the Kone flags are read and written only when
 * ElevatorType is KoneMK1.
 */
using System;
using System.Collections;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{

	/// <summary>
	/// Configuration block to set the configuration of the	Elevator high level serial interface.
	/// </summary>
	public sealed class ElevatorHighLevelInterfaceSerial : SerialPortParameters
	{
		/// <summary>
		/// These sizes go to the base constructor or the length check; BlockSize 21 is the only
		/// array length the constructors accept, and it covers the highest field index used here,
		/// 20 (ResendAccesses).
		/// </summary>
		public const int LinkBlockSize = 16;
		public const int SerialConfigData = 11;
		/// <summary>
		/// Number of group bits mapped from the single GroupMask byte, so each of its eight bits is
		/// one group.
		/// </summary>
		public const int MaxMask = 8;
		public const int BlockSize = 21;

		/// <summary>
		/// Disjoint single-bit masks, so both flags can live in the same byte without overlapping.
		/// </summary>
		private enum FieldMasks : int
		{
			ProcessMultipleResponses = 0x01,
			IgnoreNoResponses		 = 0x02
		}


		/// <summary>
		/// ProcessMultipleResponses and IgnoreNoResponses both resolve to byte 18; only the
		/// FieldMasks value chosen at the call site decides which bit is touched.
		/// </summary>
		private enum FieldIndicies : int
		{
			ElevatorType		= 5,
			GroupMask			= 6,
			MaxLevels			= 7,
			SlowPollTime		= 8,
			ResponseTime		= 9,
			MaxRetry			= 10,
			ProcessMultipleResponses = 18,
			IgnoreNoResponses		 = 18,
			DelayCount			= 19,
			ResendAccesses	    = 20,
		}

        /// <summary>
        /// A new block starts as a zero-filled 21-byte array with initializeData set, so the base
        /// class may apply its own defaults.
        /// </summary>
        public ElevatorHighLevelInterfaceSerial() : 
			this(new byte[ElevatorHighLevelInterfaceSerial.BlockSize], true)
		{}

        public ElevatorHighLevelInterfaceSerial(byte[] configurationData, bool initializeData) : 
			base(ConfigurationType.ElevatorHighLevelInterfaceSerial, configurationData, ElevatorHighLevelInterfaceSerial.LinkBlockSize, Solrovia.Emcs.Translation.Zendenex.CommonUse.LinkProtocol.ElevatorHLI, ElevatorHighLevelInterfaceSerial.SerialConfigData, initializeData)
		{
			// The length check runs only after the base constructor has already been given the
			// array, so a wrong-sized array reaches the base class before this exception is
			// thrown.
			if (configurationData.Length != ElevatorHighLevelInterfaceSerial.BlockSize) 
				throw(new ArgumentOutOfRangeException("configurationData", ElevatorHighLevelInterfaceSerial.BlockSize.ToString() + " bytes are expected"));
		}


		/* Internal methods using managed classes */
		private byte getField(FieldIndicies index)
		{
			// These wrappers only turn the private enums into the int and byte arguments the base
			// accessors take.
			return GetField((int)index);
		}

		private void setField(FieldIndicies index, byte value)
		{
			SetField((int) index, value);
		}

		/// <summary>
		/// index is the bit position within the byte, and offset is the byte's position in the
		/// block.
		/// </summary>
		private bool getBit(int index, FieldIndicies offset)
		{
			return GetBit(index,(int)offset);
		}

		private void setBit(int index, bool value, FieldIndicies offset)
		{
			SetBit(index, value, (int)offset);
		}

		private bool getBoolField(FieldIndicies index, FieldMasks mask)
		{
			return GetBooleanField((int)index, (byte)mask);
		}

		private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
		{
			SetBooleanField((int) index, value, (byte) mask);
		}

		/* Exposed properties */
        public ElevatorType ElevatorType
		{
            // The raw byte is cast with no range check, so a byte that matches no ElevatorType
            // member comes back as an undefined enum value.
            get { return (ElevatorType)getField(FieldIndicies.ElevatorType); }
			set { setField(FieldIndicies.ElevatorType, (byte)value); }
		}

		public BitArray GroupMask
		{
			get
			{
				// The getter builds a new BitArray each time, so changing the returned bits does
				// not write back; call SetGroupMask to store them.
				BitArray mask = new BitArray(ElevatorHighLevelInterfaceSerial.MaxMask);
				for(int i = 0; i < ElevatorHighLevelInterfaceSerial.MaxMask; ++i)
				{
					// Bit i of byte 6 becomes entry i, for i from 0 to 7.
					mask.Set(i, getBit(i, FieldIndicies.GroupMask));
				}
				return mask;
			}
		}

		public int MaxLevels
		{
			get { return getField(FieldIndicies.MaxLevels); }
			// The cast keeps only the low eight bits, so setting 300 stores 44 and reads back as
			// 44.
			set { setField(FieldIndicies.MaxLevels, (byte) value); }
		}

		public int SlowPollTime
		{
			get { return getField(FieldIndicies.SlowPollTime); }
			set { setField(FieldIndicies.SlowPollTime, (byte) value); }
		}

		public int ResponseTime
		{
			get { return getField(FieldIndicies.ResponseTime); }
			set { setField(FieldIndicies.ResponseTime, (byte) value); }
		}

		public int MaxRetry
		{
			get { return getField(FieldIndicies.MaxRetry); }
			set { setField(FieldIndicies.MaxRetry, (byte) value); }
		}

		public bool ProcessMultipleResponses
		{
			get
			{
				// For any elevator type other than KoneMK1 this flag always reads false, whatever
				// bit 0x01 of byte 18 holds.
				if(this.ElevatorType == Zendenex.Configuration.ElevatorType.KoneMK1)
					return getBoolField(FieldIndicies.ProcessMultipleResponses, FieldMasks.ProcessMultipleResponses);
				else
					return false;
			}
			set
			{
				// Writes are dropped unless ElevatorType is already KoneMK1, so set ElevatorType
				// before this flag; switching the type later leaves the stored bit but hides it.
				if(this.ElevatorType == Zendenex.Configuration.ElevatorType.KoneMK1)
						setBoolField(FieldIndicies.ProcessMultipleResponses, value, FieldMasks.ProcessMultipleResponses);
			}
		}

		public bool IgnoreNoResponses
		{
			get
			{
				// The ProcessMultipleResponses index equals 18, the same byte as
				// IgnoreNoResponses; mask 0x02 selects this flag's own bit.
				if(this.ElevatorType == Zendenex.Configuration.ElevatorType.KoneMK1)
					return getBoolField(FieldIndicies.ProcessMultipleResponses, FieldMasks.IgnoreNoResponses);
				else
					return false;
			}
			set
			{
				// Same gating as ProcessMultipleResponses: the write is ignored unless the type is
				// KoneMK1.
				if(this.ElevatorType == Zendenex.Configuration.ElevatorType.KoneMK1)
					setBoolField(FieldIndicies.ProcessMultipleResponses, value, FieldMasks.IgnoreNoResponses);
			}
		}

		public int DelayCount
		{
			get { return getField(FieldIndicies.DelayCount); }
			set { setField(FieldIndicies.DelayCount, (byte) value); }
		}

		public int ResendAccesses
		{
			get { return getField(FieldIndicies.ResendAccesses); }
			set { setField(FieldIndicies.ResendAccesses, (byte) value); }
		}

		public void SetGroupMask(BitArray mask)
		{
			// A null mask is rejected before any bit is written.
			if(mask == null)
				throw(new ArgumentNullException("mask"));
			else
			{
				// Exactly eight entries are read. A shorter BitArray makes Get throw
				// ArgumentOutOfRangeException partway, after the earlier bits have already been
				// passed to setBit. Entries past index 7 are ignored.
				for(int i = 0; i < ElevatorHighLevelInterfaceSerial.MaxMask; ++i)
				{
					setBit(i, (bool)mask.Get(i), FieldIndicies.GroupMask);
				}
			}
		}
	}

	/// <summary>
	/// Configuration block to set the configuration of the	serial port 1 to the	
	/// ENHANCED PCP interface.
	/// </summary>
	public class EnhancedSolroviaCommunicationProtocolSerial : SerialPortParameters
	{
		/// <summary>
		/// The class is not sealed, so GeneralCarrierSerial inherits this whole layout and these
		/// sizes.
		/// </summary>
		public const int LinkBlockSize = 19;
		public const int SerialConfigData = 17;
		public const int BlockSize = 24;

		/// <summary>
		/// Indices 5 to 16 are used; the accepted array length is BlockSize 24.
		/// </summary>
		private enum FieldIndicies : int
		{
			OfflinePollTime = 5,
			TransitionPollTime = 6,
			OnlinePollTime = 7,
			MessageResponseTime = 8,
			MessageTimeout = 9,
			MaximumNoResponses = 10,
			MaximumInvalidResponses = 11,
			MaximumNak = 12,
			MaximumRetransmissions = 13,
			EchoTime = 14,
			OfflinePolls = 15,
            SerialCommControllerResetTime = 16
		}

        /// <summary>
        /// A new block is a zero-filled 24-byte array with initializeData set.
        /// </summary>
        public EnhancedSolroviaCommunicationProtocolSerial() : 
			this(new byte[EnhancedSolroviaCommunicationProtocolSerial.BlockSize], true)
		{}

        public EnhancedSolroviaCommunicationProtocolSerial(byte[] configurationData, bool initializeData) : 
			base(ConfigurationType.EnhancedSolroviaCommunicationProtocolSerial, configurationData, EnhancedSolroviaCommunicationProtocolSerial.LinkBlockSize, Solrovia.Emcs.Translation.Zendenex.CommonUse.LinkProtocol.Enhanced , EnhancedSolroviaCommunicationProtocolSerial.SerialConfigData, initializeData)
		{
			// The check follows the base constructor call, so the base class sees the array first.
			if (configurationData.Length != EnhancedSolroviaCommunicationProtocolSerial.BlockSize) 
				throw(new ArgumentOutOfRangeException("configurationData", EnhancedSolroviaCommunicationProtocolSerial.BlockSize.ToString() + " bytes are expected"));
		
		}

        /// <summary>
        /// Lets a subclass supply its own configuration type and link protocol while keeping this
        /// layout, these sizes and the 24-byte length check.
        /// </summary>
        public EnhancedSolroviaCommunicationProtocolSerial(ConfigurationType type, byte[] configurationData, Solrovia.Emcs.Translation.Zendenex.CommonUse.LinkProtocol protocol, bool initializeData)
            : base(type, configurationData, EnhancedSolroviaCommunicationProtocolSerial.LinkBlockSize, protocol, EnhancedSolroviaCommunicationProtocolSerial.SerialConfigData, initializeData)
        {
            if (configurationData.Length != EnhancedSolroviaCommunicationProtocolSerial.BlockSize)
                throw (new ArgumentOutOfRangeException("configurationData", EnhancedSolroviaCommunicationProtocolSerial.BlockSize.ToString() + " bytes are expected"));

        }

		/* Internal methods using managed classes */
		private byte getField(FieldIndicies index)
		{
			return GetField((int)index);
		}

		private void setField(FieldIndicies index, byte value)
		{
			SetField((int) index, value);
		}

		/* Properties */
		public int OfflinePollTime
		{
			get { return getField(FieldIndicies.OfflinePollTime); }
			// Like every setter here, the cast to byte wraps values above 255.
			set { setField(FieldIndicies.OfflinePollTime, (byte) value); }
		}

		public int TransitionPollTime
		{
			get { return getField(FieldIndicies.TransitionPollTime); }
			set { setField(FieldIndicies.TransitionPollTime, (byte) value); }
		}

		public int OnlinePollTime
		{
			get { return getField(FieldIndicies.OnlinePollTime); }
			set { setField(FieldIndicies.OnlinePollTime, (byte) value); }
		}

		public int MessageResponseTime
		{
			get { return getField(FieldIndicies.MessageResponseTime); }
			set { setField(FieldIndicies.MessageResponseTime, (byte) value); }
		}

		public int MessageTimeout
		{
			get { return getField(FieldIndicies.MessageTimeout); }
			set { setField(FieldIndicies.MessageTimeout, (byte) value); }
		}

		public int MaximumNoResponses
		{
			get { return getField(FieldIndicies.MaximumNoResponses); }
			set { setField(FieldIndicies.MaximumNoResponses, (byte) value); }
		}

		public int MaximumInvalidResponses
		{
			get { return getField(FieldIndicies.MaximumInvalidResponses); }
			set { setField(FieldIndicies.MaximumInvalidResponses, (byte) value); }
		}

		public int MaximumNak
		{
			get { return getField(FieldIndicies.MaximumNak); }
			set { setField(FieldIndicies.MaximumNak, (byte) value); }
		}

		public int MaximumRetransmissions
		{
			get { return getField(FieldIndicies.MaximumRetransmissions); }
			set { setField(FieldIndicies.MaximumRetransmissions, (byte) value); }
		}

		public int EchoTime
		{
			get { return getField(FieldIndicies.EchoTime); }
			set { setField(FieldIndicies.EchoTime, (byte) value); }
		}

		public int OfflinePolls
		{
			get { return getField(FieldIndicies.OfflinePolls); }
			set { setField(FieldIndicies.OfflinePolls, (byte) value); }
		}

		/// <summary>
		/// The public name is spelled out, while the enum member it reads is
		/// SerialCommControllerResetTime at index 16.
		/// </summary>
		public int SerialCommunicationControllerResetTime
		{
            get { return getField(FieldIndicies.SerialCommControllerResetTime); }
			set { setField(FieldIndicies.SerialCommControllerResetTime, (byte) value); }
		}
	}

    /// <summary>
    /// Configuration block to set the extended general parameters of the network.
    /// </summary>
    public sealed class ExtendedGeneralSystemParameters : ObjectBase
    {
        public const string Identifier = "RN32";
        /// <summary>
        /// Only bytes 0 and 1 of the three-byte block are mapped to properties in this class.
        /// </summary>
        private enum FieldIndicies : int
        {
            DelayACFailReporting = 0,
            RtcTimeAdjustment = 1
        }

        /// <summary>
        /// A new block is a zero-filled three-byte array, so both mapped settings start at zero.
        /// </summary>
        public ExtendedGeneralSystemParameters() :
            this(new byte[3])
        { }

        public ExtendedGeneralSystemParameters(byte[] configurationData) :
            base(ConfigurationType.ExtendedSystemGeneralParameters, 0, configurationData)
        {
            // This null check runs after the base constructor has already received the array.
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");

            // Any length but exactly 3 is rejected.
            if (configurationData.Length != 3)
                throw new ArgumentOutOfRangeException("configurationData", 3.ToString() + " bytes are expected");
                       
        }

        /* Internal methods using managed classes */
        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        public TimeSpan DelayACFailReporting
        {
            // The byte is a whole number of minutes, so 0 to 255 minutes can be read back.
            get { return new TimeSpan(0, (int)getField(FieldIndicies.DelayACFailReporting), 0); }
            // The cast drops fractional minutes, so 90 seconds (1.5 minutes) is stored as 1.
            set { setField(FieldIndicies.DelayACFailReporting, (byte)value.TotalMinutes); }
        }

        public float RtcTimeAdjustment
        {
            get 
            {
                // The byte holds signed tenths in two's complement. A byte of 253 is at least 128,
                // so it becomes (253 - 256) / 10 = -0.3; a byte of 25 reads as 2.5.
                int value = getField(FieldIndicies.RtcTimeAdjustment);
                return value >= 128 ? (value-256)/10.0f : value/10.0f;                    
            }

            set
            {      
                // Values outside -12.8 to 12.7, the range one signed byte of tenths can hold,
                // leave the stored byte unchanged, and no exception is thrown.
                if (value >= -12.8f && value <= 12.7f)
                {
                    // The value is scaled to tenths and rounded. -0.34 becomes -3.4, then -3.
                    // Math.Round sends midpoints to the even neighbour by default, so 1.25 gives
                    // 12.
                    int temp = (int) Math.Round(value*10);

                    byte setValue;
                    // Negative tenths are stored as 256 plus the value: -3 becomes 253, which the
                    // getter turns back into -0.3.
                    if (value >= 0)
                        setValue = (byte) temp;
                    else
                        setValue = (byte) (256 + temp);

                    setField(FieldIndicies.RtcTimeAdjustment, setValue);
                }
            }
        }
    }


	/// <summary>
	/// Configuration block to set the configuration of the	serial port for general carriers.
	/// </summary>
	public sealed class GeneralCarrierSerial : EnhancedSolroviaCommunicationProtocolSerial
	{
        /// <summary>
        /// GeneralCarrierSerial.BlockSize is the inherited constant 24.
        /// </summary>
        public GeneralCarrierSerial() :
            this(new byte[GeneralCarrierSerial.BlockSize], true)
        { }

        /// <summary>
        /// Differs from its base only in the configuration type and link protocol. The inherited
        /// four-argument constructor performs the 24-byte length check.
        /// </summary>
        public GeneralCarrierSerial(byte[] configurationData, bool initializeData) :
			base(ConfigurationType.GeneralCarrierSerial, configurationData, LinkProtocol.GeneralCarrier, initializeData)
		{}

	}

	/// <summary>
	/// Configuration block to set the configuration of the	
	/// general communications serial interface.
	/// </summary>
	public sealed class GeneralCommunicationsSerial : SerialPortParameters
	{
		/// <summary>
		/// The accepted array length is 16; the field indices used run from 5 to 8.
		/// </summary>
		public const int LinkBlockSize = 11;
		public const int SerialConfigData = 9;
		public const int BlockSize = 16;

		/// <summary>
		/// Flags at index 7 has no public property; only the constructor writes it.
		/// </summary>
		private enum FieldIndicies : int
		{
			PollTime			= 5,
			DriverType			= 6,
			Flags				= 7,
			SerialCommControllerResetTime = 8,
		}

        public GeneralCommunicationsSerial() :
            this(new byte[GeneralCommunicationsSerial.BlockSize], true)
        { }

        public GeneralCommunicationsSerial(byte[] configurationData, bool initializeData) :
            base(ConfigurationType.GeneralCommunicationsSerial, configurationData, GeneralCommunicationsSerial.LinkBlockSize, LinkProtocol.GeneralPurpose, GeneralCommunicationsSerial.SerialConfigData, initializeData)
		{
			// Any length other than 16 bytes is rejected after the base constructor has run.
			if (configurationData.Length != GeneralCommunicationsSerial.BlockSize) 
				throw(new ArgumentOutOfRangeException("configurationData", GeneralCommunicationsSerial.BlockSize.ToString() + " bytes are expected"));
			
			// This runs after the base constructor, so for a new block it sets the Flags byte to 1
			// on top of whatever the base initialisation wrote. An array loaded with
			// initializeData false keeps its stored Flags value.
			if(initializeData)
				setField(FieldIndicies.Flags, 1);
		}

		/* Internal methods using managed classes */
		private byte getField(FieldIndicies index)
		{
			return GetField((int)index);
		}

		private void setField(FieldIndicies index, byte value)
		{
			SetField((int) index, value);
		}

		/* Exposed properties */
		public int PollTime
		{
			get { return getField(FieldIndicies.PollTime); }
			set { setField(FieldIndicies.PollTime, (byte) value); }
		}

		public GeneralPurposeDriverType DriverType
		{
			// The byte is cast with no range check, so an unknown value gives an undefined
			// GeneralPurposeDriverType.
			get { return (GeneralPurposeDriverType) getField(FieldIndicies.DriverType); }
			set { setField(FieldIndicies.DriverType, (byte) value); }
		}

		public int SerialCommunicationControllerResetTime
		{
			get { return getField(FieldIndicies.SerialCommControllerResetTime); }
			set { setField(FieldIndicies.SerialCommControllerResetTime, (byte) value); }
		}
	}

	/// <summary>
	/// Configuration block to set the configuration of the	serial port 1 to the	
	/// GENT Fire Panel driver.
	/// </summary>
	public sealed class GentSerial : SerialPortParameters
	{
		/// <summary>
		/// The accepted array length is 16; the field indices used run from 5 to 8.
		/// </summary>
		public const int LinkBlockSize = 11;
		public const int SerialConfigData = 9;
		public const int BlockSize = 16;

		private enum FieldIndicies : int
		{
			OfflineTime			= 5,
			GentPoints			= 6,
			GentPanels			= 7,
			SerialCommControllerResetTime = 8
		}

        public GentSerial() :
            this(new byte[GentSerial.BlockSize], true)
        { }

        /// <summary>
        /// Passes ConfigurationType.GentSerial, so the block is tagged with its own type.
        /// </summary>
        public GentSerial(byte[] configurationData, bool initializeData) :
            base(ConfigurationType.GentSerial, configurationData, GentSerial.LinkBlockSize, LinkProtocol.Gent, GentSerial.SerialConfigData, initializeData)
		{
			// Any length other than 16 bytes is rejected after the base constructor has run.
			if (configurationData.Length != GentSerial.BlockSize) 
				throw(new ArgumentOutOfRangeException("configurationData", GentSerial.BlockSize.ToString() + " bytes are expected"));
        
		}

		/* Internal methods using managed classes */
		private byte getField(FieldIndicies index)
		{
			return GetField((int)index);
		}

		private void setField(FieldIndicies index, byte value)
		{
			SetField((int) index, value);
		}

		/* Exposed properties */
		public int OfflineTime
		{
			get { return getField(FieldIndicies.OfflineTime); }
			// Values above 255 wrap when cast to byte.
			set { setField(FieldIndicies.OfflineTime, (byte) value); }
		}

		public int GentPoints
		{
			get { return getField(FieldIndicies.GentPoints); }
			set { setField(FieldIndicies.GentPoints, (byte) value); }
		}

		public int GentPanels
		{
			get { return getField(FieldIndicies.GentPanels); }
			set { setField(FieldIndicies.GentPanels, (byte) value); }
		}

		public int SerialCommunicationControllerResetTime
		{
			get { return getField(FieldIndicies.SerialCommControllerResetTime); }
			set { setField(FieldIndicies.SerialCommControllerResetTime, (byte) value); }
		}
	}

	/// <summary>
	/// Configuration block to set the configuration of the	serial port 1 to the Inovonics Radio driver.
	/// </summary>
	public sealed class InovonicsSerial : SerialPortParameters
	{
		/// <summary>
		/// The accepted array length is 20; the field indices used run from 5 to 10.
		/// </summary>
		public const int LinkBlockSize = 15;
		public const int SerialConfigData = 13;
		public const int BlockSize = 20;

		private enum FieldIndicies : int
		{
			/// <summary>
			/// SuperviseTime spans two bytes, low byte first at 5 and high byte at 6.
			/// </summary>
			SuperviseTimeLowByte		= 5,
			SuperviseTimeHighByte		= 6,
			PollTime					= 7,
			LogicalNumber				= 8,
			SerialCommControllerResetTime = 9,
			ApplicationId		        = 10
		}

        public InovonicsSerial() :
            this(new byte[InovonicsSerial.BlockSize], true)
        { }

        public InovonicsSerial(byte[] configurationData, bool initializeData) :
            base(ConfigurationType.InovonicsSerial, configurationData, InovonicsSerial.LinkBlockSize, LinkProtocol.Inovonics, InovonicsSerial.SerialConfigData, initializeData)
		{
			if (configurationData.Length != InovonicsSerial.BlockSize) 
				throw(new ArgumentOutOfRangeException("configurationData", InovonicsSerial.BlockSize.ToString() + " bytes are expected"));
        
		}

		/* Internal methods using managed classes */
		private byte getField(int index)
		{
			// Unlike the other classes, these helpers take a plain int, so each call casts the
			// enum member itself.
			return GetField(index);
		}

		private void setField(int index, byte value)
		{
			SetField(index, value);
		}

		/* Exposed properties */
		public int SuperviseTime
		{
			get
			{ 
				int result = 0;
				result = getField((int)FieldIndicies.SuperviseTimeLowByte);
				// The high byte is shifted up eight bits and ORed in. A low byte of 44 and a high
				// byte of 1 give 44 | 256 = 300, so the range is 0 to 65535.
				result |= getField((int) FieldIndicies.SuperviseTimeHighByte) << 8;
				return result;
			}
			set
			{ 
				setField((int) FieldIndicies.SuperviseTimeLowByte, (byte) (value & 0xFF));
				// Only bits 8 to 15 survive the cast. Setting 70000 stores low 112 and high 17,
				// which reads back as 4464.
				setField((int) FieldIndicies.SuperviseTimeHighByte, (byte) (value >> 8));
			}
		}

		public int PollTime
		{
			get { return getField((int) FieldIndicies.PollTime); }
			set { setField((int) FieldIndicies.PollTime, (byte) value); }
		}

		public int LogicalNumber
		{
			get { return getField((int) FieldIndicies.LogicalNumber); }
			set { setField((int) FieldIndicies.LogicalNumber, (byte) value); }
		}

		public int SerialCommunicationControllerResetTime
		{
			get { return getField((int) FieldIndicies.SerialCommControllerResetTime); }
			set { setField((int) FieldIndicies.SerialCommControllerResetTime, (byte) value); }
		}

		public int ApplicationId
		{
			get { return getField((int)FieldIndicies.ApplicationId); }
			set { setField((int) FieldIndicies.ApplicationId, (byte) value); }
		}
	}

	/// <summary>
	/// Configuration block to set the configuration of the	serial port 1 to the Iris driver.
	/// </summary>
	public sealed class IrisSerial : SerialPortParameters
	{
		/// <summary>
		/// The accepted array length is 14; only indices 5 and 6 are mapped.
		/// </summary>
		public const int LinkBlockSize = 9;
		public const int SerialConfigData = 7;
		public const int BlockSize = 14;

		private enum FieldIndicies : int
		{
			RetriesBeforeOffline		= 5,
			SerialCommControllerResetTime = 6
		}

        public IrisSerial() :
            this(new byte[IrisSerial.BlockSize], true)
        { }

        public IrisSerial(byte[] configurationData, bool initializeData) :
            base(ConfigurationType.IrisSerial, configurationData, IrisSerial.LinkBlockSize, LinkProtocol.Iris, IrisSerial.SerialConfigData, initializeData)
		{
			// Any length other than 14 bytes is rejected after the base constructor has run.
			if (configurationData.Length != IrisSerial.BlockSize) 
				throw(new ArgumentOutOfRangeException("configurationData", IrisSerial.BlockSize.ToString() + " bytes are expected"));
        
		}

		/* Internal methods using managed classes */
		private byte getField(FieldIndicies index)
		{
			return GetField((int)index);
		}

		private void setField(FieldIndicies index, byte value)
		{
			SetField((int) index, value);
		}

		/* Exposed properties */
		public int RetriesBeforeOffline
		{
			get { return getField(FieldIndicies.RetriesBeforeOffline); }
			set { setField(FieldIndicies.RetriesBeforeOffline, (byte) value); }
		}

		public int SerialCommunicationControllerResetTime
		{
			get { return getField(FieldIndicies.SerialCommControllerResetTime); }
			set { setField(FieldIndicies.SerialCommControllerResetTime, (byte) value); }
		}
	}

	/// <summary>
	/// Configuration block to set the configuration of the	serial port 1 to the Likon Radio driver.
	/// </summary>
	public sealed class LikonSerial : SerialPortParameters
	{
		/// <summary>
		/// No fields of its own are mapped; every setting comes from the base serial-port
		/// parameters, and only the 13-byte length is enforced here.
		/// </summary>
		public const int LinkBlockSize = 7;
		public const int SerialConfigData = 5;
		public const int BlockSize = 13;

        public LikonSerial() :
            this(new byte[LikonSerial.BlockSize], true)
        { }

        public LikonSerial(byte[] configurationData, bool initializeData) : 
            base(ConfigurationType.LikonSerial, configurationData, LikonSerial.LinkBlockSize, LinkProtocol.Likon, LikonSerial.SerialConfigData, initializeData)
		{
			if (configurationData.Length != LikonSerial.BlockSize) 
				throw(new ArgumentOutOfRangeException("configurationData", LikonSerial.BlockSize.ToString() + " bytes are expected"));

		}
	}

	/// <summary>
	/// Configuration block to set the configuration of the	serial port 1 to the	
	/// MODBUS Master driver.
	/// </summary>
	public sealed class ModbusSerial : SerialPortParameters
	{
		/// <summary>
		/// The accepted array length is 16; the field indices used run from 5 to 8.
		/// </summary>
		public const int LinkBlockSize = 11;
		public const int SerialConfigData = 9;
		public const int BlockSize = 16;

		/// <summary>
		/// The masks split one byte: 0x7F holds a seven-bit poll rate and 0x80 holds a one-bit unit
		/// flag.
		/// </summary>
		private enum FieldMasks : int
		{
			PollRate			= 0x7F,
			PollRateUnit		= 0x80
		}


		private enum FieldIndicies : int
		{
			TransmissionMode	= 5,
			InterfaceMode		= 6,
			PollRate			= 7,
			PollRateUnit		= 7,	// Stored in most significant bit of byte indexed by PollRate
			ResponseTimeout		= 8
		}

        public ModbusSerial() :
            this(new byte[ModbusSerial.BlockSize], true)
        { }

        public ModbusSerial(byte[] configurationData, bool initializeData) :
            base(ConfigurationType.ModbusSerial, configurationData, ModbusSerial.LinkBlockSize, LinkProtocol.Modbus, ModbusSerial.SerialConfigData, initializeData)
		{
			if (configurationData.Length != ModbusSerial.BlockSize) 
				throw(new ArgumentOutOfRangeException("configurationData", ModbusSerial.BlockSize.ToString() + " bytes are expected"));
        
		}

		/* Internal methods using managed classes */
		private byte getField(FieldIndicies index)
		{
			return GetField((int)index);
		}

		/// <summary>
		/// The masked overloads pass the mask to the base accessors so that one field of a shared
		/// byte can be read or written on its own.
		/// </summary>
		private byte getField(FieldIndicies index, FieldMasks mask)
		{
			return GetField((int)index, (byte)mask);
		}

		private bool getBoolField(FieldIndicies index, FieldMasks mask)
		{
			return GetBooleanField((int)index, (byte)mask);
		}

		private void setField(FieldIndicies index, byte value)
		{
			SetField((int) index, value);
		}

		private void setField(FieldIndicies index, byte value, FieldMasks mask)
		{
			SetField((int) index, value, (byte) mask);
		}

		private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
		{
			SetBooleanField((int) index, value, (byte) mask);
		}

		/* Exposed properties */
		public ModbusTransmissionMode TransmissionMode
		{
			get { return (ModbusTransmissionMode) getField(FieldIndicies.TransmissionMode); }
			set { setField(FieldIndicies.TransmissionMode, (byte) value); }
		}

		public ModbusInterfaceMode InterfaceMode
		{
			get { return (ModbusInterfaceMode) getField(FieldIndicies.InterfaceMode); }
			set { setField(FieldIndicies.InterfaceMode, (byte) value); }
		}

		public int PollRate
		{
			get {
				// The rate is limited to the bits of mask 0x7F, so the largest rate that fits is
				// 127.
				return getField(FieldIndicies.PollRate, FieldMasks.PollRate);
			}
			set {
				// The value is cast to byte and then passed with mask 0x7F, which confines it to
				// the rate bits of byte 7 and keeps it apart from the unit bit 0x80.
				setField(FieldIndicies.PollRate, (byte)value, FieldMasks.PollRate);
			}
		}

		public bool PollRateUnit
		{
			get {
				// The unit is the top bit, 0x80, of the same byte 7 as the rate.
				return getBoolField(FieldIndicies.PollRate, FieldMasks.PollRateUnit);
			}
			set {
				setBoolField(FieldIndicies.PollRate, value, FieldMasks.PollRateUnit);
			}
		}

		public int ResponseTimeout
		{
			// Values above 255 wrap when cast to byte.
			get { return getField(FieldIndicies.ResponseTimeout); }
			set { setField(FieldIndicies.ResponseTimeout, (byte) value); }
		}
	}

	/// <summary>
	/// Defines a general set of network configuration parameters.  
	/// These parameters are not specific to a hardware implementation.
	/// </summary>
	public abstract class NetworkGeneralParametersBase : ObjectBase
	{
        /// <summary>
        /// The configuration type is fixed to NetworkGeneralParameters for every subclass. Each
        /// subclass decides how the abstract members below map onto the byte array.
        /// </summary>
        protected NetworkGeneralParametersBase(byte[] configurationData) :
            base(ConfigurationType.NetworkGeneralParameters, 0, configurationData)
		{
		}

		/* Class interface */
		public abstract void SetPortPriority(int portNumber, PortPriority priority);
		/// <summary>
		/// Priority and routing are set and read per port number through abstract methods, so range
		/// checks on portNumber belong to each subclass.
		/// </summary>
		public abstract PortPriority GetPortPriority(int portNumber);

		public abstract void SetRouteTo(int portNumber, int routeToPort);
		public abstract int GetRouteTo(int portNumber);

        /// <summary>
        /// MaxPorts is the port count exposed to callers of this class.
        /// </summary>
        public const int MaxPorts = 12;
        public const string Identifier = "RN14";

		/// <summary>
		/// Every abstract member from here on has no shown storage, so its byte and bit position
		/// come from the implementing subclass.
		/// </summary>
		public abstract int Offset { get; set;}
		public abstract int OffsetBy { get; set;}

		public abstract bool DisableACFailMonitoring { get; set;}
		public abstract bool DisableDCFailMonitoring { get; set;}
		public abstract bool DisableSpareAsync1PortTamper { get; set;}
		public abstract bool DisableRapPortTamper { get; set;}
		public abstract bool DisableBatterySupplyMonitoring { get; set;}
		public abstract bool EnableLocalCctvSwitcher { get; set;}
		public abstract bool EnableDateStampEvents { get; set;}
		public abstract bool IgnoreBaseStationTimeSets { get; set; }
		public abstract bool DisableAccessTimeZone { get; set;}
		public abstract bool ObfuscateAlarmUserPins { get; set; }


		/// <summary>
		/// DisasterController is an integer setting, unlike the boolean flags around it.
		/// </summary>
		public abstract int DisasterController { get; set;}

		public abstract bool FilterInternalTamperAlarms { get; set;}
		public abstract bool FilterInternalOfflineAlarms { get; set;}
		public abstract bool FilterInternalAccessControlReports { get; set;}
		public abstract bool FilterInternalLateCloseReports { get; set;}

		public abstract bool FilterStatusPinErrorAlarms { get; set;}
		public abstract bool FilterStatusWarningAlarms { get; set;}
		public abstract bool FilterStatusFinalSetAlarms { get; set;}
		public abstract bool FilterStatusDuressAlarms { get; set;}
		public abstract bool FilterStatusModeChangeAlarms { get; set;}
		public abstract bool FilterStatusSubModeChangeAlarms { get; set;}

		/// <summary>
		/// These card-access filters are separate from the internal and status filters above; each
		/// is a separate abstract flag.
		/// </summary>
		public abstract bool FilterCardAccessValidTransactions { get; set;}
		public abstract bool FilterCardAccessInvalidTransactions { get; set;}
		public abstract bool FilterCardAccessDuressReports { get; set;}

		public abstract int  HolidayProfile { get; set;}
		public abstract int BatteryTestTime { get; set; }

		public abstract int NumberOfUsers { get; set; }
		public abstract int NumberOfEvents { get; set; }
        /// <summary>
        /// The last abstract setting; subclasses must implement all of these members before they
        /// can be created.
        /// </summary>
        public abstract bool EnableDualQueues { get; set; }
	}
}
