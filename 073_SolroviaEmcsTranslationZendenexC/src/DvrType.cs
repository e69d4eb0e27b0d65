namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Vendor code stored as a byte.
    /// </summary>
    public enum DvrType
    {
        Pelco = 0x00,
        DedicatedMicro = 0x01,
    }
}
