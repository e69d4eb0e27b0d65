/*
 * Defines three enums of named choices, each member's value counting up from zero.
 */
namespace CALRIVEX.Lib.RegistryAccess
{
    public enum H264DecodeTypeSetting
    {
        software,
        hardware
    }

    public enum DownloadFormat
    {
        N3R,
        MP4
    }

    public enum VEDispPos
    {
        UL,
        UR,
        UM,
    }
}
