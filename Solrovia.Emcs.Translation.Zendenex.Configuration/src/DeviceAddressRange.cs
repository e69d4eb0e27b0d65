/*
 * Device address ranges as sequential codes from 0 to 23; the first eight follow a fixed step and
 * the rest are named one by one.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum DeviceAddressRange
    {
        /// <summary>
        /// Each of the first eight codes names a block of 32 addresses: code n covers 32n+1 to
        /// 32n+32, so Range97To128 is code 3 (3 × 32 + 1 = 97).
        /// </summary>
        Range1To32 = 0x00,
        Range33To64 = 0x01,
        Range65To96 = 0x02,
        Range97To128 = 0x03,
        Range129To160 = 0x04,
        Range161To192 = 0x05,
        Range193To224 = 0x06,
        Range225To256 = 0x07,
        // Names the translation configuration (066) uses.
        DEVICE_1_TO_5 = 8,
        /// <summary>
        /// DEVICE_1_TO_5, just above, starts the later names at 8, and each takes the next code, up
        /// to Cerberus256 and Cerberus512 at 22 and 23.
        /// </summary>
        DEVICE_1_TO_6 = 9,
        DEVICE_1_TO_7 = 10,
        DEVICE_1_TO_8 = 11,
        DEVICE_6_TO_8 = 12,
        DEVICE_11_TO_16 = 13,
        DEVICE_31_TO_47 = 14,
        DEVICE_41_TO_59 = 15,
        Eight = 16,
        Sixtyfour = 17,
        OneTwentyEight = 18,
        ThreeHundredEightyFour = 19,
        JandSOneZeroZero = 20,
        JandSTwoZeroZero = 21,
        Cerberus256 = 22,
        Cerberus512 = 23,
    }
}
