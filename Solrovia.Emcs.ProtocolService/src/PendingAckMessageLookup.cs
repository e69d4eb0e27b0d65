#region Using Directives

using System;
using System.Collections.Generic;
using System.Reflection;

using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.Protocol.Translation;
using Solrovia.Messaging;

#endregion Using Directives

namespace Solrovia.Emcs.ProtocolService
{
    /// <summary>
    /// Manages a pending PacketEventCount group of event messages.
    /// Aggregates then releases a full group of PacketEventCount event messages to be sent back in an ack.
    /// </summary>
    internal sealed class PendingAckMessageLookup
    {
        #region Private Fields

        private readonly static SolroviaLogger log = SolroviaLogger.GetLogger
                                            (MethodInfo.GetCurrentMethod().DeclaringType);

        private readonly TimeSpan expiryTime;
        private readonly int maxLength;

        private DateTime lastExpiredTime;

        /// <summary>
        /// One entry per group of event messages, identified by device connection, protocol
        /// sequence id and source address. Access always goes through lock on this list.
        /// </summary>
        private readonly List<RemainingMessageCount> packetMessageCountLookup = new List<RemainingMessageCount>();

        #endregion Private Fields

        #region Public Constructors

        public PendingAckMessageLookup(TimeSpan expiryTime, int maxLength)
        {
            this.expiryTime = expiryTime;
            this.maxLength = maxLength;
            this.lastExpiredTime = DateTime.MinValue;
        }

        #endregion Public Constructors

        #region Public Properties

        public TimeSpan TimeSinceExpired
        {
            get
            {
                return DateTime.UtcNow - this.lastExpiredTime;
            }
        }

        #endregion Public Properties

        #region Public Methods

        //an incoming event should be added if it has a non-zero pakcet message count
        public void AddPendingEvent(IncomingMessage incomingMessage)
        {
            // A count of zero marks an event that is not part of a group, so it is not tracked for
            // a batched ack.
            if (incomingMessage.PacketMessageCount == 0)
                return;

            lock (this.packetMessageCountLookup)
            {
                RemainingMessageCount similarIncomingMessage = null;
                bool foundPacket = false;

                foreach (var msgCount in this.packetMessageCountLookup)
                    if (msgCount.DeviceConnectionId == incomingMessage.DeviceConnectionId
                            && msgCount.ProtocolSequenceId == incomingMessage.ProtocolSequenceId
                            && msgCount.SourceAddress == incomingMessage.SourceAddress)
                    {
                        foundPacket = true;

                        // A translation sequence number at or beyond the group's message count
                        // cannot belong to the current group. The key is treated as reused and the
                        // old group is dropped below, and the incoming message is not added.
                        if (incomingMessage.Message.TranslationSequenceNumber >= msgCount.PacketMessageCount)
                        {
                            //the same protocol sequence ID, device connection ID and source address have been recycled.
                            //setup to discard this message
                            log.Error("A protocol sequence id has been reused! The Ack will be lost.");
                            similarIncomingMessage = msgCount;
                        }
                        else
                        {
                            //add to existing pending packet
                            msgCount.AddSequenceNumber(incomingMessage.SequenceNumber, incomingMessage.Message.UniqueId, incomingMessage.Message.TranslationSequenceNumber);
                            // Each added message refreshes the group's time, so expiry counts from
                            // the latest member rather than the first.
                            msgCount.CreationTime = incomingMessage.CreationTime;
                        }
                        break;
                    }
                //if there was no match create a new entry
                if (!foundPacket)
                    if (this.packetMessageCountLookup.Count < this.maxLength)
                        this.packetMessageCountLookup.Add(
                             new RemainingMessageCount(incomingMessage.SequenceNumber, incomingMessage.Message.UniqueId,
                                                incomingMessage.Message.TranslationSequenceNumber,
                                                incomingMessage.ProtocolSequenceId,
                                                incomingMessage.DeviceConnectionId, incomingMessage.SourceAddress,
                                                incomingMessage.CreationTime,
                                                incomingMessage.PacketEventCount,
                                                incomingMessage.PacketMessageCount));
                    else
                        log.Error("PendingAckMessageLookup - packetMessageCountLookup list is full.");
                //if there is an old similar incoming message in the queue remove it.
                if (similarIncomingMessage != null)
                {
                    // Removal happens after the loop, since removing from a List while enumerating
                    // it with foreach throws.
                    this.packetMessageCountLookup.Remove(similarIncomingMessage);
                }
            }
        }

