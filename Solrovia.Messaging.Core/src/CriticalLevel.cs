namespace Solrovia.Messaging
{
    /// <summary>
    /// How critical a subscriber of the message bus is. Its members are added with the classes that
    /// name them.
    /// </summary>
    public enum CriticalLevel
    {
    }
}
