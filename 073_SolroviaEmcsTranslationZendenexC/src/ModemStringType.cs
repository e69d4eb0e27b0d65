namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// None is 0 and Default is 3.
    /// </summary>
    public enum ModemStringType
    {
        None = 0,
        String1 = 1,
        String2 = 2,
        Default = 3,
    }
}
