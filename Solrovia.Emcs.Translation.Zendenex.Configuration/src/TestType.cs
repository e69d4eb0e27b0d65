namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// None (0) means no self-test is configured.
    /// </summary>
    public enum TestType
    {
        None = 0,
        SelfTestWhileInactive = 1,
        SelfTestUsingOutput = 2,
        SelfTestOnDay = 3,

        // Names the site manager (039) uses.
        TimedTamperTest = 4,
        ToggleUsingOutput = 5,
        // Names the translation configuration (066) uses.
        SolroviaTest = 6,
    }
}
