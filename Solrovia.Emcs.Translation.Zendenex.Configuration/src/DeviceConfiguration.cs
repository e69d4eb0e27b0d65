/*
 * Wraps a five-byte device record kept by the base class and exposes its bit-packed fields as
 * checked integer and enum properties. Several properties share the same bytes under different
 * masks, and which reading applies depends on DeviceType. The vault-controller properties read 0
 * and ignore writes unless DeviceType is the vault controller type, and the physical and start
 * address properties shift their stored value for InovonicsInput1. DeviceType should therefore be
 * set before the other properties, and changing it later changes how the existing bytes are read.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration {
	using System;
	using Solrovia.Emcs.Translation.Encoding;

	public sealed class DeviceConfiguration : ObjectBase {
		public const int MaxDevices = 64;

		/// <summary>
		/// Number of bytes required to save this configuration in non-volatile memory.
		/// </summary>
		public const int BlockSize = 5;

		public const int MaxDevicePhysicalAddress = 128;

		public const int  MaxStartPointAddress = 256;

		public const int MaxConsecutivePoints = 256;

		public const int MaxDevicePointStartAddress = 256;

		public const int MaxSolrovia1076VCDevicePhysicalAddress = 32;

		public const int MaxSolrovia1076VCAssociatedArea = 8;

		public const int MaxSolrovia1076VCLogicalVaultControllerNumber = 16;

		public const int MaxSolrovia1076VCWaitingTime = 63;

		public const int MaxSolrovia1076VCDurationTime = 255;

		public const string Identifier = "RA0";

		/// <summary>
		/// Byte positions in the record; names that share a number are different meanings of the
		/// same byte for different device kinds.
		/// </summary>
		private enum FieldIndicies {
			DeviceType = 0,
			DevicePhysicalAddressMultiplier = 0,
			InovonicsIDM1 = 0,
			DevicePhysicalAddress = 1,
			InovonicsIDM2 = 1,
			SolroviaControllerPortNumber = 1,
			Solrovia1076VCDevicePhysicalAddress = 1,
			Solrovia1076VCLogicalVaultControllerNumber = 1,
			DevicePointType = 1,
			StartPoint = 2,
			Solrovia1076VCAssociatedArea = 2,
			Solrovia1076VCControllerNumberMultiplier = 2,
			ConsecutivePoints = 3,
			Solrovia1076VCWaitingTime = 3,
			DeviceStartAddress = 4,
			InovonicsIDL = 4,
			Solrovia1076VCDurationTime = 4,
		}

		/// <summary>
		/// Bit masks within those bytes; fields that share a byte use complementary masks, for
		/// example 0x3f and 0xc0 split byte 0, and 0x1f and 0xe0 split byte 1.
		/// </summary>
		private enum FieldMasks {
			DeviceType = 0x3f,
			DevicePhysicalAddressMultiplier = 0xc0,
			InovonicsIDM1 = 0xe0,
			DevicePhysicalAddress = 0x1f,
			InovonicsIDM2 = 0x1f,
			SolroviaControllerPortNumber = 0x1f,
			Solrovia1076VCDevicePhysicalAddress = 0x1f,
			DevicePointType = 0xe0,
			Solrovia1076VCLogicalVaultControllerNumber = 0xe0,
			Solrovia1076VCAssociatedArea = 0x1f,
			Solrovia1076VCControllerNumberMultiplier = 0x20,
			Solrovia1076VCWaitingTime = 0x3f,
#pragma warning disable 1591
		}
#pragma warning restore 1591
		
		/// <summary>
		/// Fixed at construction; it affects only the upper bound of Solrovia1076VCAssociatedArea.
		/// </summary>
		private readonly bool enhancedMode;

		/// <summary>
		/// Starts from an all-zero record.
		/// </summary>
		public DeviceConfiguration( int logicalId, bool enhancedMode ) : this( logicalId, new byte[DeviceConfiguration.BlockSize], enhancedMode ) {}

		public DeviceConfiguration( int logicalId, byte[] configurationData, bool enhancedMode ) : base( ConfigurationType.Device, logicalId, configurationData ) {
			if (configurationData == null) throw new ArgumentNullException( "configurationData" );
			if (configurationData.Length != DeviceConfiguration.BlockSize) throw new ArgumentOutOfRangeException( "configurationData", DeviceConfiguration.BlockSize.ToString() + " bytes are expected" );

			// logicalId must lie between 1 and MaxStartPointAddress, which is 256.
			if (logicalId < 1 || logicalId > MaxStartPointAddress) throw new ArgumentOutOfRangeException( "configurationData", logicalId + " is not a valid value." );

			this.enhancedMode = enhancedMode;
		}

		private byte getField( FieldIndicies index ) {
			return this.GetField( (int)index );
		}

		private byte getField( FieldIndicies index, FieldMasks mask ) {
			return this.GetField( (int)index, (byte)mask );
		}

		private void setField( FieldIndicies index, byte value ) {
			this.SetField( (int)index, value );
		}

		private void setField( FieldIndicies index, byte value, FieldMasks mask ) {
			this.SetField( (int)index, value, (byte)mask );
		}

		public ZendenexDeviceType DeviceType {
			get {
				return (ZendenexDeviceType)this.getField( FieldIndicies.DeviceType, FieldMasks.DeviceType );
			}
			set {
				this.setField( FieldIndicies.DeviceType, (byte)value, FieldMasks.DeviceType );
			}
		}

		public int PhysicalAddress {
			get {
				int high = this.getField( FieldIndicies.DeviceType, FieldMasks.DevicePhysicalAddressMultiplier );
				int low = this.getField( FieldIndicies.DevicePhysicalAddress, FieldMasks.DevicePhysicalAddress );

				// Combines the parts as multiplier times 32 plus the five-bit part, plus one
				// because other device types store the address zero-based. InovonicsInput1 stores
				// the address as given, so the extra one is taken back.
				low = low + high * DeviceConfiguration.MaxSolrovia1076VCDevicePhysicalAddress + 1;
				// fix for inovonics input
				if (this.DeviceType == ZendenexDeviceType.InovonicsInput1) low--;
				return low;
			}
			set {
				// fix for inovonics input
				if (this.DeviceType == ZendenexDeviceType.InovonicsInput1) {
					if (value < 0 || value > (DeviceConfiguration.MaxDevicePhysicalAddress - 1)) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );
				} else {
					if (value < 1 || value > DeviceConfiguration.MaxDevicePhysicalAddress) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );
				}
				// fix for inovonics input
				int tmpValue = this.DeviceType == ZendenexDeviceType.InovonicsInput1 ? value : value - 1;

				this.setField( FieldIndicies.DeviceType, (byte)(tmpValue / DeviceConfiguration.MaxSolrovia1076VCDevicePhysicalAddress), FieldMasks.DevicePhysicalAddressMultiplier );
				this.setField( FieldIndicies.DevicePhysicalAddress, (byte)(tmpValue % DeviceConfiguration.MaxSolrovia1076VCDevicePhysicalAddress), FieldMasks.DevicePhysicalAddress );
			}
		}

		/// <summary>
		/// Uses the upper three bits of byte 1, the same bits the vault-controller logical number
		/// uses.
		/// </summary>
		public DevicePointType PointType {
			get {
				return (DevicePointType)this.getField( FieldIndicies.DevicePhysicalAddress, FieldMasks.InovonicsIDM1 );
			}
			set {
				this.setField( FieldIndicies.DevicePhysicalAddress, (byte)value, FieldMasks.InovonicsIDM1 );
			}
		}

		/// <summary>
		/// Byte 2 holds the start point zero-based, so 0 to 255 maps to 1 to 256. The setter writes
		/// the whole byte, which replaces the associated-area and controller-number bits that vault
		/// controllers keep there.
		/// </summary>
		public int StartPoint {
			get {
				return this.getField( FieldIndicies.StartPoint ) + 1;
			}
			set {
				if (value < 1 || value > DeviceConfiguration.MaxStartPointAddress) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );

				this.setField( FieldIndicies.StartPoint, (byte)(value - 1) );
			}
		}

		public int ConsecutivePoints {
			get {
				// The count is stored as given, unlike StartPoint; vault controllers use this byte
				// for their waiting time.
				return this.getField( FieldIndicies.ConsecutivePoints );
			}
			set {
				if (value < 1 || value > DeviceConfiguration.MaxConsecutivePoints) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );

				this.setField( FieldIndicies.ConsecutivePoints, (byte)value );
			}
		}

		public int DeviceStartAddress {
			get {
				int value = this.getField( FieldIndicies.DeviceStartAddress ) + 1;
				// fix for inovonics input
				if (this.DeviceType == ZendenexDeviceType.InovonicsInput1) value--;
				return value;

			}
			set {
				// this conversion will convert any Uint8 range value back to a possible byte value for storing.
				// input values for our string from pac3000 will be 1-MaxDevicePointStartAddress however it must
				// be converted to 0-255 for our byte calculations.
				if (value < 1 || value > DeviceConfiguration.MaxDevicePointStartAddress) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );
				// Stored zero-based for most devices, so 1 becomes 0. For InovonicsInput1 the
				// increment undoes that, so the value is stored as given and the getter's matching
				// decrement reads it back unchanged.
				int tmpValue = value - 1;
				// fix for inovonics input
				if (this.DeviceType == ZendenexDeviceType.InovonicsInput1) tmpValue++;
				this.setField( FieldIndicies.DeviceStartAddress, (byte)tmpValue );
			}
		}

		public int Solrovia1076VCDevicePhysicalAddress {
			get {
				// Returns 0 for every other device type, and the matching setter then does
				// nothing, so no exception reports the ignored write.
				if (this.DeviceType != ZendenexDeviceType.Solrovia1076VaultController) return 0;

				// Reads the same five bits as the low part of PhysicalAddress, but alone and
				// one-based, so values run from 1 to 32.
				return this.getField( FieldIndicies.DevicePhysicalAddress, FieldMasks.DevicePhysicalAddress ) + 1;
			}
			set {
				if (this.DeviceType == ZendenexDeviceType.Solrovia1076VaultController) {
					if (value < 1 || value > DeviceConfiguration.MaxSolrovia1076VCDevicePhysicalAddress) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );

					this.setField( FieldIndicies.DevicePhysicalAddress, (byte)(value - 1), FieldMasks.DevicePhysicalAddress );
				}
			}
		}

		public int Solrovia1076VCLogicalVaultControllerNumber {
			get {
				if (this.DeviceType != ZendenexDeviceType.Solrovia1076VaultController) return 0;

				int high = this.getField( FieldIndicies.StartPoint, FieldMasks.Solrovia1076VCControllerNumberMultiplier );
				int low = this.getField( FieldIndicies.DevicePhysicalAddress, FieldMasks.InovonicsIDM1 );

				// Joins a one-bit multiplier from byte 2 with three bits from byte 1 as multiplier
				// times 8, plus the low part, plus one.
				return (low + (high * DeviceConfiguration.MaxSolrovia1076VCAssociatedArea + 1));
			}
			set {
				if (this.DeviceType == ZendenexDeviceType.Solrovia1076VaultController) {
					if (value < 1 || value > DeviceConfiguration.MaxSolrovia1076VCLogicalVaultControllerNumber) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );

					// For example, 11 becomes 10, stored as 10 / 8 = 1 under mask 0x20 in byte 2
					// and 10 % 8 = 2 under mask 0xe0 in byte 1.
					int tmpValue = value - 1;
					this.setField( FieldIndicies.StartPoint, (byte)(tmpValue / DeviceConfiguration.MaxSolrovia1076VCAssociatedArea), FieldMasks.Solrovia1076VCControllerNumberMultiplier );
					this.setField( FieldIndicies.DevicePhysicalAddress, (byte)(tmpValue % DeviceConfiguration.MaxSolrovia1076VCAssociatedArea), FieldMasks.InovonicsIDM1 );
				}
			}
		}

		public int Solrovia1076VCWaitingTime {
			get {
				if (this.DeviceType != ZendenexDeviceType.Solrovia1076VaultController) return 0;

				// A six-bit value in byte 3, 0 to 63, stored without offset.
				return this.getField( FieldIndicies.ConsecutivePoints, FieldMasks.Solrovia1076VCWaitingTime );
			}
			set {
				if (this.DeviceType == ZendenexDeviceType.Solrovia1076VaultController) {
					if (value < 0 || value > DeviceConfiguration.MaxSolrovia1076VCWaitingTime) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );

					this.setField( FieldIndicies.ConsecutivePoints, (byte)value, FieldMasks.Solrovia1076VCWaitingTime );
				}
			}
		}

		public int Solrovia1076VCDurationTime {
			get {
				if (this.DeviceType != ZendenexDeviceType.Solrovia1076VaultController) return 0;

				// The whole of byte 4, 0 to 255, which is the same byte DeviceStartAddress uses
				// for other devices.
				return this.getField( FieldIndicies.DeviceStartAddress );
			}
			set {
				if (this.DeviceType == ZendenexDeviceType.Solrovia1076VaultController) {
					if (value < 0 || value > DeviceConfiguration.MaxSolrovia1076VCDurationTime) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );

					this.setField( FieldIndicies.DeviceStartAddress, (byte)value );
				}
			}
		}

		public int Solrovia1076VCAssociatedArea {
			get {
				if (this.DeviceType != ZendenexDeviceType.Solrovia1076VaultController) return 0;

				return this.getField( FieldIndicies.StartPoint, FieldMasks.Solrovia1076VCAssociatedArea ) + 1;
			}
			set {
				if (this.DeviceType == ZendenexDeviceType.Solrovia1076VaultController) {
					// Allows 1 to 32 in enhanced mode and 1 to 8 otherwise; both ranges fit the
					// five-bit mask used for storage once one is subtracted.
					if (value < 1 || value > (this.enhancedMode ? DeviceConfiguration.MaxSolrovia1076VCDevicePhysicalAddress : DeviceConfiguration.MaxSolrovia1076VCAssociatedArea)) throw new ArgumentOutOfRangeException( "value", value + " is not a valid value." );

					// Stored zero-based in the low five bits of byte 2, next to the
					// controller-number multiplier bit at 0x20.
					this.setField( FieldIndicies.StartPoint, (byte)(value - 1), FieldMasks.Solrovia1076VCDevicePhysicalAddress );
				}
			}
		}
	}
}
