namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    using System.Collections.Generic;
    using System.Threading;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Matches a base station's response to a request to the ETS request it's associated with.
    /// </summary>
    internal class CommandResponseMatcher
    {
        /// <summary>
        /// Guards commandLookup, which outgoing and incoming traffic may touch from different
        /// threads.
        /// </summary>
        private readonly ReaderWriterLock lookupLock = new ReaderWriterLock();

        private readonly Dictionary<LogicalAddress, BaseStationCommandData> commandLookup =
            new Dictionary<LogicalAddress, BaseStationCommandData>();

        /// <summary>
        /// Only RTU commands sent through the base station are remembered. Any other message leaves
        /// the lookup unchanged.
        /// </summary>
        public void ProcessOutgoingCommand(Message message)
        {
            if (message is BaseStationRtuCommand command)
            {
                // Track the RTU number and sequence to later match the response
                this.lookupLock.AcquireWriterLock(Timeout.Infinite);
                try
                {
                    // Due to a defect in base station firmware version 1.8.7, when an exception occurs during command processing,
                    // the exception response is sent on the wrong sequence number. To accomodate this defect we ensure
                    // that command look up list never has more than 1 entry
                    this.commandLookup.Clear();
                    // The lookup is keyed by the target address, and an incoming response matches
                    // only when its source address equals that key. Because of the Clear above,
                    // Add cannot meet a duplicate key.
                    this.commandLookup.Add(
                        command.LogicalTargetAddress,
                        new BaseStationCommandData
                        {
                            RtuNumber = command.RtuNumber,
                            SequenceNumber = command.SequenceNumber,
                            UniqueId = message.UniqueId
                        });
                }
                finally
                {
                    this.lookupLock.ReleaseWriterLock();
                }
            }
        }

        /// <summary>
        /// A response is rewritten only when a command for its source address is still held. After
        /// the rewrite that entry is removed, so a second response from the same address passes
        /// through unchanged.
        /// </summary>
        public void ProcessIncomingResponse(Message message)
        {
            // We only need to correlate responses to commands for RTU commands
            if (message.Type == MessageType.Response && message.LogicalSourceAddress.IsBaseStationDevice)
            {
                this.lookupLock.AcquireWriterLock(Timeout.Infinite);
                try
                {
                    var logicalSourceAddress = message.LogicalSourceAddress;
                    if (this.commandLookup.TryGetValue(logicalSourceAddress, out var value) &&
                        message is ResponseMessage responseMessage)
                    {
                        // The entry is removed below. The writer lock is already held, so this
                        // upgrade only nests it and the lookup cannot change before this
                        // returns.
                        this.lookupLock.UpgradeToWriterLock(Timeout.Infinite);

                        // Rewrite the source to that of the device that the base station sent the command to 
                        responseMessage.LogicalSourceAddress = new LogicalAddress(
                            logicalSourceAddress.SystemId,
                            (uint)value.RtuNumber,
                            OpenAlveVikType.RTU,
                            (ushort)DeviceId.ApplicationService);

                        // Rewrite the response sequence number to match the original request
                        responseMessage.ResponseSequenceNumber = value.SequenceNumber;

                        // Rewrite the unique ID to match the original request
                        responseMessage.UniqueId = value.UniqueId;

                        // We've dealt with the response from this RTU and no longer need to correlate now
                        this.commandLookup.Remove(logicalSourceAddress);
                    }
                }
                finally
                {
                    // ReleaseLock frees the lock at any level, so it covers both the writer lock
                    // and the nested level added by the upgrade.
                    this.lookupLock.ReleaseLock();
                }
            }
        }
    }
}
