using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Provides functionality for managing of the Analogue Deck component configuration.
	/// </summary>
	public sealed class AnalogueInputParameters : ObjectBase
	{
		/// <summary>
		/// Several fields share a byte and are told apart by their masks. Byte 1 holds resolution,
		/// the out-of-range flag and the area; byte 4 holds two flags.
		/// </summary>
		private enum FieldIndicies
		{
			HighTriggerValue			= 0,
			Resolution					= 1,
			EnableAlarmOutsideRange			= 1,
			Area						= 1,
			LowTriggerValue				= 2,
			Vocabulary					= 3,
			LatchedPoint				= 4,
			NoNotifyAlarm				= 4,
		}

		/// <summary>
		/// Masks that act on the same byte must not overlap. 0x0F, 0x10 and 0xE0 together cover
		/// byte 1 with no overlap.
		/// </summary>
		private enum FieldMasks
		{
			Resolution				= 0x0F,
			EnableAlarmOutsideRange			= 0x10,
			Area					= 0xE0,
			LatchedPoint			= 0x10,
			NoNotifyAlarm			= 0x80
		}

		/// <summary>
		/// Maximum number of number of Analogue Decks this object can support.
		/// </summary>
		public const int MaxDevices = 32;
      
		/// <summary>
		/// The size in bytes of block of data returned by the controller for this type.
		/// </summary>
		public const int BlockSize = 5;

		/// <summary>
		/// The identifier for the analogue input control configuration.
		/// </summary>
		public const string Identifier = "RA13";

		/// <summary>
		/// The identifier for the analogue input control configuration enhanced mode.
		/// </summary>
		public const string IdentifierEnhancedMode =  "RA113";

		/// <summary>
		/// Creates a new instance of <see cref="AnalogueInputParameters"/> class with the specified logical ID.
		/// </summary>
		/// <param name="logicalId">The logical ID of the object in the controller.</param>
		public AnalogueInputParameters( int logicalId ) 
			: this( logicalId, new byte[BlockSize] )
		{
		}

		/// <summary>
		/// Creates a new instance of <see cref="AnalogueInputParameters"/> class with the specified logical ID and configuration data.
		/// </summary>
		/// <param name="logicalId">The logical ID of the object in the controller.</param>
		/// <param name="configurationData">The configuration data.</param>
		/// <exception cref="ArgumentNullException">
		/// configurationData is <see langword="null"/>.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// configurationData is not <see cref="BlockSize"/> bytes long
		/// or logicalId is invalid.
		/// </exception>
		public AnalogueInputParameters( int logicalId, byte[] configurationData ) 
			: base( ConfigurationType.AnalogueInput, logicalId, configurationData )
		{
			if ( configurationData == null ) throw new ArgumentNullException( "configurationData" );
			if ( configurationData.Length != BlockSize ) throw new ArgumentOutOfRangeException( "configurationData", BlockSize.ToString() + " bytes are expected" );
			// Logical IDs 1 to 64 are accepted even though MaxDevices is 32.
			if ( logicalId < 1 || logicalId > 64 ) throw new ArgumentOutOfRangeException( "configurationData", logicalId.ToString() + " is not a valid value." );
		}

		private byte getField( FieldIndicies index )
		{
			return GetField((int)index);
		}

		private byte getField( FieldIndicies index, FieldMasks mask )
		{
			return GetField((int)index, (byte)mask);
		}

		private bool getBoolField( FieldIndicies index, FieldMasks mask )
		{
			return GetBooleanField((int)index,(byte)mask);
		}

		private void setField( FieldIndicies index, byte value )
		{
			SetField((int)index,value);
		}

		private void setField( FieldIndicies index, byte value, FieldMasks mask )
		{
			SetField((int)index,value, (byte)mask);
		}

		private void setBoolField( FieldIndicies index, bool value, FieldMasks mask )
		{
			SetBooleanField((int)index,value,(byte)mask);
		}

		/// <summary>
		/// Gets and sets the analogue input high trigger value. Valid values are 0 to 255.
		/// </summary>
		public int HighTriggerValue
		{
			get { return getField( FieldIndicies.HighTriggerValue ); }
			// The cast keeps only the low 8 bits. For example, 256 is stored as 0.
			set { setField( FieldIndicies.HighTriggerValue, (byte)value ); }
		}

		/// <summary>
		/// Gets and sets the analogue input resolution. Valid values are 0 to 15.
		/// </summary>
		public int Resolution
		{
			get { return getField( FieldIndicies.Resolution, FieldMasks.Resolution ); }
			// Only bits within mask 0x0F are written, so the flag and area bits sharing byte 1 are
			// kept.
			set { setField( FieldIndicies.Resolution, (byte)value, FieldMasks.Resolution ); }
		}

		/// <summary>
		/// Gets and sets whether this analogue input triggers an alarm if out of range.
		/// </summary>
		public bool EnableAlarmOutsideRange
		{
			// This flag lives in byte 1 alongside the resolution; it has no byte of its own.
			get { return getBoolField( FieldIndicies.Resolution, FieldMasks.EnableAlarmOutsideRange ); }
			set { setBoolField( FieldIndicies.Resolution, value, FieldMasks.EnableAlarmOutsideRange ); }
		}

		/// <summary>
		/// Gets and sets the area this analogue input belongs to. Valid values are 1 to 8.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">
		/// value is outside the valid range.
		/// </exception>
		public int Area
		{
			// The area is stored zero-based in the three bits of mask 0xE0, so stored 0 to 7 reads
			// back as area 1 to 8.
			get { return getField( FieldIndicies.Resolution, FieldMasks.Area ) + 1; }
			set 
			{ 
				if ( value < 1 || value > 8 ) throw new ArgumentOutOfRangeException( "value", value.ToString() + " is not a valid value." );
				// Subtracting 1 undoes the +1 in the getter. For example, area 8 is stored as 7.
				setField( FieldIndicies.Resolution, (byte)(value-1), FieldMasks.Area );
			}
		}

		/// <summary>
		/// Gets and sets the analogue input low trigger value. Valid values are 0 to 255.
		/// </summary>
		public int LowTriggerValue
		{
			get { return getField( FieldIndicies.LowTriggerValue ); }
			set { setField( FieldIndicies.LowTriggerValue, (byte)value ); }
		}

		/// <summary>
		/// Gets and sets the vocabulary text number. Valid values are 0 to 255.
		/// </summary>
		public int Vocabulary
		{
			get { return getField( FieldIndicies.Vocabulary ); }
			set { setField( FieldIndicies.Vocabulary, (byte)value ); }
		}

		/// <summary>
		/// Gets and sets whether this analogue input generates an alarm when the input changes state by resetting.
		/// </summary>
		public bool LatchedPoint
		{
			// Mask value 0x10 applied to byte 4, the same bit value as FieldMasks.LatchedPoint.
			get { return getBoolField( FieldIndicies.LatchedPoint, FieldMasks.EnableAlarmOutsideRange );	}
			set { setBoolField( FieldIndicies.LatchedPoint, value, FieldMasks.EnableAlarmOutsideRange ); }
		}

		/// <summary>
		/// Gets and sets whether this analogue input generates an alarm when it has been activated.
		/// </summary>
		public bool NoNotifyAlarm
		{
			// Bit 0x80 of byte 4, the same byte that holds the latched flag.
			get { return getBoolField( FieldIndicies.LatchedPoint, FieldMasks.NoNotifyAlarm ); }
			set { setBoolField( FieldIndicies.LatchedPoint, value, FieldMasks.NoNotifyAlarm ); }
		}
	}
}
