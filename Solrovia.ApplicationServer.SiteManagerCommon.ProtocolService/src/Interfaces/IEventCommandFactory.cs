using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Interfaces
{
    /// <summary>
    /// Each created command reports through three separate callbacks: completion, error and
    /// timeout.
    /// </summary>
    public interface IEventCommandFactory
    {
        /// <summary>
        /// log onto a controller.
        /// </summary>
        /// <param name="callbackOnCompleted">call back instance for completion event.</param>
        /// <param name="callbackOnError">call back instance for error event.</param>
        /// <param name="callbackOnTimeout">call back instance for time out event.</param>
        /// <param name="sourceAddress">The source address.</param>
        /// <param name="destinationAddress">The destination address.</param>
        /// <param name="objectId">The requester/operator id.</param>
        /// <returns>An instance implemented <see cref="IEventCommand"/> interface.</returns>
        IEventCommand CreateLogOnCommand(
            IEventCallback callbackOnCompleted, 
            IEventCallback callbackOnError,
            IEventCallback callbackOnTimeout,
            LogicalAddress sourceAddress,
            LogicalAddress destinationAddress,
            ushort objectId);

        /// <summary>
        /// Execute the full upload of controller configuration.
        /// </summary>
        /// <param name="callbackOnCompleted">call back instance for completion event.</param>
        /// <param name="callbackOnError">call back instance for error event.</param>
        /// <param name="callbackOnTimeout">call back instance for time out event.</param>
        /// <param name="sourceAddress">The source address.</param>
        /// <param name="destinationAddress">The destination address.</param>
        /// <returns>An instance implemented <see cref="IEventCommand"/> interface.</returns>
        IEventCommand CreateControllerConfigurationFullUploadCommand(
            IEventCallback callbackOnCompleted,
            IEventCallback callbackOnError,
            IEventCallback callbackOnTimeout,
            LogicalAddress sourceAddress,
            LogicalAddress destinationAddress);   
    }
}
