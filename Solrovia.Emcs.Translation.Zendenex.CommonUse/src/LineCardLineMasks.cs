namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    using System;

    /// <summary>
    /// The lines of a line card allocated to an RTU account, one bit a line. The commands and
    /// responses carry the byte as it is.
    /// </summary>
    [Flags]
    public enum LineCardLineMasks
    {
    }
}
