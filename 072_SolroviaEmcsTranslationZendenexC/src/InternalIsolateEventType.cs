namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// How a point was isolated: bits 6 and 7 of the alarm type byte of an internal point isolate
    /// or deisolate event (values 0 to 3). The events read and write the value as it is.
    /// </summary>
    public enum InternalIsolateEventType
    {
    }
}
