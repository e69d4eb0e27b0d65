/*
 * Names device address ranges. Values 0 to 7 cover addresses 1 to 256, mostly in blocks of 32, and
 * values 8 to 23 add further range and capacity names. Each member has its own value, so no two
 * names convert to the same number.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
    public enum DeviceAddressRange
    {
        From1To32 = 0,
        From33To64 = 1,
        From65To92 = 2,
        From93To128 = 3,
        From129To160 = 4,
        From161To192 = 5,
        From193To224 = 6,
        From225To256 = 7,
        // Names the translation configuration (066) uses.
        Device_1_To_5 = 8,
        Device_1_To_6 = 9,
        Device_1_To_7 = 10,
        Device_1_To_8 = 11,
        Device_6_To_8 = 12,
        Device_11_To_16 = 13,
        Device_31_To_47 = 14,
        Device_41_To_59 = 15,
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
