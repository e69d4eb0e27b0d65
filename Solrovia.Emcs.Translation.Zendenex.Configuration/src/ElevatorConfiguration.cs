/*
 * Maps a 30-byte elevator record kept by the base class onto typed properties: a flag byte,
 * single-byte area, time zone and address fields, a 128-bit floor mask and a floor access time.
 * Each property reads or writes its own fixed byte, bit or bit range through the base class
 * accessors. Setters check the range so each value fits a byte. The floor mask is copied out as a
 * new BitArray on each read and written back only through SetFloors, so changes to the returned
 * array do not reach the record.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration {
	using System;
	using System.Collections;
	using Solrovia.Emcs.Translation.Encoding;

	public sealed class ElevatorConfiguration : ObjectBase {
		public const int MaxFloorMonitors = 0xff;

		public const int MaxControllerAddress = 0xff;

		public const int MaxFloorAccessTime = 0xff;

		public const string Identifier = "RC10";

		/// <summary>
		/// Layout of the 30-byte record: byte 0 holds four flag bits, bytes 12 to 27 hold the
		/// 16-byte floor mask, and no property uses byte 29.
		/// </summary>
		private enum FieldIndicies {
			DisableHighLevelInterfaceOperation = 0,
			ReportSecureFloorsOnly = 0,
			DisableFloorChosenStatusMessages = 0,
			DisableElevatorFloorReporting = 0,
			Area = 1,
			TimeZone = 2,
			FloorMonitorAddress = 3,
			ControllerDeviceAddressFloor1To16 = 4,
			ControllerDeviceAddressFloor17To32 = 5,
			ControllerDeviceAddressFloor33To48 = 6,
			ControllerDeviceAddressFloor49To64 = 7,
			ControllerDeviceAddressFloor65To80 = 8,
			ControllerDeviceAddressFloor81To96 = 9,
			ControllerDeviceAddressFloor97To112 = 10,
			ControllerDeviceAddressFloor113To128 = 11,
			FloorMaskOffset = 12,
			FloorAccessTime = 28,
			Spare = 29,
#pragma warning disable 1591
		}
#pragma warning restore 1591
		
		/// <summary>
		/// One bit within byte 0 for each flag property.
		/// </summary>
		private enum FieldMasks {
			DisableHighLevelInterfaceOperation = 0x01,
			ReportSecureFloorsOnly = 0x02,
			DisableFloorChosenStatusMessages = 0x04,
#pragma warning disable 1591
			DisableElevatorFloorReporting = 0x08
		}
#pragma warning restore 1591

		/// <summary>
		/// Starts from all-zero data, so the flags read false, the area reads 1 and no floors are
		/// set.
		/// </summary>
		public ElevatorConfiguration( int logicalId ) : this( logicalId, new byte[30] ) {}

		public ElevatorConfiguration( int logicalId, byte[] configurationData ) : base( ConfigurationType.Elevator, logicalId, configurationData ) {
			if (configurationData == null) throw new ArgumentNullException( "configurationData" );
			if (configurationData.Length != 30) throw new ArgumentOutOfRangeException( "configurationData", 30.ToString() + " bytes are expected" );

			// Accepts logical ids 1 to 64.
			if (logicalId < 1 || logicalId > 64) throw new ArgumentOutOfRangeException( "configurationData", logicalId + " is not a valid value." );
		}

		private byte getField( FieldIndicies index ) {
			return this.GetField( (int)index );
		}

		private bool getBoolField( FieldIndicies index, FieldMasks mask ) {
			return this.GetBooleanField( (int)index, (byte)mask );
		}

		private void setField( FieldIndicies index, byte value ) {
			this.SetField( (int)index, value );
		}

		private void setBoolField( FieldIndicies index, bool value, FieldMasks mask ) {
			this.SetBooleanField( (int)index, value, (byte)mask );
		}

		/// <summary>
		/// Passes a bit number and a byte offset straight to the base class; the floor members use
		/// bit numbers 0 to 127 with offset FloorMaskOffset, which together cover the 16 mask
		/// bytes.
		/// </summary>
		private bool getBit( int index, int offset ) {
			return this.GetBit( index, offset );
		}

		private void setBit( int index, bool value, int offset ) {
			this.SetBit( index, value, offset );
		}

		public bool DisableHighLevelInterfaceOperation {
			get {
				return this.getBoolField( FieldIndicies.DisableHighLevelInterfaceOperation, FieldMasks.DisableHighLevelInterfaceOperation );
			}
			set {
				this.setBoolField( FieldIndicies.DisableHighLevelInterfaceOperation, value, FieldMasks.DisableHighLevelInterfaceOperation );
			}
		}

		/// <summary>
		/// Reuses the DisableHighLevelInterfaceOperation index because all four flags live in byte
		/// 0, and only the mask tells them apart.
		/// </summary>
		public bool ReportSecureFloorsOnly {
			get {
				return this.getBoolField( FieldIndicies.DisableHighLevelInterfaceOperation, FieldMasks.ReportSecureFloorsOnly );
			}
			set {
				this.setBoolField( FieldIndicies.DisableHighLevelInterfaceOperation, value, FieldMasks.ReportSecureFloorsOnly );
			}
		}

		public bool DisableFloorChosenStatusMessages {
			get {
				return this.getBoolField( FieldIndicies.DisableHighLevelInterfaceOperation, FieldMasks.DisableFloorChosenStatusMessages );
			}
			set {
				this.setBoolField( FieldIndicies.DisableHighLevelInterfaceOperation, value, FieldMasks.DisableFloorChosenStatusMessages );
			}
		}

		public bool DisableElevatorFloorReporting {
			get {
				return this.getBoolField( FieldIndicies.DisableHighLevelInterfaceOperation, FieldMasks.DisableElevatorFloorReporting );
			}
			set {
				this.setBoolField( FieldIndicies.DisableHighLevelInterfaceOperation, value, FieldMasks.DisableElevatorFloorReporting );
			}
		}

		public int Area {
			get {
				// Byte 1 holds the area zero-based, so a stored 0 to 255 reads as 1 to 256; the
				// setter subtracts the same one.
				return this.getField( FieldIndicies.Area ) + 1;
			}
			set {
				if (value < 1 || value > 256) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );
				this.setField( FieldIndicies.Area, (byte)(value - 1) );
			}
		}

		public int TimeZone {
			get {
				return this.getField( FieldIndicies.TimeZone );
			}
			set {
				// Time zones 0 to 31 are stored unchanged.
				if (value < 0 || value > 31) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );
				this.setField( FieldIndicies.TimeZone, (byte)value );
			}
		}

		public int FloorMonitorAddress {
			get {
				return this.getField( FieldIndicies.FloorMonitorAddress );
			}
			set {
				// MaxFloorMonitors is 255, so every byte value is allowed; the check only rejects
				// ints that are negative or too large before the cast.
				if (value < 0 || value > MaxFloorMonitors) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );
				this.setField( FieldIndicies.FloorMonitorAddress, (byte)value );
			}
		}

		/// <summary>
		/// Each of the eight controller address properties covers sixteen floors and owns one byte,
		/// from 4 to 11, with the same 0 to 255 check.
		/// </summary>
		public int ControllerDeviceAddressFloor1To16 {
			get {
				return this.getField( FieldIndicies.ControllerDeviceAddressFloor1To16 );
			}
			set {
				if (value < 0 || value > MaxControllerAddress) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );
				this.setField( FieldIndicies.ControllerDeviceAddressFloor1To16, (byte)value );
			}
		}

		public int ControllerDeviceAddressFloor17To32 {
			get {
				return this.getField( FieldIndicies.ControllerDeviceAddressFloor17To32 );
			}
			set {
				if (value < 0 || value > MaxControllerAddress) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );
				this.setField( FieldIndicies.ControllerDeviceAddressFloor17To32, (byte)value );
			}
		}

		public int ControllerDeviceAddressFloor33To48 {
			get {
				return this.getField( FieldIndicies.ControllerDeviceAddressFloor33To48 );
			}
			set {
				if (value < 0 || value > MaxControllerAddress) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );
				this.setField( FieldIndicies.ControllerDeviceAddressFloor33To48, (byte)value );
			}
		}

		public int ControllerDeviceAddressFloor49To64 {
			get {
				return this.getField( FieldIndicies.ControllerDeviceAddressFloor49To64 );
			}
			set {
				if (value < 0 || value > MaxControllerAddress) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );
				this.setField( FieldIndicies.ControllerDeviceAddressFloor49To64, (byte)value );
			}
		}

		public int ControllerDeviceAddressFloor65To80 {
			get {
				return this.getField( FieldIndicies.ControllerDeviceAddressFloor65To80 );
			}
			set {
				if (value < 0 || value > MaxControllerAddress) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );
				this.setField( FieldIndicies.ControllerDeviceAddressFloor65To80, (byte)value );
			}
		}

		public int ControllerDeviceAddressFloor81To96 {
			get {
				return this.getField( FieldIndicies.ControllerDeviceAddressFloor81To96 );
			}
			set {
				if (value < 0 || value > MaxControllerAddress) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );
				this.setField( FieldIndicies.ControllerDeviceAddressFloor81To96, (byte)value );
			}
		}

		public int ControllerDeviceAddressFloor97To112 {
			get {
				return this.getField( FieldIndicies.ControllerDeviceAddressFloor97To112 );
			}
			set {
				if (value < 0 || value > MaxControllerAddress) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );
				this.setField( FieldIndicies.ControllerDeviceAddressFloor97To112, (byte)value );
			}
		}

		public int ControllerDeviceAddressFloor113To128 {
			get {
				return this.getField( FieldIndicies.ControllerDeviceAddressFloor113To128 );
			}
			set {
				if (value < 0 || value > MaxControllerAddress) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );
				this.setField( FieldIndicies.ControllerDeviceAddressFloor113To128, (byte)value );
			}
		}

		public int FloorAccessTime {
			get {
				return this.getField( FieldIndicies.FloorAccessTime );
			}
			set {
				if (value < 0 || value > MaxFloorAccessTime) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );
				// Byte 28 stores the access time unchanged, from 0 to 255.
				this.setField( FieldIndicies.FloorAccessTime, (byte)value );
			}
		}

		public BitArray Floors {
			get {
				// Builds a new 128-bit copy on every call, where bit i is taken from bit i of the
				// floor mask.
				BitArray floors = new BitArray( 128 );
				for (int i=0; i<128; i++) {
					floors.Set( i, this.getBit( i, (int)FieldIndicies.FloorMaskOffset ) );
				}
				return floors;
			}
		}

		public void SetFloors( BitArray floors ) {
			if(floors == null) throw new ArgumentNullException("floors");
			// Reads bits 0 to 127 of floors. A shorter BitArray makes Get throw
			// ArgumentOutOfRangeException after the lower bits have already been written, and bits
			// past 127 are ignored.
			for (int i=0; i<128; i++) {
				this.setBit( i, floors.Get( i ), (int)FieldIndicies.FloorMaskOffset );
			}
		}
	}
}
