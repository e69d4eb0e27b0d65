// Stand-in for the HASP dongle (a USB protection key) whose serial number the configuration tool stamps on a
// control unit before a download. No dongle can be had here: the stand-in always reports that none is plugged in.
namespace BRARINIA.ZENRELIA
{
    public static class Hasp
    {
        /// <summary>
        /// Serial number of the plugged-in dongle; an empty string when there is none.
        /// </summary>
        public static string GetSerialNumber()
        {
            return string.Empty;
        }
    }
}
