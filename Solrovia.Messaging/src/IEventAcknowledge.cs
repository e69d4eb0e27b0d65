namespace Solrovia.Messaging
{
    /// <summary>
    /// Marks the response that acknowledges an event (the logger's acknowledgement).
    /// </summary>
    public interface IEventAcknowledge
    {
    }
}
