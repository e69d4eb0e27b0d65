namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Levels rise from 1 to 3, and None (0) is what an unset field holds.
    /// </summary>
    public enum PrinterSecurityLevel
    {
        None = 0,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3
    }
}
