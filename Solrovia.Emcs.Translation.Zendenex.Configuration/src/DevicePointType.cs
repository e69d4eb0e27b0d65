/*
 * Kinds of device point, numbered 0 to 13.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum DevicePointType
    {
        Input = 0x00, // Alarm point
        Output = 0x01,
        Camera = 0x02, // DEPRECATED
        CctvCamera = 0x03,
        AnalogInput = 0x04,
        PulseCounterInput = 0x05,
        Spare1 = 6, // cpc 3.0
        Spare2 = 7, // cpc 3.0
        // Names the translation configuration (066) uses.
        SupervisedInput = 8,
        /// <summary>
        /// The later names, from SupervisedInput (8) to 13, share no values with similar earlier
        /// names: AnalogueInput is 10 while AnalogInput is 4, and PulseCounter is 12 while
        /// PulseCounterInput is 5.
        /// </summary>
        UnsupervisedBinaryOutput = 9,
        AnalogueInput = 10,
        ClosedTVCyrrus = 11,
        PulseCounter = 12,
        ClosedTVCamera = 13,
    }
}
