using System;

namespace Solrovia.Emcs.ProtocolService
{
    /// <summary>
    ///   Represents a pair of sequence number and a translation sequence number.
    /// </summary>
    internal sealed class SequenceNumberTranslationSequenceNumberPair
    {
        #region Private Members

        /// <summary>
        ///   Sequence number 
        /// </summary>
        private readonly Int64 sequenceNumber;

        /// <summary>
        ///   Event unique identifier
        /// </summary>
        private readonly string uniqueId;

        /// <summary>
        ///   Tranlsation sequence number
        /// </summary>
        private readonly int translationSequenceNumber;

        #endregion Private Members

        #region Constructors
        
        /// <summary>
        ///   Constructor.
        /// </summary>
        /// <param name="sequenceNumber">Sequence number.</param>
        /// <param name="uniqueId">Event unique id.</param>
        /// <param name="translationSequenceNumber">Translation sequence number.</param>
        public SequenceNumberTranslationSequenceNumberPair(Int64 sequenceNumber, string uniqueId, int translationSequenceNumber)
        {
            // All three values are set once and never change. Several pairs may share one
            // translation sequence number.
            this.sequenceNumber = sequenceNumber;
            this.uniqueId = uniqueId;
            this.translationSequenceNumber = translationSequenceNumber;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        ///   Gets the sequence number.
        /// </summary>
        /// <value>The sequence number.</value>
        public Int64 SequenceNumber
        {
            get { return sequenceNumber; }
        }

        /// <summary>
        ///   Gets the unique event identifier.
        /// </summary>
        /// <value>The unique identifier.</value>
        public string UniqueId
        {
            get { return uniqueId; }
        }

        /// <summary>
        ///   Gets the translation sequence number.
        /// </summary>
        public int TranslationSequenceNumber
        {
            // Groups pairs within RemainingMessageCount. Acknowledging any pair in a group removes
            // the whole group, and the group's number then blocks new pairs with it.
            get { return translationSequenceNumber; }
        }
        #endregion Public Properties

    }
}
