namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Valid for CPC 2.4 and above
    /// </summary>
    public enum Holiday
    {
        /// <summary>
        /// Holiday One is stored as 0.
        /// </summary>
        One = 0x00,
        Two = 0x01,
        Three = 0x02,
        // Names the translation configuration (066) uses.
        HolidayOne = 3,
        HolidayTwo = 4,
        HolidayThree = 5,
    }
}
