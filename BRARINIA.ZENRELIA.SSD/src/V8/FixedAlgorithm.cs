using BRARINIA.ZENRELIA.Types;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V8
{
    /// <summary>
    /// Three bytes, the smallest union member. Bytes beyond HeavyAlarmLevel belong to other views.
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
