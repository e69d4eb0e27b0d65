namespace Solrovia.Messaging
{
    /// <summary>
    /// How critical a subscriber of the message bus is. Unassigned (0) is the level of a
    /// connection that has not been given one; the bus keeps a deeper queue for any subscriber
    /// that is not NonCritical.
    /// </summary>
    public enum CriticalLevel
    {
        Unassigned = 0,
        NonCritical,
        Normal,
        MediumCriticality
    }
}
