/*
 * Holds factory default thresholds as uint constants in twelve groups of five. There is one group
 * for each combination of L, N or H, 15 or 35, and 3304 or 3316, and each group gives pre-alarm,
 * alarm, heavy alarm, smouldering and maximum step. The class has no state and nothing besides
 * these fields, so callers only read them. Because they are const, their values are copied into
 * each assembly that reads them when that assembly is compiled, so a changed default only reaches
 * it after a rebuild.
 */
using BRARINIA.ZENRELIA.G3;

namespace BRARINIA.ZENRELIA.G3
{
    /// <summary>
    /// Used for backwards compability.
    /// </summary>
    public class AlgorithmConstants
    {
        /// <summary>
        /// Default values from doc G3-00335 (Version 3.4). Last row in Table 54, Factory values
        /// </summary>
        public const uint DEFAULT_VALUE_L15_3304_PREALARM = 26;
        /// <summary>
        /// In every group smouldering is below pre-alarm, pre-alarm is below alarm and alarm is
        /// below heavy alarm, as here: 18 &lt; 26 &lt; 36 &lt; 150.
        /// </summary>
        public const uint DEFAULT_VALUE_L15_3304_ALARM = 36;
        /// <summary>
        /// Heavy alarm depends only on the 3304 or 3316 part: it is 150 in each 3304 group and 120
        /// in each 3316 group, whatever the letter or the 15 or 35.
        /// </summary>
        public const uint DEFAULT_VALUE_L15_3304_HEAVYALARM = 150;
        public const uint DEFAULT_VALUE_L15_3304_SMOULDERING = 18;
        /// <summary>
        /// Maximum step is the only value that differs between the 15 and 35 groups of one letter
        /// and part number, and the 35 value is always the smaller one: 14 here against 6 for L35
        /// 3304.
        /// </summary>
        public const uint DEFAULT_VALUE_L15_3304_MAXIMUMSTEP = 14;

        public const uint DEFAULT_VALUE_L15_3316_PREALARM = 26;
        public const uint DEFAULT_VALUE_L15_3316_ALARM = 36;
        public const uint DEFAULT_VALUE_L15_3316_HEAVYALARM = 120;
        public const uint DEFAULT_VALUE_L15_3316_SMOULDERING = 18;
        public const uint DEFAULT_VALUE_L15_3316_MAXIMUMSTEP = 12;

        public const uint DEFAULT_VALUE_L35_3304_PREALARM = 26;
        public const uint DEFAULT_VALUE_L35_3304_ALARM = 36;
        public const uint DEFAULT_VALUE_L35_3304_HEAVYALARM = 150;
        public const uint DEFAULT_VALUE_L35_3304_SMOULDERING = 18;
        public const uint DEFAULT_VALUE_L35_3304_MAXIMUMSTEP = 6;
        
        public const uint DEFAULT_VALUE_L35_3316_PREALARM = 26;
        public const uint DEFAULT_VALUE_L35_3316_ALARM = 36;
        public const uint DEFAULT_VALUE_L35_3316_HEAVYALARM = 120;
        public const uint DEFAULT_VALUE_L35_3316_SMOULDERING = 18;
        public const uint DEFAULT_VALUE_L35_3316_MAXIMUMSTEP = 4;

        /// <summary>
        /// The letter alone sets pre-alarm, alarm and smouldering. N uses 22, 30 and 15, which lie
        /// between L's 26, 36 and 18 and H's 18, 24 and 12.
        /// </summary>
        public const uint DEFAULT_VALUE_N15_3304_PREALARM = 22;
        public const uint DEFAULT_VALUE_N15_3304_ALARM = 30;
        public const uint DEFAULT_VALUE_N15_3304_HEAVYALARM = 150;
        public const uint DEFAULT_VALUE_N15_3304_SMOULDERING = 15;
        public const uint DEFAULT_VALUE_N15_3304_MAXIMUMSTEP = 11;

        public const uint DEFAULT_VALUE_N15_3316_PREALARM = 22;
        public const uint DEFAULT_VALUE_N15_3316_ALARM = 30;
        public const uint DEFAULT_VALUE_N15_3316_HEAVYALARM = 120;
        public const uint DEFAULT_VALUE_N15_3316_SMOULDERING = 15;
        public const uint DEFAULT_VALUE_N15_3316_MAXIMUMSTEP = 10;

        public const uint DEFAULT_VALUE_N35_3304_PREALARM = 22;
        public const uint DEFAULT_VALUE_N35_3304_ALARM = 30;
        public const uint DEFAULT_VALUE_N35_3304_HEAVYALARM = 150;
        public const uint DEFAULT_VALUE_N35_3304_SMOULDERING = 15;
        public const uint DEFAULT_VALUE_N35_3304_MAXIMUMSTEP = 5;

        public const uint DEFAULT_VALUE_N35_3316_PREALARM = 22;
        public const uint DEFAULT_VALUE_N35_3316_ALARM = 30;
        public const uint DEFAULT_VALUE_N35_3316_HEAVYALARM = 120;
        public const uint DEFAULT_VALUE_N35_3316_SMOULDERING = 15;
        public const uint DEFAULT_VALUE_N35_3316_MAXIMUMSTEP = 4;
        
        public const uint DEFAULT_VALUE_H15_3304_PREALARM = 18;
        public const uint DEFAULT_VALUE_H15_3304_ALARM = 24;
        public const uint DEFAULT_VALUE_H15_3304_HEAVYALARM = 150;
        public const uint DEFAULT_VALUE_H15_3304_SMOULDERING = 12;
        public const uint DEFAULT_VALUE_H15_3304_MAXIMUMSTEP = 9;

        public const uint DEFAULT_VALUE_H15_3316_PREALARM = 18;
        public const uint DEFAULT_VALUE_H15_3316_ALARM = 24;
        public const uint DEFAULT_VALUE_H15_3316_HEAVYALARM = 120;
        public const uint DEFAULT_VALUE_H15_3316_SMOULDERING = 12;
        public const uint DEFAULT_VALUE_H15_3316_MAXIMUMSTEP = 8;

        public const uint DEFAULT_VALUE_H35_3304_PREALARM = 18;
        public const uint DEFAULT_VALUE_H35_3304_ALARM = 24;
        public const uint DEFAULT_VALUE_H35_3304_HEAVYALARM = 150;
        public const uint DEFAULT_VALUE_H35_3304_SMOULDERING = 12;
        public const uint DEFAULT_VALUE_H35_3304_MAXIMUMSTEP = 4;

        public const uint DEFAULT_VALUE_H35_3316_PREALARM = 18;
        public const uint DEFAULT_VALUE_H35_3316_ALARM = 24;
        public const uint DEFAULT_VALUE_H35_3316_HEAVYALARM = 120;
        public const uint DEFAULT_VALUE_H35_3316_SMOULDERING = 12;
        /// <summary>
        /// H35 is the only pair where 3304 and 3316 share a maximum step (4 and 4); in the other
        /// five pairs the 3316 value is lower by 1 or 2.
        /// </summary>
        public const uint DEFAULT_VALUE_H35_3316_MAXIMUMSTEP = 4;

    }
}
