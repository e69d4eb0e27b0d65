namespace Solrovia.Messaging
{
    /// <summary>
    /// The external application names of the first priority, as ExternalApplicationUse takes them.
    /// </summary>
    public static class PrimaryExternalApplications
    {
        public const string Unison = "Unison.P1";
    }

    /// <summary>
    /// The external application names of the second priority.
    /// </summary>
    public static class SecondaryExternalApplications
    {
        public const string Unison = "Unison.P2";
    }
}
