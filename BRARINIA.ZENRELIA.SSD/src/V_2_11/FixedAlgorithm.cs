using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V_2_11
{
    /// <summary>
    /// Three bytes. The remaining union bytes belong to the other views.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct FixedAlgorithm
    {
        /// <summary>Pre-alarm level for the algorithm.</summary>
        public byte PreAlarmLevel;
        /// <summary>Alarm level for the algorithm.</summary>
        public byte AlarmLevel;
        /// <summary>Heavy alarm level.</summary>
        public byte HeavyAlarmLevel;
    }
}
