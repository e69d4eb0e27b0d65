/*
 * Maps a 37-byte network configuration block onto typed properties: port priorities and routes for
 * 12 ports, packed flag bytes, 16-bit counters and small counts. Each property names a byte offset
 * from FieldIndicies and, for packed bytes, a bit mask from FieldMasks, then calls a private
 * wrapper that casts both to the integer forms the base class helpers take. The values in the
 * buffer are encoded: route-to bytes carry a "set" bit, and the disaster controller and number of
 * events are stored minus one, so the getters and setters of each pair must stay in step.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{

    public sealed class NetworkGeneralParameters : NetworkGeneralParametersBase
    {
        #region Private Enums

        /// <summary>
        /// Byte offsets into the 37-byte block. Several names share an offset because they are
        /// different bits of the same byte. PortPriority and RouteTo are the starts of 12-byte
        /// runs, one byte per port: bytes 0 to 11 and 12 to 23.
        /// </summary>
        private enum FieldIndicies
        {
            PortPriority = 0,

            RouteTo = 12,

            Offset = 24,
            OffsetBy = 24,

                DisableACFailMonitoring = 25,
                DisableDCFailMonitoring = 25,
                DisableSpareAsync1PortTamper = 25,
                DisableRapPortTamper = 25,
                DisableBatterySupplyMonitoring = 25,
                EnableLocalCctvSwitcher = 25,
                EnableDateStampEvents = 25,
                IgnoreBaseStationTimesets = 25,    
            
                ObfuscateAlarmUserPins = 26,

                DisableAccessTimeZone = 26,

                DisasterControllerLowByte = 27,
                DisasterControllerHighByte = 28,  

                FilterInternalTamperAlarms = 29,
                FilterInternalOfflineAlarms = 29,
                FilterInternalAccessControlReports = 29,
                FilterInternalLateCloseReports = 29,

                FilterStatusPinErrorAlarms = 30,
                FilterStatusWarningAlarms = 30,
                FilterStatusFinalSetAlarms = 30,
                FilterStatusDuressAlarms = 30,
                FilterStatusModeChangeAlarms = 30,
                FilterStatusSubModeChangeAlarms = 30,

                FilterCardAccessValidTransactions = 31,
                FilterCardAccessInvalidTransactions = 31,
                FilterCardAccessDuressReports = 31,

            HolidayProfile = 32,

            BatteryTestTimeLowByte = 33,
            BatteryTestTimeHighByte = 34,

            NumberOfUsers = 35,

                NumberOfEvents = 36,
                EnableDualQueues = 36,   

        }

        /// <summary>
        /// Bit masks within the byte chosen by FieldIndicies. Enum members with equal values are
        /// interchangeable, so a property may name any member with the right numeric value. For
        /// example, FieldMasks.DisableACFailMonitoring is simply bit 0x01.
        /// </summary>
        private enum FieldMasks
        {

            Offset = 0x80,
            OffsetBy = 0x7F,

            DisableACFailMonitoring = 0x01,
            DisableDCFailMonitoring = 0x02,
            DisableSpareAsync1PortTamper = 0x04,
            DisableRapPortTamper = 0x08,
            DisableBatterySupplyMonitoring = 0x10,
            EnableLocalCctvSwitcher = 0x20,
            EnableDateStampEvents = 0x40,
            IgnoreBaseStationTimesets = 0x80,

            ObfuscateAlarmUserPins = 0x01,
            DisableAccessTimeZone = 0x02,

            FilterInternalTamperAlarms = 0x01,
            FilterInternalOfflineAlarms = 0x02,
            FilterInternalAccessControlReports = 0x04,
            FilterInternalLateCloseReports = 0x08,

            FilterStatusPinErrorAlarms = 0x01,
            FilterStatusWarningAlarms = 0x02,
            FilterStatusFinalSetAlarms = 0x04,
            FilterStatusDuressAlarms = 0x08,
            FilterStatusModeChangeAlarms = 0x10,
            FilterStatusSubModeChangeAlarms = 0x20,

            FilterCardAccessValidTransactions = 0x01,
            FilterCardAccessInvalidTransactions = 0x02,
            FilterCardAccessDuressReports = 0x04,

            NumberOfEvents = 0x7F,
            EnableDualQueues = 0x80
        }
        #endregion     
        
        #region Private Methods
        #region Getter
        /// <summary>
        /// The private wrappers only cast the enums to int and byte, then pass them to the base
        /// class helpers.
        /// </summary>
        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            return GetField((int)index, (byte)mask);
        }

        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }
        #endregion

        #region Setter
        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            SetField((int)index, value, (byte)mask);
        }

        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }
        #endregion
        #endregion

        /// <summary>
        /// A zeroed block decodes to no routes, disaster controller 1 (raw 0x0000 plus one) and one
        /// event, because of the offsets used below.
        /// </summary>
        public NetworkGeneralParameters() : this(new byte[37])
        {
        }

        /// <summary>
        /// These checks run after the base constructor has already been given the array.
        /// </summary>
        public NetworkGeneralParameters(byte[] configurationData) : base(configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");

            if (configurationData.Length != 37)
                throw new ArgumentOutOfRangeException(
                    "configurationData",
                    37.ToString() + " bytes are expected");
        }

        /// <summary>
        /// Valid ports are 1 to 12. The port's byte is PortPriority + (portNumber - 1); for
        /// example, port 3 is byte 2.
        /// </summary>
        public override void SetPortPriority(int portNumber, PortPriority priority)
        {
            if (portNumber < 1 ||
                portNumber > 12)

                throw new ArgumentOutOfRangeException(
                    "portNumber",
                    portNumber.ToString() + " is not a valid value.");
            // Converts the 1-based port number into a 0-based offset within the 12-byte priority
            // run.
            int i = portNumber - 1;
            setField((FieldIndicies)(((int)FieldIndicies.PortPriority) + i), (byte)priority);
        }

        public override PortPriority GetPortPriority(int portNumber)
        {
            if (portNumber < 1 ||
                portNumber > 12)

                throw new ArgumentOutOfRangeException(
                    "portNumber",
                    portNumber.ToString() + " is not a valid value.");
            int i = portNumber - 1;
            return (PortPriority)getField((FieldIndicies)(((int)FieldIndicies.PortPriority) + i));
        }

        /// <summary>
        /// Both ports must be in 1 to 12. The stored byte holds the target port minus one in the
        /// low bits, with 0x80 set to mark that a route exists. For example, routing port 2 to port
        /// 5 writes 0x84 into byte 13.
        /// </summary>
        public override void SetRouteTo(int portNumber, int routeToPort)
        {
            if (portNumber < 1 ||
                portNumber > 12)

                throw new ArgumentOutOfRangeException(
                    "portNumber",
                    portNumber.ToString() + " is not a valid value.");

            if (routeToPort < 1 ||
                routeToPort > 12)

                throw new ArgumentOutOfRangeException(
                    "routeToPort",
                    routeToPort.ToString() + " is not a valid value.");

            int i = portNumber - 1;
            setField((FieldIndicies)(((int)FieldIndicies.RouteTo) + i),
                     (byte)((routeToPort - 1) | 0x80));

        }

        /// <summary>
        /// Returns 0 when the port has no route, otherwise the 1-based target port.
        /// </summary>
        public override int GetRouteTo(int portNumber)
        {

            if (portNumber < 1 ||
                portNumber > 12)

                throw new ArgumentOutOfRangeException(
                    "portNumber",
                    portNumber.ToString() + " is not a valid value.");

            int i = portNumber - 1;
            int value = getField((FieldIndicies)(((int)FieldIndicies.RouteTo) + i));

            // If bit 7 is clear, the result is 0. Otherwise the high bit is stripped and one is
            // added; for example, 0x84 gives 4 + 1 = 5.
            return ((value & 0x80) == 0) ? 0 : (value & (~0x80)) + 1;
        }

        /// <summary>
        /// Offset and OffsetBy share byte 24. Offset uses the top bit (0x80) and OffsetBy uses the
        /// low seven bits (0x7F), so writing one leaves the other to the masked base setter.
        /// </summary>
        public override int Offset
        {
            get { return getField(FieldIndicies.Offset, FieldMasks.Offset); }
            set { setField(FieldIndicies.Offset, (byte)value, FieldMasks.Offset); }
        }

        public override int OffsetBy
        {
            get { return getField(FieldIndicies.Offset, FieldMasks.OffsetBy); }
            set { setField(FieldIndicies.Offset, (byte)value, FieldMasks.OffsetBy); }
        }

        /// <summary>
        /// The eight flags from here through IgnoreBaseStationTimeSets are bits 0x01 to 0x80 of
        /// byte 25. Each property names offset 25 through the DisableACFailMonitoring member.
        /// </summary>
        public override bool DisableACFailMonitoring
        {
            get { return getBoolField(FieldIndicies.DisableACFailMonitoring, FieldMasks.DisableACFailMonitoring); }
            set { setBoolField(FieldIndicies.DisableACFailMonitoring, value, FieldMasks.DisableACFailMonitoring); }
        }

        public override bool DisableDCFailMonitoring
        {
            get { return getBoolField(FieldIndicies.DisableACFailMonitoring, FieldMasks.DisableDCFailMonitoring); }
            set { setBoolField(FieldIndicies.DisableACFailMonitoring, value, FieldMasks.DisableDCFailMonitoring); }
        }

        public override bool DisableSpareAsync1PortTamper
        {
            get { return getBoolField(FieldIndicies.DisableACFailMonitoring, FieldMasks.DisableSpareAsync1PortTamper); }
            set { setBoolField(FieldIndicies.DisableACFailMonitoring, value, FieldMasks.DisableSpareAsync1PortTamper); }
        }

        public override bool DisableRapPortTamper
        {
            get { return getBoolField(FieldIndicies.DisableACFailMonitoring, FieldMasks.DisableRapPortTamper); }
            set { setBoolField(FieldIndicies.DisableACFailMonitoring, value, FieldMasks.DisableRapPortTamper); }
        }

        public override bool DisableBatterySupplyMonitoring
        {
            get { return getBoolField(FieldIndicies.DisableACFailMonitoring, FieldMasks.DisableBatterySupplyMonitoring); }
            set { setBoolField(FieldIndicies.DisableACFailMonitoring, value, FieldMasks.DisableBatterySupplyMonitoring); }
        }

        public override bool EnableLocalCctvSwitcher
        {
            get { return getBoolField(FieldIndicies.DisableACFailMonitoring, FieldMasks.EnableLocalCctvSwitcher); }
            set { setBoolField(FieldIndicies.DisableACFailMonitoring, value, FieldMasks.EnableLocalCctvSwitcher); }
        }

        public override bool EnableDateStampEvents
        {
            get { return getBoolField(FieldIndicies.DisableACFailMonitoring, FieldMasks.EnableDateStampEvents); }
            set { setBoolField(FieldIndicies.DisableACFailMonitoring, value, FieldMasks.EnableDateStampEvents); }
        }

        /// <summary>
        /// FieldMasks.Offset is 0x80, the top bit of byte 25.
        /// </summary>
        public override bool IgnoreBaseStationTimeSets
        {
            get { return getBoolField(FieldIndicies.DisableACFailMonitoring, FieldMasks.Offset); }
            set { setBoolField(FieldIndicies.DisableACFailMonitoring, value, FieldMasks.Offset); }
        }

        /// <summary>
        /// This flag and DisableAccessTimeZone are bits 0x01 and 0x02 of byte 26. The mask members
        /// are reused only for their numeric values.
        /// </summary>
        public override bool ObfuscateAlarmUserPins
        {
            get { return getBoolField(FieldIndicies.ObfuscateAlarmUserPins, FieldMasks.DisableACFailMonitoring); }
            set { setBoolField(FieldIndicies.ObfuscateAlarmUserPins, value, FieldMasks.DisableACFailMonitoring); }
        }

        public override bool DisableAccessTimeZone
        {
            get { return getBoolField(FieldIndicies.ObfuscateAlarmUserPins, FieldMasks.DisableDCFailMonitoring); }
            set { setBoolField(FieldIndicies.ObfuscateAlarmUserPins, value, FieldMasks.DisableDCFailMonitoring); }
        }

        /// <summary>
        /// A 16-bit little-endian value in bytes 27 (low) and 28 (high), stored minus one, where
        /// 0xFFFF means none and reads back as 0.
        /// </summary>
        public override int DisasterController
        {
            get
            {
                UInt16 val = 0;

                val = getField(FieldIndicies.DisasterControllerLowByte);
                val += (UInt16)(getField(FieldIndicies.DisasterControllerHighByte) << 8);

                // Raw 0xFFFF maps to 0. Any other raw value n reads as n + 1, so 0x012B reads as
                // 300.
                return (val == 0xFFFF) ? 0 : val + 1;
            }

            set
            {
                // Zero is encoded as the 0xFFFF sentinel rather than as -1 plus one.
                if (value == 0)
                {
                    setField(FieldIndicies.DisasterControllerLowByte, 0xFF);
                    setField(FieldIndicies.DisasterControllerHighByte, 0xFF);
                }
                else
                {
                    // For example, 300 becomes 299 = 0x012B, which writes low byte 0x2B and high
                    // byte 0x01. A value of 65536 gives 0xFFFF and so reads back as 0. Only 1 to
                    // 65535 round-trip.
                    int val = value - 1;
                    setField(FieldIndicies.DisasterControllerLowByte, (byte)(val & 0xFF));
                    setField(FieldIndicies.DisasterControllerHighByte, (byte)(val >> 8));
                }
            }
        }

        /// <summary>
        /// The four internal-filter flags are bits 0x01 to 0x08 of byte 29, and all use offset 29
        /// through FilterInternalTamperAlarms.
        /// </summary>
        public override bool FilterInternalTamperAlarms
        {
            get { return getBoolField(FieldIndicies.FilterInternalTamperAlarms, FieldMasks.DisableACFailMonitoring); }
            set { setBoolField(FieldIndicies.FilterInternalTamperAlarms, value, FieldMasks.DisableACFailMonitoring); }
        }

        public override bool FilterInternalOfflineAlarms
        {
            get { return getBoolField(FieldIndicies.FilterInternalTamperAlarms, FieldMasks.DisableDCFailMonitoring); }
            set { setBoolField(FieldIndicies.FilterInternalTamperAlarms, value, FieldMasks.DisableDCFailMonitoring); }
        }

        public override bool FilterInternalAccessControlReports
        {
            get { return getBoolField(FieldIndicies.FilterInternalTamperAlarms, FieldMasks.DisableSpareAsync1PortTamper); }
            set { setBoolField(FieldIndicies.FilterInternalTamperAlarms, value, FieldMasks.DisableSpareAsync1PortTamper); }
        }

        public override bool FilterInternalLateCloseReports
        {
            get { return getBoolField(FieldIndicies.FilterInternalTamperAlarms, FieldMasks.DisableRapPortTamper); }
            set { setBoolField(FieldIndicies.FilterInternalTamperAlarms, value, FieldMasks.DisableRapPortTamper); }
        }

        /// <summary>
        /// The six status-filter flags are bits 0x01 to 0x20 of byte 30, and all use offset 30
        /// through FilterStatusPinErrorAlarms.
        /// </summary>
        public override bool FilterStatusPinErrorAlarms
        {
            get { return getBoolField(FieldIndicies.FilterStatusPinErrorAlarms, FieldMasks.DisableACFailMonitoring); }
            set { setBoolField(FieldIndicies.FilterStatusPinErrorAlarms, value, FieldMasks.DisableACFailMonitoring); }
        }

        public override bool FilterStatusWarningAlarms
        {
            get { return getBoolField(FieldIndicies.FilterStatusPinErrorAlarms, FieldMasks.DisableDCFailMonitoring); }
            set { setBoolField(FieldIndicies.FilterStatusPinErrorAlarms, value, FieldMasks.DisableDCFailMonitoring); }
        }

        public override bool FilterStatusFinalSetAlarms
        {
            get { return getBoolField(FieldIndicies.FilterStatusPinErrorAlarms, FieldMasks.DisableSpareAsync1PortTamper); }
            set
            {
                setBoolField(FieldIndicies.FilterStatusPinErrorAlarms, value,
                             FieldMasks.DisableSpareAsync1PortTamper);
            }
        }

        public override bool FilterStatusDuressAlarms
        {
            get { return getBoolField(FieldIndicies.FilterStatusPinErrorAlarms, FieldMasks.DisableRapPortTamper); }
            set { setBoolField(FieldIndicies.FilterStatusPinErrorAlarms, value, FieldMasks.DisableRapPortTamper); }
        }

        public override bool FilterStatusModeChangeAlarms
        {
            get { return getBoolField(FieldIndicies.FilterStatusPinErrorAlarms, FieldMasks.DisableBatterySupplyMonitoring); }
            set
            {
                setBoolField(FieldIndicies.FilterStatusPinErrorAlarms, value,
                             FieldMasks.DisableBatterySupplyMonitoring);
            }
        }

        public override bool FilterStatusSubModeChangeAlarms
        {
            get { return getBoolField(FieldIndicies.FilterStatusPinErrorAlarms, FieldMasks.EnableLocalCctvSwitcher); }
            set { setBoolField(FieldIndicies.FilterStatusPinErrorAlarms, value, FieldMasks.EnableLocalCctvSwitcher); }
        }

        /// <summary>
        /// The three card-access filter flags are bits 0x01 to 0x04 of byte 31.
        /// </summary>
        public override bool FilterCardAccessValidTransactions
        {
            get
            {
                return getBoolField(FieldIndicies.FilterCardAccessValidTransactions,
                                    FieldMasks.DisableACFailMonitoring);
            }
            set
            {
                setBoolField(FieldIndicies.FilterCardAccessValidTransactions, value,
                             FieldMasks.DisableACFailMonitoring);
            }
        }

        public override bool FilterCardAccessInvalidTransactions
        {
            get
            {
                return getBoolField(FieldIndicies.FilterCardAccessValidTransactions,
                                    FieldMasks.DisableDCFailMonitoring);
            }
            set
            {
                setBoolField(FieldIndicies.FilterCardAccessValidTransactions, value,
                             FieldMasks.DisableDCFailMonitoring);
            }
        }

        public override bool FilterCardAccessDuressReports
        {
            get
            {
                return getBoolField(FieldIndicies.FilterCardAccessValidTransactions,
                                    FieldMasks.DisableSpareAsync1PortTamper);
            }
            set
            {
                setBoolField(FieldIndicies.FilterCardAccessValidTransactions, value,
                             FieldMasks.DisableSpareAsync1PortTamper);
            }
        }

        /// <summary>
        /// A whole byte at offset 32. The cast keeps only the low 8 bits, so 300 would be stored as
        /// 44.
        /// </summary>
        public override int HolidayProfile
        {
            get { return getField(FieldIndicies.HolidayProfile); }
            set { setField(FieldIndicies.HolidayProfile, (byte)value); }
        }

        /// <summary>
        /// A plain 16-bit little-endian value in bytes 33 (low) and 34 (high), with no offset or
        /// sentinel. For example, 1000 = 0x03E8 stores 0xE8 then 0x03. Values above 65535 lose
        /// their upper bits in the byte cast.
        /// </summary>
        public override int BatteryTestTime
        {
            get
            {
                int val = 0;

                val = getField(FieldIndicies.BatteryTestTimeLowByte);
                val += getField(FieldIndicies.BatteryTestTimeHighByte) << 8;

                return val;
            }

            set
            {
                setField(FieldIndicies.BatteryTestTimeLowByte, (byte)(value & 0xFF));
                setField(FieldIndicies.BatteryTestTimeHighByte, (byte)(value >> 8));
            }
        }

        /// <summary>
        /// A whole byte at offset 35, truncated to 8 bits on write.
        /// </summary>
        public override int NumberOfUsers
        {
            get { return getField(FieldIndicies.NumberOfUsers); }
            set { setField(FieldIndicies.NumberOfUsers, (byte)value); }
        }

        /// <summary>
        /// The low seven bits of byte 36 hold the count minus one, so stored values 0 to 127 give 1
        /// to 128 events. For example, 10 is stored as 9.
        /// </summary>
        public override int NumberOfEvents
        {
            get { return getField(FieldIndicies.NumberOfEvents, FieldMasks.OffsetBy) + 1; }
            // Zero and negative values are ignored, leaving the stored count unchanged.
            set { if (value > 0) setField(FieldIndicies.NumberOfEvents, (byte)(value - 1), FieldMasks.OffsetBy); }
        }

        /// <summary>
        /// Shares byte 36 with NumberOfEvents and uses only its top bit, 0x80 (FieldMasks.Offset).
        /// </summary>
        public override bool EnableDualQueues
        {
            get { return getBoolField(FieldIndicies.NumberOfEvents, FieldMasks.Offset); }
            set { setBoolField(FieldIndicies.NumberOfEvents, value, FieldMasks.Offset); }
        }
    }
}
