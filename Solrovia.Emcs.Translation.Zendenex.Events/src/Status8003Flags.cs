namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// A flags enum: test the bit with a mask rather than by equality, since other bits may also be
    /// set.
    /// </summary>
    [System.Flags]
    public enum Status8003Flags 
    {
        None = 0x00,
        LastStatusPacket = 1 << 0,

        // Names the Zendenex translators (077) use.
        LastPacket = 2,
    }
}
