namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Defines the type of message.
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Event message type.
        /// </summary>
        Event = 0,

        /// <summary>
        /// Command message type.
        /// </summary>
        Command = 1,

        /// <summary>
        /// Response message type.
        /// </summary>
        Response = 2,

        /// <summary>
        /// System message type.
        /// </summary>
        System = 3,

        // Names the Zendenex translators (077) use.
        Alarm = 4,
    }
}
