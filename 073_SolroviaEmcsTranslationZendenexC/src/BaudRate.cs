namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// The stored byte is an index, not the rate itself; Rate9600 is stored as 0x07.
    /// </summary>
    public enum BaudRate
    {
        Rate25 = 0x00,
        Rate300 = 0x01,
        Rate600 = 0x02,
        Rate1200 = 0x03,
        Rate2400 = 0x04,
        Rate4800 = 0x05,
        Rate7200 = 0x06,
        Rate9600 = 0x07,
        Rate14400 = 0x08,
        Rate19200 = 0x09,
        Rate28800 = 0x0A,
        Rate38400 = 0x0B,
        Rate56000 = 0x0C,
        Rate57600 = 0x0D,
        Rate64000 = 0x0E,
        Rate115200 = 0x0F,
        Rate128000 = 0x10,
        Rate256000 = 0x11,
        Rate1024000 = 0x12,
        Rate2048000 = 0x13,
        /// <summary>
        /// Undefined is 0xFF instead of 0, so a zeroed field decodes as Rate25.
        /// </summary>
        Undefined = 0xFF,
    }
}
