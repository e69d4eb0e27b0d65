namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>Positions of the fields of an event's first bytes (device type, alarm type, device number).</summary>
    internal enum ZendenexEventFieldOffset
    {
        AlarmType = 1,
    }
}
