/*
 * Maps a fixed 28-byte configuration block onto typed settings: port priorities, per-port routing,
 * monitoring and filter flags, a disaster controller number, a holiday profile, a battery test
 * time and queue settings. The two internal enums give each setting a byte index and, for packed
 * settings, a bit mask. Several names share one index because they are separate bits of the same
 * byte, and mask values repeat across different bytes. Each property getter and setter in
 * NetworkGeneralParameters8001 turns its enum pair into an int index and a byte mask through a
 * private helper, then calls GetField, SetField, GetBooleanField or SetBooleanField on the base
 * class, so the bytes are read and written only through those base methods. Some fields add
 * encodings on top of the raw bytes: a 0x80 presence flag on routes, a stored value of one less
 * for the disaster controller and the event count, and two-byte little-endian pairs.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration {
	#region EnumNetworkGeneralParameters8001FieldMasks
	/// <summary>
	/// Bit masks for settings packed into single bytes. Values repeat because a mask only means
	/// something together with its index in the enum below: 0x1 is the AC fail bit of byte 15 but
	/// the tamper filter bit of byte 0x13. OffsetBy and NumberOfEvents take the low seven bits
	/// (0x7F) of their bytes, while Offset and EnableDualQueues take the top bit (0x80) of those
	/// same bytes.
	/// </summary>
	internal enum NetworkGeneralParameters8001FieldMasks {
		/// <summary>Field mask for Offset.</summary>
		Offset = 0x80,

		/// <summary>Field mask for OffsetBy.</summary>
		OffsetBy = 0x7F,

		/// <summary>Field mask for DisableACFailMonitoring.</summary>
		DisableACFailMonitoring = 0x1,

		/// <summary>Field mask for DisableDCFailMonitoring.</summary>
		DisableDCFailMonitoring = 0x2,

		/// <summary>Field mask for DisableSpareAsync1PortTamper.</summary>
		DisableSpareAsync1PortTamper = 0x4,

		/// <summary>Field mask for DisableRapPortTamper.</summary>
		DisableRapPortTamper = 0x8,

		/// <summary>Field mask for DisableBatterySupplyMonitoring.</summary>
		DisableBatterySupplyMonitoring = 0x10,

		/// <summary>Field mask for EnableLocalCctvSwitcher.</summary>
		EnableLocalCctvSwitcher = 0x20,

		/// <summary>Field mask for EnableDateStampEvents.</summary>
		EnableDateStampEvents = 0x40,

		/// <summary>Field mask for IgnoreBaseStationTimesets.</summary>
		IgnoreBaseStationTimesets = 0x80,

		/// <summary>Field mask for ObfuscateAlarmUserPins.</summary>
		ObfuscateAlarmUserPins = 0x1,

		/// <summary>Field mask for DisableAccessTimeZone.</summary>
		DisableAccessTimeZone = 0x2,

		/// <summary>Field mask for FilterInternalTamperAlarms.</summary>
		FilterInternalTamperAlarms = 0x1,

		/// <summary>Field mask for FilterInternalOfflineAlarms.</summary>
		FilterInternalOfflineAlarms = 0x2,

		/// <summary>Field mask for FilterInternalAccessControlReports.</summary>
		FilterInternalAccessControlReports = 0x4,

		/// <summary>Field mask for FilterInternalLateCloseReports.</summary>
		FilterInternalLateCloseReports = 0x8,

		/// <summary>Field mask for FilterStatusPinErrorAlarms.</summary>
		FilterStatusPinErrorAlarms = 0x1,

		/// <summary>Field mask for FilterStatusWarningAlarms.</summary>
		FilterStatusWarningAlarms = 0x2,

		/// <summary>Field mask for FilterStatusFinalSetAlarms.</summary>
		FilterStatusFinalSetAlarms = 0x4,

		/// <summary>Field mask for FilterStatusDuressAlarms.</summary>
		FilterStatusDuressAlarms = 0x8,

		/// <summary>Field mask for FilterStatusModeChangeAlarms.</summary>
		FilterStatusModeChangeAlarms = 0x10,

		/// <summary>Field mask for FilterStatusSubModeChangeAlarms.</summary>
		FilterStatusSubModeChangeAlarms = 0x20,

		/// <summary>Field mask for FilterCardAccessValidTransactions.</summary>
		FilterCardAccessValidTransactions = 0x1,

		/// <summary>Field mask for FilterCardAccessInvalidTransactions.</summary>
		FilterCardAccessInvalidTransactions = 0x2,

		/// <summary>Field mask for FilterCardAccessDuressReports.</summary>
		FilterCardAccessDuressReports = 0x4,

		/// <summary>Field mask for NumberOfEvents.</summary>
		NumberOfEvents = 0x7F,

		/// <summary>Field mask for EnableDualQueues.</summary>
		EnableDualQueues = 0x80,
	}
	#endregion

	#region EnumNetworkGeneralParameters8001FieldIndices
	/// <summary>
	/// Byte offsets into the 28-byte block, running from 0 to 0x1A. Entries with equal values name
	/// different bits of one byte and are told apart only by their mask. Whole-byte and two-byte
	/// fields have no mask entry.
	/// </summary>
	internal enum NetworkGeneralParameters8001FieldIndicies {
		/// <summary>
		/// Bytes 0 to 6 hold one priority byte each for ports 1, 3, 4, 9, 10, 11 and 12, in that
		/// order. Ports 2 and 5 to 8 have no priority byte.
		/// </summary>
		PortPriority1 = 0,
		PortPriority3 = 1,
		PortPriority4 = 2,
		PortPriority9 = 3,
		PortPriority10 = 4,
		PortPriority11 = 5,
		PortPriority12 = 6,
		/// <summary>
		/// Bytes 7 to 13 hold the route target for the same seven ports in the same order.
		/// SetRouteTo stores each target zero-based with bit 0x80 set.
		/// </summary>
		RouteTo1 = 7,
		RouteTo3 = 8,
		RouteTo4 = 9,
		RouteTo9 = 10,
		RouteTo10 = 11,
		RouteTo11 = 12,
		RouteTo12 = 13,

		/// <summary>Field index for Offset.</summary>
		Offset = 14,

		/// <summary>Field index for OffsetBy.</summary>
		OffsetBy = 14,

		/// <summary>Field index for DisableACFailMonitoring.</summary>
		DisableACFailMonitoring = 15,

		/// <summary>Field index for DisableDCFailMonitoring.</summary>
		DisableDCFailMonitoring = 15,

		/// <summary>Field index for DisableSpareAsync1PortTamper.</summary>
		DisableSpareAsync1PortTamper = 15,

		/// <summary>Field index for DisableRapPortTamper.</summary>
		DisableRapPortTamper = 15,

		/// <summary>Field index for DisableBatterySupplyMonitoring.</summary>
		DisableBatterySupplyMonitoring = 15,

		/// <summary>Field index for EnableLocalCctvSwitcher.</summary>
		EnableLocalCctvSwitcher = 15,

		/// <summary>Field index for EnableDateStampEvents.</summary>
		EnableDateStampEvents = 15,

		/// <summary>Field index for IgnoreBaseStationTimesets.</summary>
		IgnoreBaseStationTimesets = 15,

		/// <summary>Field index for ObfuscateAlarmUserPins.</summary>
		ObfuscateAlarmUserPins = 0x10,

		/// <summary>Field index for DisableAccessTimeZone.</summary>
		DisableAccessTimeZone = 0x10,
		/// <summary>
		/// Bytes 0x11 and 0x12 form a little-endian 16-bit value. DisasterController stores the
		/// controller number minus one there, with 0xFFFF meaning none.
		/// </summary>
		DisasterControllerLowByte = 0x11,
		DisasterControllerHighByte = 0x12,

		/// <summary>Field index for FilterInternalTamperAlarms.</summary>
		FilterInternalTamperAlarms = 0x13,

		/// <summary>Field index for FilterInternalOfflineAlarms.</summary>
		FilterInternalOfflineAlarms = 0x13,

		/// <summary>Field index for FilterInternalAccessControlReports.</summary>
		FilterInternalAccessControlReports = 0x13,

		/// <summary>Field index for FilterInternalLateCloseReports.</summary>
		FilterInternalLateCloseReports = 0x13,

		/// <summary>Field index for FilterStatusPinErrorAlarms.</summary>
		FilterStatusPinErrorAlarms = 0x14,

		/// <summary>Field index for FilterStatusWarningAlarms.</summary>
		FilterStatusWarningAlarms = 0x14,

		/// <summary>Field index for FilterStatusFinalSetAlarms.</summary>
		FilterStatusFinalSetAlarms = 0x14,

		/// <summary>Field index for FilterStatusDuressAlarms.</summary>
		FilterStatusDuressAlarms = 0x14,

		/// <summary>Field index for FilterStatusModeChangeAlarms.</summary>
		FilterStatusModeChangeAlarms = 0x14,

		/// <summary>Field index for FilterStatusSubModeChangeAlarms.</summary>
		FilterStatusSubModeChangeAlarms = 0x14,

		/// <summary>Field index for FilterCardAccessValidTransactions.</summary>
		FilterCardAccessValidTransactions = 0x15,

		/// <summary>Field index for FilterCardAccessInvalidTransactions.</summary>
		FilterCardAccessInvalidTransactions = 0x15,

		/// <summary>Field index for FilterCardAccessDuressReports.</summary>
		FilterCardAccessDuressReports = 0x15,
		/// <summary>
		/// Byte 0x16 is a whole-byte holiday profile number.
		/// </summary>
		HolidayProfile = 0x16,
		/// <summary>
		/// Bytes 0x17 and 0x18 form the little-endian BatteryTestTime, stored with no offset.
		/// </summary>
		BatteryTestTimeLowByte = 0x17,
		BatteryTestTimeHighByte = 0x18,
		/// <summary>
		/// Byte 0x19 is a whole-byte user count. Byte 0x1A after it packs the event count together
		/// with the dual-queue flag.
		/// </summary>
		NumberOfUsers = 0x19,

		/// <summary>Field index for NumberOfEvents.</summary>
		NumberOfEvents = 0x1A,

		/// <summary>Field index for EnableDualQueues.</summary>
		EnableDualQueues = 0x1A,
	}
	#endregion

	/// <summary>
	/// Reads and writes the settings block for this model by overriding the members of
	/// NetworkGeneralParametersBase, with byte positions fixed by the enums above. The indices stop
	/// at 0x1A, so no member of this class addresses byte 27 of the 28.
	/// </summary>
	public sealed class NetworkGeneralParameters8001 : NetworkGeneralParametersBase {
		/// <summary>
		/// Starts from a zero-filled 28-byte block. Because of the encodings those members decode,
		/// a zeroed block reads every route as 0, DisasterController as 1 and NumberOfEvents as 1.
		/// </summary>
		public NetworkGeneralParameters8001() : this(new byte[28]) {
		}

		public NetworkGeneralParameters8001(byte[] configurationData) : base(configurationData) {
			if (configurationData == null) {
				throw new System.ArgumentNullException("configurationData");
			}

			// The layout needs exactly 28 bytes. A shorter array would put indices up to 0x1A out
			// of range, and a longer one is rejected as well.
			if (configurationData.Length != 28) {
				throw new System.ArgumentOutOfRangeException("configurationData", 28 + " bytes are expected");
			}
		}

		/// <summary>
		/// The two enums are internal, so each private helper casts the index to int and the mask
		/// to byte before calling the base accessor of the same shape. The overloads without a mask
		/// read or write a whole byte.
		/// </summary>
		private byte getField(NetworkGeneralParameters8001FieldIndicies index) {
			return GetField((int)index);
		}

		private byte getField(NetworkGeneralParameters8001FieldIndicies index, NetworkGeneralParameters8001FieldMasks mask) {
			return GetField((int)index, (byte)mask);
		}

		private bool getBoolField(NetworkGeneralParameters8001FieldIndicies index, NetworkGeneralParameters8001FieldMasks mask) {
			return GetBooleanField((int)index, (byte)mask);
		}

		private void setField(NetworkGeneralParameters8001FieldIndicies index, byte value) {
			SetField((int)index, value);
		}

		private void setField(NetworkGeneralParameters8001FieldIndicies index, byte value, NetworkGeneralParameters8001FieldMasks mask) {
			SetField((int)index, value, (byte)mask);
		}

		private void setBoolField(NetworkGeneralParameters8001FieldIndicies index, bool value, NetworkGeneralParameters8001FieldMasks mask) {
			SetBooleanField((int)index, value, (byte)mask);
		}

		/// <summary>
		/// Writes one priority byte for port 1, 3, 4, 9, 10, 11 or 12. Numbers outside 1 to 12 fail
		/// the range check, and ports 5 to 8 pass it but fall to the default case and throw. The
		/// enum value is cast straight to a byte with no other encoding.
		/// </summary>
		public override void SetPortPriority(int portNumber, PortPriority priority) {
			if (portNumber < 1 || portNumber > 12) {
				throw new System.ArgumentOutOfRangeException("portNumber", portNumber + " is not a valid value.");
			}

			// Only ports 1, 3, 4, 9, 10, 11 and 12 have a priority byte. Port 2 is accepted but
			// ignored, and nothing is written for it.
			switch (portNumber) {
				case 1: {
						setField(NetworkGeneralParameters8001FieldIndicies.PortPriority1, (byte)priority);
					}
					break;
				case 3: {
						setField(NetworkGeneralParameters8001FieldIndicies.PortPriority3, (byte)priority);
					}
					break;
				case 4: {
						setField(NetworkGeneralParameters8001FieldIndicies.PortPriority4, (byte)priority);
					}
					break;
				case 9: {
						setField(NetworkGeneralParameters8001FieldIndicies.PortPriority9, (byte)priority);
					}
					break;
				case 10: {
						setField(NetworkGeneralParameters8001FieldIndicies.PortPriority10, (byte)priority);
					}
					break;
				case 11: {
						setField(NetworkGeneralParameters8001FieldIndicies.PortPriority11, (byte)priority);
					}
					break;
				case 12: {
						setField(NetworkGeneralParameters8001FieldIndicies.PortPriority12, (byte)priority);
					}
					break;
				case 2: {
						// Do nothing
					}
					break;
				default: {
						throw new System.ArgumentOutOfRangeException("portNumber", portNumber + " is not a valid value.");
					}
			}
		}

		/// <summary>
		/// Reads the port's priority byte back as a PortPriority. It accepts and rejects the same
		/// port numbers as SetPortPriority, so ports 5 to 8 throw from the default case.
		/// </summary>
		public override PortPriority GetPortPriority(int portNumber) {
			if (portNumber < 1 || portNumber > 12) {
				throw new System.ArgumentOutOfRangeException("portNumber", portNumber + " is not a valid value.");
			}

			PortPriority result = PortPriority.None;
			switch (portNumber) {
				case 1: {
						result = (PortPriority)getField(NetworkGeneralParameters8001FieldIndicies.PortPriority1);
					}
					break;
				case 3: {
						result = (PortPriority)getField(NetworkGeneralParameters8001FieldIndicies.PortPriority3);
					}
					break;
				case 4: {
						result = (PortPriority)getField(NetworkGeneralParameters8001FieldIndicies.PortPriority4);
					}
					break;
				case 9: {
						result = (PortPriority)getField(NetworkGeneralParameters8001FieldIndicies.PortPriority9);
					}
					break;
				case 10: {
						result = (PortPriority)getField(NetworkGeneralParameters8001FieldIndicies.PortPriority10);
					}
					break;
				case 11: {
						result = (PortPriority)getField(NetworkGeneralParameters8001FieldIndicies.PortPriority11);
					}
					break;
				case 12: {
						result = (PortPriority)getField(NetworkGeneralParameters8001FieldIndicies.PortPriority12);
					}
					break;
				// Port 2 always reports PortPriority.None, whatever was passed to
				// SetPortPriority.
				case 2: {
						// Do nothing
					}
					break;
				default: {
						throw new System.ArgumentOutOfRangeException("portNumber", portNumber + " is not a valid value.");
					}
			}

			return result;
		}

		/// <summary>
		/// Records the port that traffic from portNumber is routed to. Both numbers must be 1 to
		/// 12. Unlike the priority methods there is no case for port 2, so ports 2 and 5 to 8 throw
		/// from the default case.
		/// </summary>
		public override void SetRouteTo(int portNumber, int routeToPort) {
			if (portNumber < 1 || portNumber > 12) {
				throw new System.ArgumentOutOfRangeException("portNumber", portNumber + " is not a valid value.");
			}

			if (routeToPort < 1 || routeToPort > 12) {
				throw new System.ArgumentOutOfRangeException("routeToPort", routeToPort + " is not a valid value.");
			}

			switch (portNumber) {
				case 1: {
						// Stores the target zero-based with bit 0x80 set as a presence flag:
						// routing port 1 to port 10 writes (10 - 1) | 0x80 = 0x89 into byte 7.
						// Since routeToPort is 1 to 12, the low seven bits are always 0 to 11.
						setField(NetworkGeneralParameters8001FieldIndicies.RouteTo1, (byte)((routeToPort - 1) | 0x80));
					}
					break;
				case 3: {
						setField(NetworkGeneralParameters8001FieldIndicies.RouteTo3, (byte)((routeToPort - 1) | 0x80));
					}
					break;
				case 4: {
						setField(NetworkGeneralParameters8001FieldIndicies.RouteTo4, (byte)((routeToPort - 1) | 0x80));
					}
					break;
				case 9: {
						setField(NetworkGeneralParameters8001FieldIndicies.RouteTo9, (byte)((routeToPort - 1) | 0x80));
					}
					break;
				case 10: {
						setField(NetworkGeneralParameters8001FieldIndicies.RouteTo10, (byte)((routeToPort - 1) | 0x80));
					}
					break;
				case 11: {
						setField(NetworkGeneralParameters8001FieldIndicies.RouteTo11, (byte)((routeToPort - 1) | 0x80));
					}
					break;
				case 12: {
						setField(NetworkGeneralParameters8001FieldIndicies.RouteTo12, (byte)((routeToPort - 1) | 0x80));
					}
					break;
				default: {
						throw new System.ArgumentOutOfRangeException("portNumber", portNumber + " is not a valid value.");
					}
			}
		}

		/// <summary>
		/// Decodes the route byte written by SetRouteTo and accepts the same port numbers, so ports
		/// 2 and 5 to 8 throw here too.
		/// </summary>
		public override int GetRouteTo(int portNumber) {
			if (portNumber < 1 || portNumber > 12) {
				throw new System.ArgumentOutOfRangeException("portNumber", portNumber + " is not a valid value.");
			}

			int result = 0;
			switch (portNumber) {
				case 1: {
						result = getField(NetworkGeneralParameters8001FieldIndicies.RouteTo1);
					}
					break;
				case 3: {
						result = getField(NetworkGeneralParameters8001FieldIndicies.RouteTo3);
					}
					break;
				case 4: {
						result = getField(NetworkGeneralParameters8001FieldIndicies.RouteTo4);
					}
					break;
				case 9: {
						result = getField(NetworkGeneralParameters8001FieldIndicies.RouteTo9);
					}
					break;
				case 10: {
						result = getField(NetworkGeneralParameters8001FieldIndicies.RouteTo10);
					}
					break;
				case 11: {
						result = getField(NetworkGeneralParameters8001FieldIndicies.RouteTo11);
					}
					break;
				case 12: {
						result = getField(NetworkGeneralParameters8001FieldIndicies.RouteTo12);
					}
					break;
				default: {
						throw new System.ArgumentOutOfRangeException("portNumber", portNumber + " is not a valid value.");
					}
			}

			// A byte without bit 0x80, such as the zeros of a new block, means no route and
			// returns 0. Every real target starts at 1, so 0 cannot be mistaken for one.
			if ((result & 0x80) == 0) {
				return 0;
			}

			// Clears the flag and restores the one-based number: 0x89 becomes 9, then 10.
			return (result & ~0x80) + 1;
		}

		/// <summary>
		/// Offset is the top bit (mask 0x80) of byte 14, which it shares with OffsetBy. Both
		/// properties name that byte by the Offset index.
		/// </summary>
		public override int Offset {
			get {
				return getField(NetworkGeneralParameters8001FieldIndicies.Offset, NetworkGeneralParameters8001FieldMasks.Offset);
			}
			set {
				setField(NetworkGeneralParameters8001FieldIndicies.Offset, (byte)value, NetworkGeneralParameters8001FieldMasks.Offset);
			}
		}

		/// <summary>
		/// OffsetBy is the low seven bits (mask 0x7F) of byte 14, so it holds 0 to 127. The value
		/// is cast to a byte before being passed to SetField with the mask.
		/// </summary>
		public override int OffsetBy {
			get {
				return getField(NetworkGeneralParameters8001FieldIndicies.Offset, NetworkGeneralParameters8001FieldMasks.OffsetBy);
			}
			set {
				setField(NetworkGeneralParameters8001FieldIndicies.Offset, (byte)value, NetworkGeneralParameters8001FieldMasks.OffsetBy);
			}
		}

		/// <summary>
		/// This flag and the six after it, plus IgnoreBaseStationTimeSets further down, are single
		/// bits of byte 15, all reached through the DisableACFailMonitoring index (15). This one is
		/// bit 0x1, and the following six use 0x2, 0x4, 0x8, 0x10, 0x20 and 0x40 in turn.
		/// </summary>
		public override bool DisableACFailMonitoring {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.DisableACFailMonitoring, NetworkGeneralParameters8001FieldMasks.DisableACFailMonitoring);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.DisableACFailMonitoring, value, NetworkGeneralParameters8001FieldMasks.DisableACFailMonitoring);
			}
		}

		public override bool DisableDCFailMonitoring {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.DisableACFailMonitoring, NetworkGeneralParameters8001FieldMasks.DisableDCFailMonitoring);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.DisableACFailMonitoring, value, NetworkGeneralParameters8001FieldMasks.DisableDCFailMonitoring);
			}
		}

		public override bool DisableSpareAsync1PortTamper {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.DisableACFailMonitoring, NetworkGeneralParameters8001FieldMasks.DisableSpareAsync1PortTamper);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.DisableACFailMonitoring, value, NetworkGeneralParameters8001FieldMasks.DisableSpareAsync1PortTamper);
			}
		}

		/// <summary>
		/// Bit 0x8 of byte 15.
		/// </summary>
		public override bool DisableRapPortTamper {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.DisableACFailMonitoring, NetworkGeneralParameters8001FieldMasks.DisableRapPortTamper);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.DisableACFailMonitoring, value, NetworkGeneralParameters8001FieldMasks.DisableRapPortTamper);
			}
		}

		/// <summary>
		/// Bit 0x10 of byte 15.
		/// </summary>
		public override bool DisableBatterySupplyMonitoring {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.DisableACFailMonitoring, NetworkGeneralParameters8001FieldMasks.DisableBatterySupplyMonitoring);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.DisableACFailMonitoring, value, NetworkGeneralParameters8001FieldMasks.DisableBatterySupplyMonitoring);
			}
		}

		/// <summary>
		/// Bit 0x20 of byte 15.
		/// </summary>
		public override bool EnableLocalCctvSwitcher {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.DisableACFailMonitoring, NetworkGeneralParameters8001FieldMasks.EnableLocalCctvSwitcher);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.DisableACFailMonitoring, value, NetworkGeneralParameters8001FieldMasks.EnableLocalCctvSwitcher);
			}
		}

		/// <summary>
		/// Bit 0x40 of byte 15. Bit 0x80 of the same byte is IgnoreBaseStationTimeSets.
		/// </summary>
		public override bool EnableDateStampEvents {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.DisableACFailMonitoring, NetworkGeneralParameters8001FieldMasks.EnableDateStampEvents);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.DisableACFailMonitoring, value, NetworkGeneralParameters8001FieldMasks.EnableDateStampEvents);
			}
		}

		public override bool ObfuscateAlarmUserPins {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.ObfuscateAlarmUserPins, NetworkGeneralParameters8001FieldMasks.DisableACFailMonitoring);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.ObfuscateAlarmUserPins, value, NetworkGeneralParameters8001FieldMasks.DisableACFailMonitoring);
			}
		}

		public override bool DisableAccessTimeZone {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.ObfuscateAlarmUserPins, NetworkGeneralParameters8001FieldMasks.DisableDCFailMonitoring);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.ObfuscateAlarmUserPins, value, NetworkGeneralParameters8001FieldMasks.DisableDCFailMonitoring);
			}
		}

		/// <summary>
		/// Bit 0x80 of byte 15, reached through the DisableACFailMonitoring index and the Offset
		/// mask. Both carry the same values declared for IgnoreBaseStationTimesets.
		/// </summary>
		public override bool IgnoreBaseStationTimeSets {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.DisableACFailMonitoring, NetworkGeneralParameters8001FieldMasks.Offset);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.DisableACFailMonitoring, value, NetworkGeneralParameters8001FieldMasks.Offset);
			}
		}

		/// <summary>
		/// Holds a controller number in bytes 0x11 (low) and 0x12 (high). The number is stored
		/// minus one so that 0 can mean none.
		/// </summary>
		public override int DisasterController {
			get {
				// The sum is built in a ushort, so low + (high << 8) ranges from 0 to 0xFFFF:
				// bytes 0x04 and 0x01 give 0x0104 = 260.
				ushort result = 0;
				result += getField(NetworkGeneralParameters8001FieldIndicies.DisasterControllerLowByte);
				result += (ushort)(getField(NetworkGeneralParameters8001FieldIndicies.DisasterControllerHighByte) << 8);

				// 0xFFFF is the none marker the setter writes for 0. Every other stored value
				// reads one higher, so 260 returns 261 and a zeroed pair returns 1.
				if (result == 0xFFFF) {
					return 0;
				}
				else {
					return result + 1;
				}
			}
			set {
				// Zero writes 0xFF to both bytes as the none marker.
				if (value == 0) {
					setField(NetworkGeneralParameters8001FieldIndicies.DisasterControllerLowByte, 0xFF);
					setField(NetworkGeneralParameters8001FieldIndicies.DisasterControllerHighByte, 0xFF);
				}
				else {
					// Any other number is stored minus one and split little-endian: 261 becomes
					// 260 = 0x0104, so the low byte is 0x04 and the high byte 0x01. Numbers 1 to
					// 65535 read back unchanged, while 65536 becomes 0xFFFF and reads back as 0.
					int newValue = value - 1;
					setField(NetworkGeneralParameters8001FieldIndicies.DisasterControllerLowByte, (byte)(newValue & 0xFF));
					setField(NetworkGeneralParameters8001FieldIndicies.DisasterControllerHighByte, (byte)(newValue >> 8));
				}
			}
		}

		/// <summary>
		/// The four internal filters are bits 0x1, 0x2, 0x4 and 0x8 of byte 0x13, all reached
		/// through the FilterInternalTamperAlarms index. Their masks reuse the same-valued members
		/// from byte 15's flags.
		/// </summary>
		public override bool FilterInternalTamperAlarms {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.FilterInternalTamperAlarms, NetworkGeneralParameters8001FieldMasks.DisableACFailMonitoring);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.FilterInternalTamperAlarms, value, NetworkGeneralParameters8001FieldMasks.DisableACFailMonitoring);
			}
		}

		public override bool FilterInternalOfflineAlarms {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.FilterInternalTamperAlarms, NetworkGeneralParameters8001FieldMasks.DisableDCFailMonitoring);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.FilterInternalTamperAlarms, value, NetworkGeneralParameters8001FieldMasks.DisableDCFailMonitoring);
			}
		}

		public override bool FilterInternalAccessControlReports {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.FilterInternalTamperAlarms, NetworkGeneralParameters8001FieldMasks.DisableSpareAsync1PortTamper);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.FilterInternalTamperAlarms, value, NetworkGeneralParameters8001FieldMasks.DisableSpareAsync1PortTamper);
			}
		}

		public override bool FilterInternalLateCloseReports {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.FilterInternalTamperAlarms, NetworkGeneralParameters8001FieldMasks.DisableRapPortTamper);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.FilterInternalTamperAlarms, value, NetworkGeneralParameters8001FieldMasks.DisableRapPortTamper);
			}
		}

		/// <summary>
		/// The six status filters are bits of byte 0x14, reached through the
		/// FilterStatusPinErrorAlarms index: pin error 0x1, warning 0x2, final set 0x4, duress 0x8,
		/// mode change 0x10 and sub-mode change 0x20.
		/// </summary>
		public override bool FilterStatusPinErrorAlarms {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.FilterStatusPinErrorAlarms, NetworkGeneralParameters8001FieldMasks.DisableACFailMonitoring);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.FilterStatusPinErrorAlarms, value, NetworkGeneralParameters8001FieldMasks.DisableACFailMonitoring);
			}
		}

		public override bool FilterStatusWarningAlarms {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.FilterStatusPinErrorAlarms, NetworkGeneralParameters8001FieldMasks.DisableDCFailMonitoring);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.FilterStatusPinErrorAlarms, value, NetworkGeneralParameters8001FieldMasks.DisableDCFailMonitoring);
			}
		}

		public override bool FilterStatusFinalSetAlarms {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.FilterStatusPinErrorAlarms, NetworkGeneralParameters8001FieldMasks.DisableSpareAsync1PortTamper);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.FilterStatusPinErrorAlarms, value, NetworkGeneralParameters8001FieldMasks.DisableSpareAsync1PortTamper);
			}
		}

		public override bool FilterStatusDuressAlarms {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.FilterStatusPinErrorAlarms, NetworkGeneralParameters8001FieldMasks.DisableRapPortTamper);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.FilterStatusPinErrorAlarms, value, NetworkGeneralParameters8001FieldMasks.DisableRapPortTamper);
			}
		}

		public override bool FilterStatusModeChangeAlarms {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.FilterStatusPinErrorAlarms, NetworkGeneralParameters8001FieldMasks.DisableBatterySupplyMonitoring);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.FilterStatusPinErrorAlarms, value, NetworkGeneralParameters8001FieldMasks.DisableBatterySupplyMonitoring);
			}
		}

		public override bool FilterStatusSubModeChangeAlarms {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.FilterStatusPinErrorAlarms, NetworkGeneralParameters8001FieldMasks.EnableLocalCctvSwitcher);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.FilterStatusPinErrorAlarms, value, NetworkGeneralParameters8001FieldMasks.EnableLocalCctvSwitcher);
			}
		}

		/// <summary>
		/// The three card access filters are bits 0x1, 0x2 and 0x4 of byte 0x15, reached through
		/// the FilterCardAccessValidTransactions index.
		/// </summary>
		public override bool FilterCardAccessValidTransactions {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.FilterCardAccessValidTransactions, NetworkGeneralParameters8001FieldMasks.DisableACFailMonitoring);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.FilterCardAccessValidTransactions, value, NetworkGeneralParameters8001FieldMasks.DisableACFailMonitoring);
			}
		}

		public override bool FilterCardAccessInvalidTransactions {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.FilterCardAccessValidTransactions, NetworkGeneralParameters8001FieldMasks.DisableDCFailMonitoring);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.FilterCardAccessValidTransactions, value, NetworkGeneralParameters8001FieldMasks.DisableDCFailMonitoring);
			}
		}

		public override bool FilterCardAccessDuressReports {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.FilterCardAccessValidTransactions, NetworkGeneralParameters8001FieldMasks.DisableSpareAsync1PortTamper);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.FilterCardAccessValidTransactions, value, NetworkGeneralParameters8001FieldMasks.DisableSpareAsync1PortTamper);
			}
		}

		/// <summary>
		/// Whole byte 0x16. In an unchecked context the cast keeps only the low 8 bits of the
		/// value, so 300 is stored and read back as 44.
		/// </summary>
		public override int HolidayProfile {
			get {
				return getField(NetworkGeneralParameters8001FieldIndicies.HolidayProfile);
			}

			set {
				setField(NetworkGeneralParameters8001FieldIndicies.HolidayProfile, (byte)value);
			}
		}

		/// <summary>
		/// A 16-bit little-endian value in bytes 0x17 and 0x18 with no offset or marker, so a
		/// zeroed block reads 0.
		/// </summary>
		public override int BatteryTestTime {
			get {
				int result = 0;
				result += getField(NetworkGeneralParameters8001FieldIndicies.BatteryTestTimeLowByte);
				result += getField(NetworkGeneralParameters8001FieldIndicies.BatteryTestTimeHighByte) << 8;

				return result;
			}

			set {
				// Splits the value across the two bytes: 300 = 0x012C writes 0x2C low and 0x01
				// high, and the getter rebuilds 0x2C + (0x01 << 8) = 300. Only bits 0 to 15 are
				// kept, so only 0 to 65535 round-trip.
				setField(NetworkGeneralParameters8001FieldIndicies.BatteryTestTimeLowByte, (byte)(value & 0xFF));
				setField(NetworkGeneralParameters8001FieldIndicies.BatteryTestTimeHighByte, (byte)(value >> 8));
			}
		}

		/// <summary>
		/// Whole byte 0x19, holding 0 to 255 with the same low-byte cast as HolidayProfile.
		/// </summary>
		public override int NumberOfUsers {
			get {
				return getField(NetworkGeneralParameters8001FieldIndicies.NumberOfUsers);
			}
			set {
				setField(NetworkGeneralParameters8001FieldIndicies.NumberOfUsers, (byte)value);
			}
		}

		/// <summary>
		/// The event count is stored minus one in the low seven bits of byte 0x1A, under the 0x7F
		/// mask named OffsetBy here. The getter therefore returns 1 to 128, and a zeroed block
		/// reads 1.
		/// </summary>
		public override int NumberOfEvents {
			get {
				return getField(NetworkGeneralParameters8001FieldIndicies.NumberOfEvents, NetworkGeneralParameters8001FieldMasks.OffsetBy) + 1;
			}
			set {
				// Zero and negative counts are ignored and leave the byte as it was. The largest
				// count, 128, is stored as 0x7F.
				if (value > 0) {
					setField(NetworkGeneralParameters8001FieldIndicies.NumberOfEvents, (byte)(value - 1), NetworkGeneralParameters8001FieldMasks.OffsetBy);
				}
			}
		}

		/// <summary>
		/// Bit 0x80 of byte 0x1A, above the event count, reached through the NumberOfEvents index
		/// and the 0x80 mask named Offset.
		/// </summary>
		public override bool EnableDualQueues {
			get {
				return getBoolField(NetworkGeneralParameters8001FieldIndicies.NumberOfEvents, NetworkGeneralParameters8001FieldMasks.Offset);
			}
			set {
				setBoolField(NetworkGeneralParameters8001FieldIndicies.NumberOfEvents, value, NetworkGeneralParameters8001FieldMasks.Offset);
			}
		}
	}
}
