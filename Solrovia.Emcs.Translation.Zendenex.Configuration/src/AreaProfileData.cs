using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Provides functionality for reading and configuring area profile data.
	/// </summary>
	public sealed class AreaProfileData : ObjectBase
	{
		/// <summary>
		/// The size of data in bytes that this object contains.
		/// </summary>
		public const int BlockSize = 24;

		/// <summary>
		/// The identifier of the object.
		/// </summary>
		public const string Identifier = "RC3";

		/// <summary>
		/// Many fields share a byte and are told apart by masks. Byte 0 holds the category plus
		/// four flags, and bytes 4 to 11 each pair a value with one or two flag bits.
		/// </summary>
		private enum FieldIndicies
		{
			AreaCategory							= 0,
			EnableModeChanges						= 0,
			EnableModeChangeWhenMaxCountReached		= 0,
			DualSwipeExits							= 0,
			OverrideInOutStatus						= 0,
			ActivateCount							= 1,
			ActivateTrigger							= 1,
			WiegandBits								= 2,
			InactivityTime							= 3,
			DuressCode								= 4,
			DuressCodeAtEnd							= 4,
			DuressPinIncrementedBy1					= 4,
			FacilityLength							= 5,
			FacilityFieldType						= 5,
			FacilityOffset							= 6,
			FacilityDegradedCheck					= 6,
			IssueLength								= 7,
			IssueFieldType							= 7,
			IssueOffset								= 8,
			IssueDegradedCheck						= 8,
			CardLength								= 9,
			CardFieldType							= 9,
			CardOffset								= 10,
			CardDegradedCheck						= 10,
			FacilityFieldDesignator					= 11,
			IssueFieldDesignator					= 11,
			/// <summary>
			/// Bytes 12 and 13 hold a 16-bit facility code, low byte first.
			/// </summary>
			FacilityLow								= 12,
			FacilityHigh							= 13,
			Issue									= 14,
			/// <summary>
			/// The card number takes bytes 15 to 18 as its low 32 bits, low byte first, with byte
			/// 19 as the fifth and highest byte.
			/// </summary>
			CardLow									= 15,
			CardHigh								= 19,
			/// <summary>
			/// Bytes 20 and 21 hold a 16-bit maximum count, low byte first. Bytes 22 and 23 are not
			/// mapped.
			/// </summary>
			MaxCountLow								= 20,
			MaxCountHigh							= 21,
		}

		/// <summary>
		/// Masks that share a byte must not overlap. For example, 0x3F and 0xC0 split each length
		/// byte into a length and a field type.
		/// </summary>
		private enum FieldMasks
		{
			AreaCategory							= 0x0F,
			EnableModeChanges						= 0x10,
			EnableModeChangeWhenMaxCountReached		= 0x20,
			DualSwipeExits							= 0x40,
			OverrideInOutStatus						= 0x80,
			ActivateCount							= 0x7F,
			ActivateTrigger							= 0x80,
			DuressCode								= 0x0F,
			DuressCodeAtEnd							= 0x10,
			DuressPinIncrementedBy1					= 0x20,
			FacilityLength							= 0x3F,
			FacilityFieldType						= 0xC0,
			FacilityOffset							= 0x7F,
			FacilityDegradedCheck					= 0x80,
			IssueLength								= 0x3F,
			IssueFieldType							= 0xC0,
			IssueOffset								= 0x7F,
			IssueDegradedCheck						= 0x80,
			CardLength								= 0x3F,
			CardFieldType							= 0xC0,
			CardOffset								= 0x7F,
			CardDegradedCheck						= 0x80,
			FacilityFieldDesignator					= 0x0F,
			IssueFieldDesignator					= 0xF0,
		}

		/// <summary>
		/// Creates a new instance of <see cref="AreaProfileData"/> with the specified logical id.
		/// </summary>
		/// <param name="logicalId">The logical ID of the object in the controller.</param>
		public AreaProfileData( int logicalId )
			: this( logicalId, new byte[BlockSize] )
		{
		}

		/// <summary>
		/// Creates a new instance of <see cref="AreaProfileData"/> with the specified logical id and configuration data.
		/// </summary>
		/// <param name="logicalId">The logical ID of the object in the controller.</param>
		/// <param name="configurationData">The configuration data.</param>
		/// <exception cref="ArgumentNullException">
		/// configurationData is <see langword="null"/>.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// The logical Id is not a valid value.
		/// The length of configuration data is invalid.
		/// </exception>
		public AreaProfileData( int logicalId, byte[] configurationData )
			: base( ConfigurationType.AreaProfiles, logicalId, configurationData )
		{
			if ( configurationData == null ) throw new ArgumentNullException( "configurationData" );
            if ( configurationData.Length != BlockSize ) throw new ArgumentOutOfRangeException( "configurationData", BlockSize.ToString() + " bytes are expected" );
			// Logical IDs 1 to 16 are accepted. This check runs after the base constructor has
			// already received the data.
			if ( logicalId < 1 || logicalId > 16 ) throw new ArgumentOutOfRangeException( "configurationData", logicalId.ToString() + " is not a valid value." );
		}

		private byte getField( FieldIndicies index )
		{
			return GetField( (int)index );
		}

		private byte getField( FieldIndicies index, FieldMasks mask )
		{
			return GetField( (int)index, (byte)mask );
		}

		private bool getBoolField( FieldIndicies index, FieldMasks mask )
		{
			return GetBooleanField( (int)index, (byte)mask );
		}

		private void setField( FieldIndicies index, byte value )
		{
			SetField( (int)index, value );
		}

		private void setField( FieldIndicies index, byte value, FieldMasks mask )
		{
			SetField( (int)index, value, (byte)mask );
		}

		private void setBoolField( FieldIndicies index, bool value, FieldMasks mask )
		{
			SetBooleanField( (int)index, value, (byte)mask );
		}

		/// <summary>
		/// Gets or sets the area category.
		/// </summary>
		/// <value>The area category.</value>
		public AreaCategory AreaCategory
		{
			get { return (AreaCategory)getField( FieldIndicies.AreaCategory, FieldMasks.AreaCategory ); }
			// Only the low four bits (mask 0x0F) are written, so the four flags sharing byte 0 are
			// kept.
			set { setField( FieldIndicies.AreaCategory,	(byte)value, FieldMasks.AreaCategory ); }
		}

        /// <summary>
        /// Gets or sets the enable mode changes.
        /// </summary>
        /// <value>The enable mode changes.</value>
        public bool EnableModeChanges
        {
            get { return getBoolField( FieldIndicies.AreaCategory, FieldMasks.EnableModeChanges ); }
			set { setBoolField( FieldIndicies.AreaCategory, value, FieldMasks.EnableModeChanges ); }
        }

        /// <summary>
        /// Gets or sets the enable mode change when max count reached.
        /// </summary>
        /// <value>The enable mode change when max count reached.</value>
        public bool EnableModeChangeWhenMaxCountReached
        {
            get { return getBoolField( FieldIndicies.AreaCategory, FieldMasks.EnableModeChangeWhenMaxCountReached ); }
			set { setBoolField( FieldIndicies.AreaCategory, value, FieldMasks.EnableModeChangeWhenMaxCountReached ); }
        }

        /// <summary>
        /// Gets or sets the dual swipe exits.
        /// </summary>
        /// <value>The dual swipe exits.</value>
        public bool DualSwipeExits
        {
            get { return getBoolField( FieldIndicies.AreaCategory, FieldMasks.DualSwipeExits );	}
			set { setBoolField( FieldIndicies.AreaCategory, value, FieldMasks.DualSwipeExits ); }
        }

        /// <summary>
        /// Gets or sets if the in out status is to be overridden.
        /// </summary>
        /// <value><see langword="true"/> if the in out status is to be overridden; <see langword="false"/> otherwise.</value>
        public bool OverrideInOutStatus
        {
            get { return getBoolField( FieldIndicies.AreaCategory, FieldMasks.OverrideInOutStatus );	}
			set { setBoolField( FieldIndicies.AreaCategory, value, FieldMasks.OverrideInOutStatus ); }
       }

         /// <summary>
        /// Gets or sets the activate count.
        /// </summary>
        /// <value>The activate count.</value>
        public int ActivateCount
        {
            get { return getField( FieldIndicies.ActivateCount, FieldMasks.ActivateCount ); }
			// Mask 0x7F keeps the count to 0 to 127 and leaves bit 0x80, the trigger flag,
			// untouched.
			set { setField( FieldIndicies.ActivateCount, (byte)value, FieldMasks.ActivateCount ); }
        }

        /// <summary>
        /// Gets or sets the activate trigger. Note that the default is event driven.
        /// </summary>
        /// <value>The activate trigger.</value>
        public bool ActivateTrigger
        {
            // Bit 0x80 of byte 1, the same bit value as FieldMasks.ActivateTrigger.
            get { return getBoolField( FieldIndicies.ActivateCount, FieldMasks.OverrideInOutStatus );	}
			set { setBoolField( FieldIndicies.ActivateCount, value, FieldMasks.OverrideInOutStatus ); }
        }

        /// <summary>
        /// Gets or sets the wiegand bits.
        /// </summary>
        /// <value>The wiegand bits.</value>
        public int WiegandBits
        {
            get { return getField( FieldIndicies.WiegandBits ); }
			// The cast keeps only the low 8 bits, so values above 255 wrap.
			set { setField( FieldIndicies.WiegandBits, (byte)value ); }
        }

        /// <summary>
        /// Gets or sets the inactivity time.
        /// </summary>
        /// <value>The inactivity time.</value>
        public int InactivityTime
        {
            get { return getField( FieldIndicies.InactivityTime );	}
			set { setField( FieldIndicies.InactivityTime, (byte)value ); }
        }

        /// <summary>
        /// Gets or sets the duress code.
        /// </summary>
        /// <value>The duress code.</value>
        public int DuressCode
        {
            // Mask 0x0F on byte 4, which has the same value as FieldMasks.DuressCode. This leaves
            // bits 0x10 and 0x20 for the two duress flags.
            get { return getField( FieldIndicies.DuressCode, FieldMasks.AreaCategory ); }
			set { setField( FieldIndicies.DuressCode, (byte)value, FieldMasks.AreaCategory ); }
        }

        /// <summary>
        /// Gets or sets the duress code at end.
        /// </summary>
        /// <value>The duress code at end.</value>
        public bool DuressCodeAtEnd
        {
            // Bit 0x10 of byte 4.
            get { return getBoolField( FieldIndicies.DuressCode, FieldMasks.EnableModeChanges ); }
			set { setBoolField( FieldIndicies.DuressCode, value, FieldMasks.EnableModeChanges ); }
        }

        /// <summary>
        /// Gets or sets the duress pin incremented by1.
        /// </summary>
        /// <value>The duress pin incremented by1.</value>
        public bool DuressPinIncrementedBy1
        {
            // Bit 0x20 of byte 4.
            get { return getBoolField( FieldIndicies.DuressCode, FieldMasks.EnableModeChangeWhenMaxCountReached );	}
			set { setBoolField( FieldIndicies.DuressCode, value, FieldMasks.EnableModeChangeWhenMaxCountReached ); }
        }

        /// <summary>
        /// Gets or sets the length of the facility.
        /// </summary>
        /// <value>The length of the facility.</value>
        public int FacilityLength
        {
            // Mask 0x3F limits the length to 0 to 63; the top two bits of byte 5 hold the field
            // type.
            get { return getField( FieldIndicies.FacilityLength, FieldMasks.FacilityLength ); }
			set { setField( FieldIndicies.FacilityLength, (byte)value, FieldMasks.FacilityLength ); }
        }

        /// <summary>
        /// Gets or sets the facility field type.
        /// </summary>
        /// <value>The facility field type.</value>
        public CardFieldType FacilityFieldType
        {
            get { return (CardFieldType)getField( FieldIndicies.FacilityLength, FieldMasks.FacilityFieldType ); }
			set { setField( FieldIndicies.FacilityLength, (byte)value, FieldMasks.FacilityFieldType ); }
        }

        /// <summary>
        /// Gets or sets the facility offset.
        /// </summary>
        /// <value>The facility offset.</value>
        public int FacilityOffset
        {
            // Mask 0x7F on byte 6, so the offset is 0 to 127 and bit 0x80 holds the degraded
            // check.
            get { return getField( FieldIndicies.FacilityOffset, FieldMasks.ActivateCount );	}
			set { setField( FieldIndicies.FacilityOffset, (byte)value, FieldMasks.ActivateCount ); }
        }

        /// <summary>
        /// Gets or sets the facility degraded check.
        /// </summary>
        /// <value>The facility degraded check.</value>
        public bool FacilityDegradedCheck
        {
            get { return getBoolField( FieldIndicies.FacilityOffset, FieldMasks.OverrideInOutStatus );	}
			set { setBoolField( FieldIndicies.FacilityOffset, value, FieldMasks.OverrideInOutStatus ); }
        }

        /// <summary>
        /// Gets or sets the length of the issue.
        /// </summary>
        /// <value>The length of the issue.</value>
        public int IssueLength
        {
            // Issue and card fields reuse the facility masks because bytes 7 to 10 follow the same
            // layout as bytes 5 and 6.
            get { return getField( FieldIndicies.IssueLength, FieldMasks.FacilityLength ); }
			set { setField( FieldIndicies.IssueLength, (byte)value, FieldMasks.FacilityLength ); }
        }

        /// <summary>
        /// Gets or sets the issue field type.
        /// </summary>
        /// <value>The issue field type.</value>
        public CardFieldType IssueFieldType
        {
            get { return (CardFieldType)getField( FieldIndicies.IssueLength, FieldMasks.FacilityFieldType ); }
			set { setField( FieldIndicies.IssueLength, (byte)value, FieldMasks.FacilityFieldType ); }
        }

        /// <summary>
        /// Gets or sets the issue offset.
        /// </summary>
        /// <value>The issue offset.</value>
        public int IssueOffset
        {
            get { return getField( FieldIndicies.IssueOffset, FieldMasks.ActivateCount );	}
			set { setField( FieldIndicies.IssueOffset, (byte)value, FieldMasks.ActivateCount ); }
        }

        /// <summary>
        /// Gets or sets the issue degraded check.
        /// </summary>
        /// <value>The issue degraded check.</value>
        public bool IssueDegradedCheck
        {
            get { return getBoolField( FieldIndicies.IssueOffset, FieldMasks.OverrideInOutStatus );	}
			set { setBoolField( FieldIndicies.IssueOffset, value, FieldMasks.OverrideInOutStatus ); }
        }

        /// <summary>
        /// Gets or sets the length of the card.
        /// </summary>
        /// <value>The length of the card.</value>
        public int CardLength
        {
            get { return getField( FieldIndicies.CardLength, FieldMasks.FacilityLength ); }
			set { setField( FieldIndicies.CardLength, (byte)value, FieldMasks.FacilityLength ); }
        }

        /// <summary>
        /// Gets or sets the card field type.
        /// </summary>
        /// <value>The card field type.</value>
        public CardFieldType CardFieldType
        {
            get { return (CardFieldType)getField( FieldIndicies.CardLength, FieldMasks.FacilityFieldType ); }
			set { setField( FieldIndicies.CardLength, (byte)value, FieldMasks.FacilityFieldType ); }
        }

        /// <summary>
        /// Gets or sets the card offset.
        /// </summary>
        /// <value>The card offset.</value>
        public int CardOffset
        {
            get { return getField( FieldIndicies.CardOffset, FieldMasks.ActivateCount );	}
			set { setField( FieldIndicies.CardOffset, (byte)value, FieldMasks.ActivateCount ); }
        }

        /// <summary>
        /// Gets or sets the card degraded check.
        /// </summary>
        /// <value>The card degraded check.</value>
        public bool CardDegradedCheck
        {
            get { return getBoolField( FieldIndicies.CardOffset, FieldMasks.OverrideInOutStatus );	}
			set { setBoolField( FieldIndicies.CardOffset, value, FieldMasks.OverrideInOutStatus ); }
        }

        /// <summary>
        /// Gets or sets the facility field designator.
        /// </summary>
        /// <value>The facility field designator.</value>
        public int FacilityFieldDesignator
        {
            // Low four bits of byte 11. The issue designator uses the high four bits of the same
            // byte.
            get { return getField( FieldIndicies.FacilityFieldDesignator, FieldMasks.AreaCategory );	}
			set { setField( FieldIndicies.FacilityFieldDesignator, (byte)value, FieldMasks.AreaCategory ); }
        }

        /// <summary>
        /// Gets or sets the issue field designator.
        /// </summary>
        /// <value>The issue field designator.</value>
        public int IssueFieldDesignator
        {
            get { return getField( FieldIndicies.FacilityFieldDesignator, FieldMasks.IssueFieldDesignator ); }
			set { setField( FieldIndicies.FacilityFieldDesignator, (byte)value, FieldMasks.IssueFieldDesignator ); }
        }

        /// <summary>
        /// Gets or sets the facility code.
        /// </summary>
        /// <value>The facility code.</value>
        public int FacilityCode
        {
            get
            {
                // For example, bytes 13 = 0x01 and 12 = 0x2C give 300.
                int value = getField( FieldIndicies.FacilityHigh ) << 8;
                value += getField( FieldIndicies.FacilityLow );

                return value;
            }
            set
            {
				// Only 16 bits are kept, so values of 65536 or more wrap.
				setField( FieldIndicies.FacilityLow, (byte)(value & 0xFF) );
				setField( FieldIndicies.FacilityHigh, (byte)((value >> 8) & 0xFF) );
            }
        }

        /// <summary>
        /// Gets or sets the issue number.
        /// </summary>
        /// <value>The issue number.</value>
        public int IssueNumber
        {
            get { return getField( FieldIndicies.Issue );	}
			set { setField( FieldIndicies.Issue, (byte)value ); }
        }

        /// <summary>
        /// Gets or sets the card number.
        /// </summary>
        /// <value>The card number.</value>
       public long CardNumber
        {
            get
            {
                // Reassembles a 40-bit number. For example, bytes 15 to 19 = 05 04 03 02 01 give
                // 0x0102030405.
                Int64 value = ((Int64)getField( FieldIndicies.CardHigh )) << 32;
                value += ((Int64)getField( FieldIndicies.CardLow + 3 )) << 24;
                value += ((Int64)getField( FieldIndicies.CardLow + 2 )) << 16;
                value += ((Int64)getField( FieldIndicies.CardLow + 1 )) << 8;
                value += getField( FieldIndicies.CardLow );

                return value;
            }
            set
            {
                // Bits above 39 are dropped, so values of 2^40 or more wrap. Negative values keep
                // only their low 40 bits.
                setField( FieldIndicies.CardLow, (byte)((long)value & 0xFF) );
                setField( FieldIndicies.CardLow + 1, (byte)((value >> 8) & 0xFF) );
                setField( FieldIndicies.CardLow + 2, (byte)((value >> 16) & 0xFF) );
                setField( FieldIndicies.CardLow + 3, (byte)((value >> 24) & 0xFF) );
                setField( FieldIndicies.CardHigh, (byte)((value >> 32) & 0xFF) );
            }
        }

        /// <summary>
        /// Gets or sets the maximum count of users allowed in the area.
        /// </summary>
        /// <value>The maximum count.</value>
        public int MaximumCount
        {
            get
            {
                int value = getField( FieldIndicies.MaxCountHigh ) << 8;
                value += getField( FieldIndicies.MaxCountLow );

                return value;
            }
            set
            {
                // Only 16 bits are kept, so counts of 65536 or more wrap.
                setField( FieldIndicies.MaxCountLow, (byte)(value & 0xFF) );
                setField( FieldIndicies.MaxCountHigh, (byte)((value >> 8) & 0xFF) );
            }
        }

	}
}
