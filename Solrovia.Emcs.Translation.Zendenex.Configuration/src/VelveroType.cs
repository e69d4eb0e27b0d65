namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Mcm is the only member and also the default value.
    /// </summary>
    public enum VelveroType
    {
        Mcm = 0,
        // Names the translation configuration (066) uses.
        SystemI = 1,
        Velvero_300A = 2,
    }
}
