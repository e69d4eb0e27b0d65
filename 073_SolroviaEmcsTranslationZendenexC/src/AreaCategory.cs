namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Stored as a plain integer code; None is 0.
    /// </summary>
    public enum AreaCategory
    {
        None = 0,
        SupervisedAccess = 1,
        DualEntryArea = 2,
        SupervisedDualEntry = 3,
        LimitedCountArea = 4,
    }
}
