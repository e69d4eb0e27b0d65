namespace Solrovia.Diagnostics.Messages.Enums
{
    using Levels = Solrovia.Messaging.Enums.EventLevelType;

    /// <summary>
    /// The event levels under the name the controller event types give them: each is the member of
    /// the same name of <see cref="Solrovia.Messaging.Enums.EventLevelType"/>, which
    /// EventLevelAttribute takes.
    /// </summary>
    public static class EventLevelType
    {
        public const Levels None = Levels.None;
        public const Levels Good = Levels.Good;
        public const Levels Info = Levels.Info;
        public const Levels Warning = Levels.Warning;
        public const Levels Alarm = Levels.Alarm;
        public const Levels Fail = Levels.Fail;
    }
}
