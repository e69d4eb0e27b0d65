namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// The device on a CPU card port that a network alarm is about: byte 0 of a network alarm
    /// event, which the events read and write as it is.
    /// </summary>
    public enum CpuCardPortDeviceType
    {
    }
}
