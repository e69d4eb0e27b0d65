namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Positional values with CardOnly = 0. These do not match Reader8001ScheduleLevel.
    /// </summary>
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum Reader8003ScheduleLevel
    {
        CardOnly,
        Unlocked,
        Blocked,
        CardAndPin,
        PinOrCard
    }
}
