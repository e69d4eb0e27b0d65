using System;
using System.Globalization;
using System.Text;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Represents a Power Monitor.
    /// </summary>
    public sealed class PowerMonitor : ObjectBase
    {
        #region Fields

        /// <summary>
        /// Specifies the size of the record.
        /// </summary>
        public const int RecordSize = 14;

        /// <summary>
        /// Specifies the maximum amps allowed.
        /// </summary>
        public const int MaxAmps = 16;

        /// <summary>
        /// Specifies the maximum pre warning time.
        /// </summary>
        public const int MaxPreWarningTime = 16;

        /// <summary>
        /// Specifies the identifier.
        /// </summary>
        public const string Identifier = "RN26";

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes PowerMonitor.
        /// </summary>
        /// <param name="logicalId">Specifies the logical identifier of the power monitor.</param>
        public PowerMonitor(int logicalId) : this(logicalId, new Byte[RecordSize])
        {
        }

        /// <summary>
        /// Initializes PowerMonitor.
        /// </summary>
        /// <param name="logicalId">Specifies the logical identifier of the power monitor.</param>
        /// <param name="configurationData">Specifies the configuration data.</param>
        public PowerMonitor(int logicalId, byte[] configurationData) : 
            base(ConfigurationType.PowerMonitor, logicalId, configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");
            if (configurationData.Length != RecordSize)
                throw new ArgumentOutOfRangeException("configurationData", RecordSize + " bytes are expected");
            // Only logical identifiers 1 to 12 are accepted. The base constructor has already
            // received the data when these checks run.
            if (logicalId < 1 || logicalId > 12)
                throw new ArgumentOutOfRangeException("logicalId", logicalId + " is not a valid value.");
        }
        #endregion Constructor

        #region Private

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

        #endregion Private

        #region Public Properties

        /// <summary>
        /// Gets or sets the device address.
        /// </summary>
        public int DeviceAddress
        {
            // The address is stored zero-based, so the byte 0 reads as address 1.
            get => getField(FieldIndicies.DeviceAddress) + 1;
            set
            {
                // Values of zero or below are ignored without an error. Addresses above 256 wrap
                // in the byte cast.
                if (value > 0)
                    setField(FieldIndicies.DeviceAddress, (byte)(value - 1));
            }
        }

        /// <summary>
        /// Gets or sets the battery test time.
        /// Specify zero to turn off battery testing.
        /// </summary>
        public TimeSpan BatteryTestTime
        {
            get
            {
                int batteryTestTime = getField(FieldIndicies.BatteryTestTime);
                // A stored zero is left as zero so it reads back as a zero TimeSpan; any other
                // value drops the offset of one before scaling to minutes.
                if (batteryTestTime > 0)
                    batteryTestTime = (batteryTestTime - 1) * 10;
                // The minute count is split into hours and minutes, so 150 becomes 2 h 30 min.
                return new TimeSpan(batteryTestTime / 60, batteryTestTime % 60, 0);
            }
            set
            {
                // Stored as one step per 10 minutes, offset by one so that zero can stay "off".
                // For example, 2 h 30 min is 150 minutes, so 150 / 10 + 1 = 16 is stored, and
                // reading 16 gives (16 - 1) * 10 = 150 minutes. Minutes are truncated to the
                // 10-minute step, and a result above 255 wraps in the byte cast.
                int batteryTestTime = value == TimeSpan.Zero ? 0 : ((int)value.TotalMinutes / 10) + 1;
                setField(FieldIndicies.BatteryTestTime, (byte)batteryTestTime);
            }
        }

        /// <summary>
        /// Battery Test Time = 0: Battery Testing is Enabled/Disabled.
        /// </summary>
        public bool Enabled
        {
            // This is true for any nonzero byte in the battery test time field; a zero TimeSpan
            // stores 0 in the setter.
            get => getField(FieldIndicies.BatteryTestTime) != 0;
        }

        /// <summary>
        /// Gets or sets the battery test period.
        /// </summary>
        public TimeSpan BatteryTestPeriod
        {
            get
            {
                int batteryTestPeriod = getField(FieldIndicies.BatteryTestPeriod, FieldMasks.BatteryTestPeriod);
                if (batteryTestPeriod > 0)
                    batteryTestPeriod = batteryTestPeriod * 10;
                // The second count is split into minutes and seconds, so 90 becomes 1 min 30 s.
                return new TimeSpan(0, batteryTestPeriod / 60, batteryTestPeriod % 60);
            }
            set
            {
                // Stored in 10-second steps in the low seven bits, so the longest period is 127 *
                // 10 = 1270 s (21 min 10 s). Seconds are truncated: 95 s stores 9 and reads back
                // as 90 s.
                int batteryTestPeriod = (int)value.TotalSeconds;
                if (batteryTestPeriod > 0)
                    batteryTestPeriod /= 10;
                // The mask keeps the top bit of byte 2, which holds
                // NotToUseControllerOnboardCharger.
                setField(FieldIndicies.BatteryTestPeriod, (byte)batteryTestPeriod, FieldMasks.BatteryTestPeriod);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether not to use the controller onboard charger.
        /// </summary>
        public bool NotToUseControllerOnboardCharger
        {
            // This shares byte 2 with BatteryTestPeriod; only the top bit belongs to this flag.
            get => getBoolField(FieldIndicies.BatteryTestPeriod, FieldMasks.NotToUseControllerOnboardCharger);
            set => setBoolField(FieldIndicies.BatteryTestPeriod, value, FieldMasks.NotToUseControllerOnboardCharger);
        }

        /// <summary>
        /// Gets or sets the battery lower range.
        /// </summary>
        public int BatteryLowerRange
        {
            get
            {
                int range = 0;
                range = getField(FieldIndicies.BatteryLowerRange);
                // Each range is a 10-bit value. The low eight bits have their own byte, and the
                // two high bits sit in a byte shared with other ranges. For example, 700 is 0x2BC,
                // so 0xBC is stored in the range byte and 2 in the shared bits.
                range += getField(FieldIndicies.BatteryLowerRangeRemainingBits, FieldMasks.BatteryLowerRangeRemainingBits) << 8;
                return range;
            }
            set
            {
                setField(FieldIndicies.BatteryLowerRange, (byte)value);
                // Only bits 8 and 9 of the value are kept, so anything above 1023 loses its upper
                // bits. The low byte must be written separately because the shared byte holds
                // other ranges' bits.
                setField(FieldIndicies.BatteryLowerRangeRemainingBits, (byte)((value >> 8) & 0x03), FieldMasks.BatteryLowerRangeRemainingBits);
            }
        }

        /// <summary>
        /// Gets or sets the battery upper range.
        /// </summary>
        public int BatteryUpperRange
        {
            get
            {
                int range = 0;
                range = getField(FieldIndicies.BatteryUpperRange);
                // Byte 3 holds the high bits of all four battery and supply ranges, two bits each,
                // picked out by the masks.
                range += getField(FieldIndicies.BatteryLowerRangeRemainingBits, FieldMasks.BatteryUpperRangeRemainingBits) << 8;
                return range;
            }
            set
            {
                setField(FieldIndicies.BatteryUpperRange, (byte)value);
                setField(FieldIndicies.BatteryLowerRangeRemainingBits, (byte)((value >> 8) & 0x03), FieldMasks.BatteryUpperRangeRemainingBits);
            }
        }

        /// <summary>
        /// Gets or sets the supply (mains) lower range.
        /// </summary>
        public int SupplyLowerRange
        {
            get
            {
                int range = 0;
                range = getField(FieldIndicies.SupplyLowerRange);
                // Same shared byte 3 as the battery ranges; only the mask selects which two bits
                // are used.
                range += getField(FieldIndicies.BatteryLowerRangeRemainingBits, FieldMasks.SupplyLowerRangeRemainingBits) << 8;
                return range;
            }
            set
            {
                setField(FieldIndicies.SupplyLowerRange, (byte)value);
                setField(FieldIndicies.BatteryLowerRangeRemainingBits, (byte)((value >> 8) & 0x03), FieldMasks.SupplyLowerRangeRemainingBits);
            }
        }

        /// <summary>
        /// Gets or sets the supply (mains) upper range.
        /// </summary>
        public int SupplyUpperRange
        {
            get
            {
                int range = 0;
                range = getField(FieldIndicies.SupplyUpperRange);
                range += getField(FieldIndicies.BatteryLowerRangeRemainingBits, FieldMasks.SupplyUpperRangeRemainingBits) << 8;
                return range;
            }
            set
            {
                setField(FieldIndicies.SupplyUpperRange, (byte)value);
                setField(FieldIndicies.BatteryLowerRangeRemainingBits, (byte)((value >> 8) & 0x03), FieldMasks.SupplyUpperRangeRemainingBits);
            }
        }

        /// <summary>
        /// Gets or sets the temperature lower range.
        /// </summary>
        public int TemperatureLowerRange
        {
            get
            {
                int range = 0;
                range = getField(FieldIndicies.TemperatureLowerRange);
                // The temperature ranges keep their two high bits in byte 10, selected by a
                // two-bit mask.
                range += getField(FieldIndicies.TemperatureLowerRangeRemainingBits, FieldMasks.BatteryLowerRangeRemainingBits) << 8;
                return range;
            }
            set
            {
                setField(FieldIndicies.TemperatureLowerRange, (byte)value);
                setField(FieldIndicies.TemperatureLowerRangeRemainingBits, (byte)((value >> 8) & 0x03), FieldMasks.BatteryLowerRangeRemainingBits);
            }
        }

        /// <summary>
        /// Gets or sets the temperature upper range.
        /// </summary>
        public int TemperatureUpperRange
        {
            get
            {
                int range = 0;
                range = getField(FieldIndicies.TemperatureUpperRange);
                // This reads byte 10 with the upper two-bit mask, so it is separate from the lower
                // temperature range's bits.
                range += getField(FieldIndicies.TemperatureLowerRangeRemainingBits, FieldMasks.BatteryUpperRangeRemainingBits) << 8;
                return range;
            }
            set
            {
                setField(FieldIndicies.TemperatureUpperRange, (byte)value);
                setField(FieldIndicies.TemperatureLowerRangeRemainingBits, (byte)((value >> 8) & 0x03), FieldMasks.BatteryUpperRangeRemainingBits);
            }
        }

        /// <summary>
        /// Gets or sets the ampere hours.
        /// </summary>
        public int AmpereHours
        {
            get => getField(FieldIndicies.AmpereHours);
            set => setField(FieldIndicies.AmpereHours, (byte)value);
        }

        /// <summary>
        /// Gets or sets the nominal current drain (Amps).
        /// </summary>
        public int NominalCurrentDrain
        {
            // Stored zero-based in the low nibble, so stored 0..15 means 1..16 amps.
            get => getField(FieldIndicies.NominalCurrentDrain, FieldMasks.NominalCurrentDrain) + 1;
            set
            {
                // The nibble only holds 16 values, so 1..MaxAmps is the full range that can be
                // stored.
                if (value < 1 || value > MaxAmps)
                    throw new ArgumentOutOfRangeException("value", value + " is not a valid value.");
                setField(FieldIndicies.NominalCurrentDrain, (byte)(value - 1), FieldMasks.NominalCurrentDrain);
            }
        }

        /// <summary>
        /// Gets or sets the pre-warning time (Hours).
        /// </summary>
        public TimeSpan PreWarningTime
        {
            get
            {
                // Hours sit in the high nibble of byte 12, zero-based, so the result is always
                // 1..16 hours.
                int hours = getField(FieldIndicies.NominalCurrentDrain, FieldMasks.PreWarningTime) + 1;
                return new TimeSpan(hours, 0, 0);
            }
            set
            {
                // TotalHours may be fractional. The cast truncates, so 2.5 h stores 1 and reads
                // back as 2 h.
                if (value.TotalHours < 1 || value.TotalHours > MaxPreWarningTime)
                    throw new ArgumentOutOfRangeException("value", value + " is not a valid value.");
                setField(FieldIndicies.NominalCurrentDrain, (byte)(value.TotalHours - 1), FieldMasks.PreWarningTime);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to report as main unit.
        /// If a no-zero ID then this unit reports also as a main unit.
        /// </summary>
        public bool ReportAsMainUnit
        {
            // Only bit 0 of byte 13 is used.
            get => getBoolField(FieldIndicies.ReportAsMainUnit, FieldMasks.ReportAsMainUnit);
            set => setBoolField(FieldIndicies.ReportAsMainUnit, value, FieldMasks.ReportAsMainUnit);
        }

        #endregion Public Properties

        #region Enumerations
        /// <summary>
        /// Several names share one byte offset. Those fields are told apart only by the matching
        /// FieldMasks entry.
        /// </summary>
        enum FieldIndicies : int
        {
            DeviceAddress = 0,
            BatteryTestTime = 1,
            BatteryTestPeriod = 2,
            NotToUseControllerOnboardCharger = 2, //shared record with battery test period, mask this
            BatteryLowerRangeRemainingBits = 3,
            BatteryUpperRangeRemainingBits = 3, //shared record with previous, you need masks
            SupplyLowerRangeRemainingBits = 3,
            SupplyUpperRangeRemainingBits = 3,
            BatteryLowerRange = 4,
            BatteryUpperRange = 5,
            SupplyLowerRange = 6,
            SupplyUpperRange = 7,
            TemperatureLowerRange = 8,
            TemperatureUpperRange = 9,
            TemperatureLowerRangeRemainingBits = 10,
            TemperatureUpperRangeRemainingBits = 10, //shared record with previous, you need masks.
            AmpereHours = 11,
            NominalCurrentDrain = 12,
            PreWarningTime = 12, //shared record with previous, you need masks.
            ReportAsMainUnit = 13
        }

        /// <summary>
        /// The masks of fields that share a byte do not overlap, so each one can be written without
        /// disturbing the others.
        /// </summary>
        enum FieldMasks : int
        {
            BatteryTestPeriod = 0b01111111,         //all but the last
            NotToUseControllerOnboardCharger = 0b10000000,  // last bit.
            BatteryLowerRangeRemainingBits = 0b00000011,
            BatteryUpperRangeRemainingBits = 0b00001100,
            SupplyLowerRangeRemainingBits = 0b00110000,
            SupplyUpperRangeRemainingBits = 0b11000000,
            TemperatureLowerRangeRemainingBits = 0b00000011,
            TemperatureUpperRangeRemainingBits = 0b00001100,
            NominalCurrentDrain = 0b00001111,
            PreWarningTime = 0b11110000,
            ReportAsMainUnit = 0b00000001
        }
        #endregion Enumerations
    }

    /// <summary>
    /// Represents a remote maintenance dates configuration object.
    /// </summary>
    public sealed class RemoteMaintenanceDates : ObjectBase
    {
        #region Fields

        /// <summary>
        /// Specifies the maximum number of dates.
        /// </summary>
        public const int MaxDates = 4;

        /// <summary>
        /// Specifies the identifier.
        /// </summary>
        public const string Identifier = "RN28";

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes RemoteMaintenanceDates.
        /// </summary>
        public RemoteMaintenanceDates() : this(new byte[36])
        {
        }

        /// <summary>
        /// Initializes RemoteMaintenanceDates with the specified configuration data.
        /// </summary>
        /// <param name="configurationData">Specifies the configuration data.</param>
        public RemoteMaintenanceDates(byte[] configurationData)
            : base(ConfigurationType.RemoteMaintenance, 0, configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");
            // The record is 36 bytes. Dates use bytes 0..19, and the remaining bytes are not
            // touched by this class.
            if (configurationData.Length != 36)
                throw new ArgumentOutOfRangeException("configurationData", 36 + " bytes are expected");
        }

        #endregion Constructor

        #region Private

        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        #endregion Private

        #region Public Methods

        /// <summary>
        /// Sets the date record for specified ID.
        /// </summary>
        /// <param name="id">Specifies the index.</param>
        /// <param name="date">Specifies the date to be set.</param>
        /// <param name="yearly">Specifies whether the date is yearly based.</param>
        public void SetDate(int id, DateTime date, bool yearly)
        {
            if (id < 1 || id > 4)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            // Each field type is a block of four bytes, one per date (Year 0-3, Month 4-7, Day
            // 8-11, Hour 12-15, Minute 16-19). The zero-based id picks the byte within each block,
            // so date 3 uses bytes 2, 6, 10, 14 and 18.
            int offset = id - 1;
            if (yearly)
            {
                // A year byte of 255 marks the date as recurring every year. The month, day and
                // time are still stored.
                setField(FieldIndicies.Year + offset, 255);
            }
            else
            {
                // The year is stored as an offset from 2000, so 2031 stores 31. Years outside
                // 2000..2254 wrap in the byte cast, and 2255 would read as yearly.
                setField(FieldIndicies.Year + offset, (byte)(date.Year - 2000));
            }
            setField(FieldIndicies.Month + offset, (byte)(date.Month));
            setField(FieldIndicies.Day + offset, (byte)(date.Day));
            setField(FieldIndicies.Hour + offset, (byte)(date.Hour));
            setField(FieldIndicies.Minute + offset, (byte)(date.Minute));
        }

        /// <summary>
        /// Gets the date record for specified ID.
        /// </summary>
        /// <param name="id">Specifies the index.</param>
        /// <returns>Returns the date record.</returns>
        public DateTime GetDate(int id)
        {
            if (id < 1 || id > 4)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            int offset = id - 1;
            int year = getField(FieldIndicies.Year + offset);
            int month = getField(FieldIndicies.Month + offset);
            int day = getField(FieldIndicies.Day + offset);
            int hour = getField(FieldIndicies.Hour + offset);
            int minute = getField(FieldIndicies.Minute + offset);
            switch (year)
            {
                // A zero year byte means the slot is unset and is returned as DateTime(0). Month
                // and day are not validated in that case.
                case 0:
                    return new DateTime(0);
                case 255:
                    // Yearly dates are given the current year when read.
                    year = DateTime.Now.Year;
                    break;
                default:
                    year += 2000;
                    break;
            }
            // The DateTime constructor throws if the stored month, day, hour or minute bytes do
            // not form a valid date.
            return new DateTime(year, month, day, hour, minute, 0);
        }

        /// <summary>
        /// Gets a value indicating whether the specified date is yearly based.
        /// </summary>
        /// <param name="id">Specifies the index.</param>
        /// <returns>Returns a value indicating whether the specified date is yearly based.</returns>
        public bool GetYearly(int id)
        {
            if (id < 1 || id > 4)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            int offset = id - 1;
            int year = getField(FieldIndicies.Year + offset);
            // This reads only the year byte of the slot; the value 255 is the yearly marker
            // written by SetDate.
            return (year == 255);
        }

        #endregion Public Methods

        #region Enumerations

        enum FieldIndicies : int
        {
            Year = 0,
            Month = 4,
            Day = 8,
            Hour = 12,
            Minute = 16
        }
        #endregion Enumerations
    }

    /// <summary>
    /// Represents a scratchpad configuration object.
    /// </summary>
    public sealed class Scratchpad : ObjectBase
    {
        #region Constants

        /// <summary>
        /// Specifies the data size.
        /// </summary>
        public const int DataSize = 240;

        /// <summary>
        /// Specifies the identifier.
        /// </summary>
        public const string Identifier = "RN27";

        #endregion Constants

        #region Constructor
        /// <summary>
        /// Initializes Scratchpad.
        /// </summary>
        public Scratchpad() : this(new byte[DataSize])
        {
        }

        /// <summary>
        /// Initializes Scratchpad configuration object with the specified data.
        /// </summary>
        /// <param name="configurationData">Specifies the configuration data.</param>
        public Scratchpad(byte[] configurationData) 
            : base(ConfigurationType.Scratchpad, 0, configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");
            if (configurationData.Length != DataSize)
                throw new ArgumentOutOfRangeException("configurationData", DataSize + " bytes are expected");
        }

        #endregion Constructor

        #region Private

        private string getField()
        {
            // The whole 240-byte record is one string field starting at offset 0.
            return GetString(0, DataSize);
        }

        private void setField(string value)
        {
            SetString(0, value, DataSize);
        }

        #endregion Private

        #region Public parameters

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        public string Data
        {
            get => getField();
            set
            {
                // This checks the length in characters against DataSize before the string is
                // written into the fixed 240-byte field.
                if (value.Length > DataSize)
                    throw new ArgumentOutOfRangeException("value", value + " is not a valid value.");
                setField(value);
            }
        }

        #endregion Public parameters
    }

    /// <summary>
    /// Represents a simple network protocol management configuration object.
    /// </summary>
    public sealed class SimpleNetworkManagementParameters : ObjectBase
    {
        #region Fields

        /// <summary>
        /// Specifies the community size.
        /// </summary>
        public const int CommunitySize = 8;

        /// <summary>
        /// Specifies the text size.
        /// </summary>
        public const int TextSize = 16;

        /// <summary>
        /// Specifies the identifier.
        /// </summary>
        public const string Identifier = "RN22";

        #endregion Fields

        #region Constructor
        /// <summary>
        /// Initializes SimpleNetworkManagementParameters.
        /// </summary>
        public SimpleNetworkManagementParameters() : this(
            new byte[32])
        {
        }

        /// <summary>
        /// Initializes SimpleNetworkManagementParameters configuration object with the specified data.
        /// </summary>
        /// <param name="configurationData">Specifies the configuration data.</param>
        public SimpleNetworkManagementParameters(byte[] configurationData)
            : base(ConfigurationType.SimpleNetworkManagementParameters, 0, configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");
            // The layout is two four-byte addresses, an 8-byte community and a 16-byte text, which
            // totals 32 bytes.
            if (configurationData.Length != 32)
                throw new ArgumentOutOfRangeException("configurationData", 32 + " bytes are expected");
        }

        #endregion Constructor

        #region Private

        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        private string getIP(FieldIndicies offset)
        {
            StringBuilder ip = new StringBuilder();
            // The address is read as four consecutive bytes in dotted order, first octet at the
            // lowest offset. The invariant culture keeps the digits culture-independent.
            ip.Append(getField(offset).ToString(CultureInfo.InvariantCulture));
            ip.Append('.');
            ip.Append(getField(offset + 1).ToString(CultureInfo.InvariantCulture));
            ip.Append('.');
            ip.Append(getField(offset + 2).ToString(CultureInfo.InvariantCulture));
            ip.Append('.');
            ip.Append(getField(offset + 3).ToString(CultureInfo.InvariantCulture));
            return ip.ToString();
        }

        // Get a string from the configuration data with specified size.
        private string getField(int offset, int textSize)
        {
            return GetString(offset, textSize);
        }

        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        private void setIP(FieldIndicies offset, string value)
        {
            // Input that does not split into exactly four parts is ignored and leaves the bytes
            // unchanged. A part that is not a number 0..255, such as "256", makes Convert.ToByte
            // throw, and octets before it have already been written.
            string[] ip = value.Split('.');
            if (ip.Length == 4)
            {
                setField(offset, Convert.ToByte(ip[0], CultureInfo.InvariantCulture));
                setField(offset + 1, Convert.ToByte(ip[1], CultureInfo.InvariantCulture));
                setField(offset + 2, Convert.ToByte(ip[2], CultureInfo.InvariantCulture));
                setField(offset + 3, Convert.ToByte(ip[3], CultureInfo.InvariantCulture));
            }
        }

        // Set a string using the specified size.
        private void setField(int offset, string value, int textSize)
        {
            SetString(offset, value, textSize);
        }

        #endregion Private

        #region Public parameters

        /// <summary>
        /// Gets or sets the IP address 1.
        /// </summary>
        public string IPAddress1
        {
            get => getIP(FieldIndicies.IPAddress1);
            set => setIP(FieldIndicies.IPAddress1, value);
        }

        /// <summary>
        /// Gets or sets the IP address 2.
        /// </summary>
        public string IPAddress2
        {
            get => getIP(FieldIndicies.IPAddress2);
            set => setIP(FieldIndicies.IPAddress2, value);
        }

        /// <summary>
        /// Gets or sets the community.
        /// </summary>
        public string Community
        {
            // CommunitySize is 8, so it serves both as the offset and as the length: bytes 8..15,
            // matching FieldIndicies.Community.
            get => getField(CommunitySize, CommunitySize);
            set => setField(CommunitySize, value, CommunitySize);
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string Text
        {
            // TextSize is 16, so it serves both as the offset and as the length: bytes 16..31, the
            // end of the 32-byte record.
            get => getField(TextSize, TextSize);
            set => setField(TextSize, value, TextSize);
        }

        #endregion Public parameters

        #region Enumerations
        enum FieldIndicies : int
        {
            IPAddress1 = 0,
            IPAddress2 = 4,
            Community = 8,
            Text = 16
        }
        #endregion Enumerations
    }

    /// <summary>
    /// Represents a Timecon Access Protocol on Serial Interface.
    /// </summary>
    public sealed class TimeconAccessSerial : SerialPortParameters
    {
        #region Constants

        /// <summary>
        /// Specifies the link block byte size.
        /// </summary>
        public const int LinkBlockSize = 17;

        /// <summary>
        /// Specifies the serial configuration data.
        /// </summary>
        public const int SerialConfigData = 15;

        /// <summary>
        /// Specifies the block size.
        /// </summary>
        public const int BlockSize = 22;

        #endregion Constants

        #region Constructor
        /// <summary>
        /// Initializes TimeconAccessSerial.
        /// </summary>
        public TimeconAccessSerial() : this(new Byte[BlockSize], true)
        {
        }

        /// <summary>
        /// Initializes TimeconAccessSerial configuration object with the specified data.
        /// </summary>
        /// <param name="configurationData">Specifies the configuration data.</param>
        /// <param name="initializeData">Specifies whether to initialize the data.</param>
        /// <exception cref="ArgumentNullException"><paramref name="configurationData"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="configurationData"/> is out of range.</exception>
        public TimeconAccessSerial(byte[] configurationData, bool initializeData) :
            base(ConfigurationType.TimeconAccessSerial, configurationData, LinkBlockSize,
                Zendenex.CommonUse.LinkProtocol.TimeconAccessSerial, SerialConfigData, initializeData)
        {
            // The base constructor receives the data before this check runs. The fields used here
            // (bytes 5..12) must fit within the 22-byte block.
            if (configurationData.Length != BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", BlockSize + " bytes are expected");
        }

        #endregion Constructor

        #region Private

        // Get the value in the configuration field.
        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        private string getIP(FieldIndicies index)
        {
            StringBuilder ip = new StringBuilder();
            ip.Append(getField(index + 3).ToString(CultureInfo.InvariantCulture));
            ip.Append('.');
            ip.Append(getField(index + 2).ToString(CultureInfo.InvariantCulture));
            ip.Append('.');
            ip.Append(getField(index + 1).ToString(CultureInfo.InvariantCulture));
            ip.Append('.');
            ip.Append(getField(index).ToString(CultureInfo.InvariantCulture));
            return ip.ToString();
        }

        // Set the field to a value.
        private void setField(FieldIndicies index, int value)
        {
            SetField((int)index, (byte)value);
        }

        private void setIP(FieldIndicies index, string value)
        {
            // A null or empty address leaves the stored bytes unchanged.
            if (String.IsNullOrEmpty(value))
                return;
            string[] ip = value.Split('.');
            if (ip.Length == 4)
            {
                // Octets are written in reverse to match the byte order used by getIP. A malformed
                // part makes Convert.ToByte throw after earlier octets may already be written.
                setField(index, Convert.ToByte(ip[3], CultureInfo.InvariantCulture));
                setField(index + 1, Convert.ToByte(ip[2], CultureInfo.InvariantCulture));
                setField(index + 2, Convert.ToByte(ip[1], CultureInfo.InvariantCulture));
                setField(index + 3, Convert.ToByte(ip[0], CultureInfo.InvariantCulture));
            }
        }

        #endregion Private

        #region Public Properties

        /// <summary>
        /// Gets or sets the number of message retries
        /// </summary>
        public int MessageRetries
        {
            get => getField(FieldIndicies.MessageRetries);
            // Values are truncated to one byte, so anything above 255 wraps.
            set => setField(FieldIndicies.MessageRetries, (byte)value);
        }

        /// <summary>
        /// Gets or sets the UDP/Port specified in the Host's IP Address
        /// </summary>
        public int HostPort
        {
            get => getField(FieldIndicies.HostPort);
            // The port is a single byte here, so only 0..255 can be held; larger values wrap.
            set => setField(FieldIndicies.HostPort, (byte)value);
        }

        /// <summary>
        /// Gets or sets the time to wait for messages to be responded (seconds)
        /// </summary>
        public int ResponseTime
        {
            get => getField(FieldIndicies.ResponseTime);
            set => setField(FieldIndicies.ResponseTime, (byte)value);
        }

        /// <summary>
        /// Gets or sets the MinorLink Modem port 1..8
        /// </summary>
        public TimeconConnectionType PortConnected
        {
            get => (TimeconConnectionType)getField(FieldIndicies.PortConnected);
            // The enum value is stored as one byte. Reading does not check that the byte is a
            // defined TimeconConnectionType.
            set => setField(FieldIndicies.PortConnected, (byte)value);
        }

        /// <summary>
        /// Gets or sets the host IP address
        /// </summary>
        public string HostAddress
        {
            get => getIP(FieldIndicies.HostAddress);
            set => setIP(FieldIndicies.HostAddress, value);
        }

        #endregion Public Properties

        #region Enumerations
        enum FieldIndicies : int
        {
            MessageRetries = 5,
            HostPort = 6,
            ResponseTime = 7,
            PortConnected = 8,
            HostAddress = 9
        }
        #endregion Enumerations
    }

    /// <summary>
    /// Represents UDP/Internet Protocol (IP) on Ethernet configuration object.
    /// </summary>
    public sealed class UdpIPProtocolOnEthernet : NetworkPortParameters
    {
        #region Constants

        /// <summary>
        /// Specifies the link block byte size.
        /// </summary>
        public const int LinkBlockSize = 19;

        /// <summary>
        /// Specifies the block size.
        /// </summary>
        public const int BlockSize = 77;

        #endregion Constants

        #region Constructor
        /// <summary>
        /// Initializes UdpIPProtocolOnEthernet.
        /// </summary>
        public UdpIPProtocolOnEthernet() : this(new Byte[BlockSize], true)
        {
        }

        /// <summary>
        /// Initializes UdpIPProtocolOnEthernet configuration object with the specified data.
        /// </summary>
        /// <param name="configurationData">Specifies the configuration data.</param>
        /// <param name="initializeData">Specifies whether to initialize the data.</param>
        public UdpIPProtocolOnEthernet(byte[] configurationData, bool initializeData) :
            base(ConfigurationType.UdpIPProtocolOnEthernet, configurationData, LinkBlockSize,
            Zendenex.CommonUse.LinkProtocol.UdpIPProtocolOnEthernet, initializeData)
        {
            // Longer arrays are accepted. Only at least BlockSize bytes are required, because the
            // highest field used is byte 76.
            if (configurationData.Length < BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", " at least " + BlockSize + " bytes are expected");
        }

        #endregion Constructor

        #region Private

        // Get the value in the configuration field.
        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        // Maps a value to its one-bit field.
        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        // Set the field to a value.
        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        // Maps a bit configuration to its field.
        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }
        #endregion Private

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating wheter to enable signal quality error checking.
        /// </summary>
        public bool EnableSignalQualityError
        {
            // The getters add AdjustLinkSize to the field index before reading.
            get => getBoolField(FieldIndicies.EnableSignalQualityError + AdjustLinkSize, FieldMasks.EnableSignalQualityError);
            set => setBoolField(FieldIndicies.EnableSignalQualityError, value, FieldMasks.EnableSignalQualityError);
        }

        /// <summary>
        /// Gets or sets a value indicating whether to enable full-duplex operations.
        /// </summary>
        public bool EnableFullDuplex
        {
            get => getBoolField(FieldIndicies.EnableFullDuplex + AdjustLinkSize, FieldMasks.EnableFullDuplex);
            set => setBoolField(FieldIndicies.EnableSignalQualityError, value, FieldMasks.EnableFullDuplex);
        }

        /// <summary>
        /// Gets or sets a value indicating whether to enable heartbeat.
        /// </summary>
        public bool EnableHeartbeat
        {
            get => getBoolField(FieldIndicies.EnableHeartbeat + AdjustLinkSize, FieldMasks.EnableHeartbeat);
            set => setBoolField(FieldIndicies.EnableSignalQualityError, value, FieldMasks.EnableHeartbeat);
        }

        /// <summary>
        /// Gets or sets a value indicating whether to enable promiscuous mode.
        /// </summary>
        public bool EnablePromiscuousMode
        {
            get => getBoolField(FieldIndicies.EnablePromiscuousMode + AdjustLinkSize, FieldMasks.EnablePromiscuousMode);
            set => setBoolField(FieldIndicies.EnableSignalQualityError, value, FieldMasks.EnablePromiscuousMode);
        }

        /// <summary>
        /// Gets or sets a value indicating whether to enable test operation.
        /// </summary>
        public bool EnableTestOperation
        {
            get => getBoolField(FieldIndicies.EnableTestOperation + AdjustLinkSize, FieldMasks.EnableTestOperation);
            set => setBoolField(FieldIndicies.EnableSignalQualityError, value, FieldMasks.EnableTestOperation);
        }

        /// <summary>
        /// Gets or sets the persistence on collision in 4-bit slot times.
        /// </summary>
        public int Persistence
        {
            get => getField(FieldIndicies.Persistence + AdjustLinkSize);
            set => setField(FieldIndicies.Persistence, (byte)value);
        }

        /// <summary>
        /// Gets or sets the buffer size in line block packet buffer (LBPB) size of the reply.
        /// </summary>
        public int BufferSize
        {
            get => getField(FieldIndicies.BufferSize + AdjustLinkSize);
            set => setField(FieldIndicies.BufferSize, (byte)value);
        }

        /// <summary>
        /// Gets or sets the Serial Communication Controller reset time (seconds).
        /// </summary>
        public int SerialCommunicationControllerResetTime
        {
            get => getField(FieldIndicies.SerialCommControllerResetTime + AdjustLinkSize);
            set => setField(FieldIndicies.SerialCommControllerResetTime, (byte)value);
        }

        #endregion Public Properties
        #region Enumerations
        enum FieldIndicies : int
        {
            /// <summary>
            /// Byte 73 carries five independent flags, selected by FieldMasks.
            /// </summary>
            PreviousLink = 72,
            EnableSignalQualityError = 73,
            EnableFullDuplex = 73,
            EnableHeartbeat = 73,
            EnablePromiscuousMode = 73,
            EnableTestOperation = 73,
            Persistence = 74,
            BufferSize = 75,
            SerialCommControllerResetTime = 76
        }

        /// <summary>
        /// Each flag is a distinct bit, so they can be set together in byte 73 without overlap.
        /// </summary>
        enum FieldMasks : int
        {
            EnableSignalQualityError = 0b0000_0001,
            EnableFullDuplex = 0b0000_0010,
            EnableHeartbeat = 0b0000_0100,
            EnablePromiscuousMode = 0b0000_1000,
            EnableTestOperation = 0b0001_0000
        }
        #endregion Enumerations
    }
}
