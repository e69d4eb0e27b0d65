namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// None (0) means no priority is assigned; higher numbers rank lower, with Backup last.
    /// </summary>
    public enum PortPriority
    {
        None = 0,
        Primary = 1,
        Secondary = 2,
        Tertiary = 3,
        Backup = 4,

        // The dialup parameters name the first three priorities so.
        First = Primary,
        Second = Secondary,
        Third = Tertiary,

        // Names the site manager (039, 040) uses.
        Standard = 5,
        Background = 6,
        HighPerformance = 7,
        Mux = 8,
        High = 9,
        Medium = 10,
        Normal = 11,
        Low = 12,
    }
}
