using System;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    ///   Alarm Yearly Calendar Configuration Class.
    /// </summary>
    /// <remarks>
    ///     This class represents a 'RA9' configuration type.
    /// </remarks>
    public sealed class AlarmYearlyCalendar : AlarmYearlyCalendarBase
    {
        #region Constants
        /// <summary>
        ///     Identifies that the class represents this configuration.
        /// </summary>
        public const string Identifier = "RA9";
        #endregion

        #region Constructors
        /// <summary>
        ///     Create a new instance.
        /// </summary>
        public AlarmYearlyCalendar()
            : this(new byte[48])
        {
        }

        /// <summary>
        ///     Create a new instance of an AlarmYearlyCalendar based on existing configuration data.
        /// </summary>
        /// <param name="configurationData">
        /// Array containing configuration data.
        /// This array's length must be the size of this configuration type.
        /// </param>
        public AlarmYearlyCalendar(byte[] configurationData)
            : base(configurationData)
        {
            if (configurationData == null) throw new ArgumentNullException("configurationData");
            // The block must be exactly 48 bytes, which is also the size the parameterless
            // constructor allocates.
            if (configurationData.Length != 48) throw new ArgumentOutOfRangeException("configurationData", 48.ToString() + " bytes are expected");
        }
        #endregion

        #region Public Methods
        /// <summary>
        ///     Sets a value that determines if the specifed area uses the alarm yearly 
        ///     or the user access yearly calendar.
        /// </summary>
        /// <param name="area">The area in question.</param>
        /// <param name="useCalendar">
        ///     True if the specified area uses the alarm yearly calendar otherwise false.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        ///   Thrown whenever an argument is out of range.
        /// </exception>
        public override void SetAreaToUserCalendar(int area, bool useCalendar)
        {
            if ((area < 1) || (area > 8)) throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            // Each area has a 4-byte group, and its flag is in the last byte of that group. For
            // example, area 1 uses byte 3 and area 8 uses byte 31.
            int offset = (area * 4) - 1;
            // The bit is stored inverted, so a set 0x80 bit means the area does not use the alarm
            // yearly calendar. An all-zero block therefore puts every area on that calendar. Only
            // bit 0x80 of the byte changes.
            SetBooleanField(offset, !useCalendar, 0x80);
        }

        /// <summary>
        ///     Gets a value that determines if the specifed area uses the alarm yearly 
        ///     or the user access yearly calendar.
        /// </summary>
        /// <param name="area">The area in question.</param>
        /// <returns>
        ///     True if the specified area uses the alarm yearly calendar otherwise false.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        ///   Thrown whenever an argument is out of range.
        /// </exception>
        public override bool GetAreaToUseCalendar(int area)
        {
            if ((area < 1) || (area > 8)) throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            int offset = (area * 4) - 1;
            // This is inverted to match the setter, so a clear bit reads as true.
            return !GetBooleanField(offset, 0x80);
        }
        #endregion
    }
}
