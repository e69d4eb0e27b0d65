namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// None (0) is the value of a zeroed field.
    /// </summary>
    public enum LoopOperationType
    {
        None = 0,
        Slave = 1,
        Master = 2,
    }
}
