namespace Solrovia.Emcs.MessageLogger
{
    using Solrovia.Diagnostics;

    /// <summary>
    /// The message logger's names for its event ids.
    /// </summary>
    internal static class LoggerEvents
    {
        public const EventId LoggerOverloadedSuicide = EventId.SqlLoggerExceededLimitOfDatabaseWriteAttempts;

        public const EventId MissingConnectionString = EventId.ConnectionStringSectionMissing;
    }
}
