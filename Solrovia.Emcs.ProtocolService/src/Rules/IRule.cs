namespace Solrovia.Emcs.ProtocolService.Rules
{
    using System.Collections.Generic;

    using Solrovia.Messaging;

    /// <summary>
    /// Rule based on data coming from the device and DBMS.
    /// </summary>
    public interface IRule
    {
        /// <summary>
        /// Enforce rule in case there is no reply from the device.
        /// </summary>
        /// <param name="message">Incoming message from the device.</param>
        /// <returns>Outgoing messages to the device.</returns>
        ICollection<Message> ProcessMessage(Message message);
    }
}
