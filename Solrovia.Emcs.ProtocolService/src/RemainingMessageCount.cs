using System;
using System.Collections.Generic;
using System.Linq;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService
{
    /// <summary>
    ///   Used to count outstanding event messages that require an acknowledgement.
    /// </summary>
    internal sealed class RemainingMessageCount
    {
        #region Private Members

        /// <summary>
        ///   Device connection identifier.
        /// </summary>
        private readonly long deviceConnectionId;

        /// <summary>
        ///   Protocol sequence identifier.
        /// </summary>
        private readonly long protocolSequenceId;

        /// <summary>
        ///   Source address
        /// </summary>
        private readonly LogicalAddress sourceAddress;

        /// <summary>
        ///   Remaining ack count.
        /// </summary>
        private int remainingAckCount;

        /// <summary>
        ///   Removed translation sequence numbers.
        /// </summary>
        private readonly List<int> removedTranslationSequenceNumbers = new List<int>();

        /// <summary>
        ///   Packet message count.
        /// </summary>
        private readonly int packetMessageCount;

        /// <summary>
        ///   Packet event count.
        /// </summary>
        private readonly int packetEventCount;

        /// <summary>
        ///   Sequence list.
        /// </summary>
        private readonly List<SequenceNumberTranslationSequenceNumberPair> sequenceNumbers = new List<SequenceNumberTranslationSequenceNumberPair>();

        #endregion Private Members

        #region Constructors

        /// <summary>
        ///   Constructor
        /// </summary>
        /// <param name="sequenceNumber">Sequence number.</param>
        /// <param name="uniqueId">Unique Id (through evt).</param>
        /// <param name="translationSequenceNumber">Translation sequence number.</param>
        /// <param name="protocolSequenceId">Protocol sequence number.</param>
        /// <param name="deviceConnectionId">Device connection Id.</param>
        /// <param name="sourceAddress">Source address.</param>
        /// <param name="creationTime">Creation date/time.</param>
        /// <param name="packetEventCount">Packet event count.</param>
        /// <param name="packetMessageCount">Packet message count.</param>
        public RemainingMessageCount(Int64 sequenceNumber, string uniqueId, int translationSequenceNumber, long protocolSequenceId, long deviceConnectionId, LogicalAddress sourceAddress, DateTime creationTime, int packetEventCount, int packetMessageCount)
        {
            // The first sequence number comes from the constructor. The ack count starts at
            // packetEventCount, not at the number of sequence numbers held.
            sequenceNumbers.Add(new SequenceNumberTranslationSequenceNumberPair(sequenceNumber, uniqueId, translationSequenceNumber));
            this.protocolSequenceId = protocolSequenceId;
            this.deviceConnectionId = deviceConnectionId;
            this.sourceAddress = sourceAddress;
            // Example: packetEventCount 3 gives a remaining count of 3. Three successful Removes
            // bring it to 0.
            remainingAckCount = packetEventCount;
            this.packetEventCount = packetEventCount;
            this.packetMessageCount = packetMessageCount;
            CreationTime = creationTime;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        ///   Gets the device connection identifier.
        /// </summary>
        /// <value>The device connection id.</value>
        public long DeviceConnectionId
        {
            get { return deviceConnectionId; }
        }

        /// <summary>
        ///   Gets the protocol sequence identifier.
        /// </summary>
        /// <value>The protocol sequence id.</value>
        public long ProtocolSequenceId
        {
            get { return protocolSequenceId; }
        }

        /// <summary>
        ///   Gets the source address.
        /// </summary>
        /// <value>The source address.</value>
        public LogicalAddress SourceAddress
        {
            get { return sourceAddress; }
        }

        /// <summary>
        ///   Gets or sets the creation time.
        /// </summary>
        /// <value>The creation time.</value>
        public DateTime CreationTime { get; set; }

        /// <summary>
        ///   Gets the packet event count.
        /// </summary>
        /// <value>The packet event count.</value>
        public int PacketEventCount
        {
            get { return packetEventCount; }
        }

        /// <summary>
        ///   Unit Tests only.
        /// </summary>
        /// <value>The remaining ack count.</value>
        internal int RemainingAckCount
        {
            get { return remainingAckCount; }
        }

        /// <summary>
        ///   Gets the packet message count.
        /// </summary>
        /// <value>The packet message count.</value>
        public int PacketMessageCount
        {
            get { return packetMessageCount; }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        ///   Test if the sequence number is present.
        /// </summary>
        /// <param name="sequenceNumber">Sequence number to find.</param>
        /// <returns>true if the sequence number is present otherwise false.</returns>
        public bool ContainsSequenceNumber(Int64 sequenceNumber)
        {
            return sequenceNumbers.Any(translationSequenceNumberPair => translationSequenceNumberPair.SequenceNumber == sequenceNumber);
        }

        /// <summary>
        ///   Add a sequence number.
        /// </summary>
        /// <param name="sequenceNumber">Sequence number.</param>
        /// <param name="uniqueId">Unique Id, used in the pair response.</param>
        /// <param name="translationSequenceNumber">Translation sequence number.</param>
        /// <returns><see langword="true"/> if the sequence number was added, <see langword="false"/> if it already exists or its translation sequence number was already removed.</returns>
        public bool AddSequenceNumber(Int64 sequenceNumber, string uniqueId, int translationSequenceNumber)
        {
            // Rejects duplicates and late arrivals for a translation number already acknowledged.
            // Either would otherwise reappear in GetSequenceNumbersAndUniqueIds.
            if (ContainsSequenceNumber(sequenceNumber))
                return false;

            // Don't add if the translation number is already in the completed list.
            if (removedTranslationSequenceNumbers.Contains(translationSequenceNumber))
                return false;

            sequenceNumbers.Add(new SequenceNumberTranslationSequenceNumberPair(sequenceNumber, uniqueId, translationSequenceNumber));
            return true;
        }

        /// <summary>
        ///   Remove a sequence number and decrements remainingCount..
        /// </summary>
        /// <param name="sequenceNumber">Sequence number to remove.</param>
        /// <param name="ackData">Event ACK data.</param>
        /// <returns>The remaining ack count.</returns>
        public int Remove(Int64 sequenceNumber, out EventAckData ackData)
        {
            // For an unknown sequence number, ackData stays null and the count is returned
            // unchanged.
            ackData = null;
            int translationSequenceNumber = -1;

            // Determine the translation sequence number.
            foreach (SequenceNumberTranslationSequenceNumberPair translationSequenceNumberPair in sequenceNumbers)
                if (translationSequenceNumberPair.SequenceNumber == sequenceNumber)
                {
                    ackData = new EventAckData
                    {
                        CreationTime = CreationTime,
                        DeviceConnectionId = deviceConnectionId,
                        ProtocolSequenceId = protocolSequenceId,
                        SequenceNumber = sequenceNumber,
                        UniqueId = translationSequenceNumberPair.UniqueId,
                        SourceAddress = sourceAddress
                    };
                    // Only the first matching entry supplies the unique id and the translation
                    // number.
                    translationSequenceNumber = translationSequenceNumberPair.TranslationSequenceNumber;
                    // Recorded so that AddSequenceNumber refuses later entries for this
                    // translation number.
                    removedTranslationSequenceNumbers.Add(translationSequenceNumber);
                    break;
                }

            if (ackData != null)
            {
                // Removes every entry that shares the translation number, not only the
                // acknowledged one. Walking backwards keeps the indexes valid during RemoveAt.
                // Example: with (10,t5), (11,t5), (12,t6), Remove(11) drops 10 and 11 and keeps
                // 12.
                for (int sc = sequenceNumbers.Count - 1; sc >= 0; sc--)
                    if (sequenceNumbers[sc].TranslationSequenceNumber == translationSequenceNumber)
                        sequenceNumbers.RemoveAt(sc);
                // One decrement per acknowledgement, however many entries were removed.
                --remainingAckCount;
            }
            return remainingAckCount;
        }

        /// <summary>
        /// Returns a new list, so later Add or Remove calls do not change it.
        /// </summary>
        public IList<Tuple<long, string>> GetSequenceNumbersAndUniqueIds()
        {
            return sequenceNumbers.Select(translationSequenceNumberPair => new Tuple<long, string>(translationSequenceNumberPair.SequenceNumber, translationSequenceNumberPair.UniqueId)).ToList();
        }
        #endregion Public Methods
    }
}
