namespace Solrovia.Emcs.ProtocolService
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;

    using Solrovia.Emcs.MessageBus;
    using Solrovia.Emcs.MessageBus.Enums;

    /// <summary>
    /// The interface to the message bus proxy object.
    /// </summary>
    public interface IMessageBusProxy : IEventService, IDisposable
    {
        /// <summary>
        /// Returns if the message bus is running or not.
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        ///     Flags that holds true if the pipe manager is online
        /// </summary>
        /// <returns>True if working, false otherwise.</returns>
        bool CheckIfMessageBusIsOnline();

        /// <summary>
        ///  This may be used by the implementation to restart the bus connection and subscriber lists if and when the bus system goes down
        /// </summary>
        void RestartBusConnection();
        
        /// <summary>
        ///     Send a command to another service on the point to point line.
        /// </summary>
        /// <param name="command">
        ///     The remote service command to carry out.
        /// </param>
        /// <param name="oneWay">
        /// Value that indicates whether to waiting for a response or not.
        /// </param>
        /// <param name="parameters">The parameters to supply remotely.</param>
        /// <returns>The status response from the other service.</returns>
        byte[] ExecuteCommand(MethodName command, bool oneWay, params object[] parameters);

        /// <summary>
        /// Send a command to another service on the point to point line, this will block here and wait for a reply until timeout.
        /// </summary>
        /// <typeparam name="T">The return type of the other command. Should match, although this is not enforced.</typeparam>
        /// <param name="command">
        /// The remote service command to carry out.
        /// </param>
        /// <param name="oneWay">
        /// Value that indicates whether to waiting for a response or not.
        /// </param>
        /// <param name="parameters">
        /// The parameters to supply remotely.</param>
        /// <returns>The object that was returned by the remote path.</returns>
        T ExecuteCommand<T>(MethodName command, bool oneWay, params object[] parameters);

        /// <summary>
        /// Requests and retrieves a dictionary of the topics that have subscribers.
        /// </summary>
        /// <returns>
        /// The list of node subscribers.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", 
            Justification = "This interface needs to be reviewed later. Probably spin off into separate structure.")]
        IDictionary<string, IList<string>> RequestSubscribersFromBus();

        /// <summary>
        /// Occurs when the bus system goes offline.
        /// </summary>
        event EventHandler<EventArgs> OnOffline;

        /// <summary>
        /// Start the message bus server.
        /// </summary>
        void Start();

        /// <summary>
        /// Stop the message bus server.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Stop", 
            Justification = "Too much to change.")]
        void Stop();
    }
}
