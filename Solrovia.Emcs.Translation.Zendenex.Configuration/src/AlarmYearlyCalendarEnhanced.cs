using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Defines the available fields for the configuration page.
    /// </summary>
    public sealed class AlarmYearlyCalendarEnhanced : AlarmYearlyCalendarBase
    {
        /// <summary>
        /// Specifies the size, in bytes, of the total block.
        /// </summary>
        public const int BlockSize = 52;

        /// <summary>
        /// Specifies the identifier for this block.
        /// </summary>
        public const string Identifier = "RA109";

        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmYearlyCalendarEnhanced"/> class.
        /// </summary>
        public AlarmYearlyCalendarEnhanced() : this(new byte[BlockSize])
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmYearlyCalendarEnhanced"/> class.
        /// </summary>
        /// <param name="configurationData">Sets the contents of this block using the supplied configuration data.</param>
        public AlarmYearlyCalendarEnhanced(byte[] configurationData) : base(configurationData)
        {
            // The null check runs after the base constructor has been given the array.
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");
            // Requires exactly 52 bytes. The area calendar bits occupy the last four bytes, 48 to
            // 51.
            if (configurationData.Length != BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", BlockSize + " bytes are expected");
        }

        #endregion

        #region Getter and Setter Functions

        /// <summary>
        /// Bit index 0 to 31 counted from the offset byte.
        /// </summary>
        private bool getBit(int index, int offset)
        {
            return GetBit(index, offset);
        }

        /// <summary>
        /// Sets or clears one bit. Callers keep the index within four bytes of the offset.
        /// </summary>
        private void setBit(int index, bool value, int offset)
        {
            SetBit(index, value, offset);
        }

        #endregion

        /// <summary>
        /// Sets the specified area to use the user calendar.
        /// </summary>
        /// <param name="area">A specific area to enable the user calendar for.</param>
        /// <param name="useCalendar">Set to True to use a user calendar on the specified area.</param>
        public override void SetAreaToUserCalendar(int area, bool useCalendar)
        {
            // Areas 1 to 32 map to bits 0 to 31 starting at byte 48.
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            // With 32 bits (four bytes) from byte 48, the last byte used is 51, which is BlockSize
            // - 1.
            int offset = 48;
            setBit(area - 1, useCalendar, offset);
        }

        /// <summary>
        /// Gets a value indicating whether the specified area is using the user calendar.
        /// </summary>
        /// <param name="area">The specified area to retrieve information for.</param>
        /// <returns>A value indicating whether the specified area is using the user calendar.</returns>
        public override bool GetAreaToUseCalendar(int area)
        {
            // Same range and bit mapping as SetAreaToUserCalendar.
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            int offset = 48;
            // Example: area 9 is bit 8, which is the lowest bit position of byte 49 if bits count
            // upward from byte 48.
            return getBit(area - 1, offset);
        }
    }
}