        /// <summary>
        /// Perfoms event acknowledge logic on a response.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns>if the response completes a group returns the EventAckData that can be acked by the response. Else 'null'.</returns>
        public EventAckData ProcessEventAcknowledge(ResponseMessage response)
        {
            EventAckData resultAckData = null; //the EventAckData to ack by this response message
            // Starts at 1 so a response that matches no group returns null.
            var remainingCount = 1; //remaining number of EventAckDatas to receive, to complete a group of EventAckDatas
            lock (this.packetMessageCountLookup)
            {
                //look for a 'RemainingMessageCount' that owns the message
                for (int i = 0; i < this.packetMessageCountLookup.Count; ++i)
                {
                    //locate the 'RemainingMessageCount' that owns the message
                    if (this.packetMessageCountLookup[i].ContainsSequenceNumber(response.ResponseSequenceNumber))
                    {
                        //get and remove the 'EventAckDatas' associated with the response
                        remainingCount = this.packetMessageCountLookup[i].Remove(response.ResponseSequenceNumber, out resultAckData);
                        // At zero or fewer outstanding messages, the group is complete and its
                        // entry is removed.
                        if (remainingCount <= 0) //remove it if there are no more references stored 
                            this.packetMessageCountLookup.RemoveAt(i);
                        break;
                    }
                }
            }

            // For example, in a group of 3 the first two responses return null and only the third
            // returns the ack data.
            if (remainingCount > 0) //if there are still outstanding events to receive, don't return the result
                resultAckData = null;
            return resultAckData;
        }

        /// <summary>
        /// Removes and returns expired 'RemainingMessageCount's.
        /// </summary>
        /// <returns>The expired 'RemainingMessageCount's that have expired.</returns>
        /// <remarks>Each 'RemainingMessageCount' is removed from the packetMessageCountLookup table if it has expired.</remarks>
        public ICollection<EventAckData> RemoveExpiredMessages()
        {
            var currentTime = DateTime.UtcNow;
            List<EventAckData> expiredItems = new List<EventAckData>();

            this.lastExpiredTime = currentTime;

            lock (this.packetMessageCountLookup)
            {
                //find expired messages
                for (int i = packetMessageCountLookup.Count - 1; i >= 0; --i)
                {

                    var dtDiff = currentTime - this.packetMessageCountLookup[i].CreationTime;
                    if (dtDiff > this.expiryTime)
                    {
                        //look up remaining expired eventAckData instances in the 'RemainingMessageCount'
                        var expiredSeqNos = this.packetMessageCountLookup[i].GetSequenceNumbersAndUniqueIds();
                        foreach (var expiredSeqNo in expiredSeqNos)
                        {
                            var ackData = new EventAckData()
                            {
                                CreationTime = this.packetMessageCountLookup[i].CreationTime,
                                DeviceConnectionId = this.packetMessageCountLookup[i].DeviceConnectionId,
                                ProtocolSequenceId = this.packetMessageCountLookup[i].ProtocolSequenceId,
                                SequenceNumber = expiredSeqNo.Item1,
                                UniqueId = expiredSeqNo.Item2,
                                SourceAddress = this.packetMessageCountLookup[i].SourceAddress
                            };
                            expiredItems.Add(ackData);
                            // The lambda captures i. It reads the right entry only if the logger
                            // runs it before RemoveAt below.
                            log.Debug(() => String.Format("Remove Expiry Item ID : " + ackData.SequenceNumber.ToString()
                                                        + ", source : " + ackData.SourceAddress
                                                        + ", time : " + this.packetMessageCountLookup[i].CreationTime.ToShortTimeString()));
                        }

                        //remove the group of expired 'RemainingMessageCount's
                        this.packetMessageCountLookup.RemoveAt(i);
                    }
                }
            }
            return expiredItems;
        }

        #endregion Public Methods
    }
}
