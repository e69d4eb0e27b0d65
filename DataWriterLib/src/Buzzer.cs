using System.Runtime.InteropServices;

namespace DataWriterLib
{
    public static class Buzzer
    {
        [DllImport("Kernel32.dll", EntryPoint = "Beep")]
        private static extern bool beep(int frequency, int duration);

        /// <summary>
        ///     Plays the specified sound
        /// </summary>
        /// <param name="frequency">higher = higher pitch</param>
        /// <param name="duration">length of sound in milliseconds</param>
        public static bool Beep(int frequency, int duration)
        {
            // Frequency in hertz and duration in milliseconds go unchanged to the Windows Beep
            // function, which reports success through its return value.
            return beep(frequency, duration);
        }
    }
}
