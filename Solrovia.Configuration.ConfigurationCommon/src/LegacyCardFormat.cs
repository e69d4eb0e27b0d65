namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// An implementation of the legacy card configuration.
    /// </summary>
    public class LegacyCardFormat : Solrovia.Core.Contracts.ConfigurationBase
    {
        /// <summary>
        /// Gets or sets the number of bits in the card.
        /// </summary>
        public int NumberOfBits { get; set; }

        /// <summary>
        /// Gets or sets the facility length in bits.
        /// </summary>
        public int FacilityLength { get; set; }

        /// <summary>
        /// Gets or sets the facility starting point (offset) as zero based bit number.
        /// </summary>
        public int FacilityOffset { get; set; }

        /// <summary>
        /// Gets or sets the issue length in bits.
        /// </summary>
        public int IssueLength { get; set; }

        /// <summary>
        /// Gets or sets the issue starting point (offset) as zero based bit number.
        /// </summary>
        public int IssueOffset { get; set; }

        /// <summary>
        /// Gets or sets the code length in bits.
        /// </summary>
        public int CodeLength { get; set; }

        /// <summary>
        /// Gets or sets the code starting point (offset) as zero based bit number.
        /// </summary>
        public int CodeOffset { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether bit to bit check is required 
        /// to be reversed.
        /// </summary>
        public bool ReverseCardBits { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether bit to bit should be logically negated.
        /// </summary>
        public bool InvertCardBits { get; set; }

        /// <summary>
        /// Gets or sets the parity configuration.
        /// </summary>
        public LegacyCardParity[] ParityConfiguration { get; set; }
    }

    /// <summary>
    /// An implementation of legacy card parity configuration.
    /// </summary>
    public class LegacyCardParity
    {
        /// <summary>
        /// Gets or sets the parity configuration.
        /// </summary>
        public CardParity ParityType { get; set; }

        /// <summary>
        /// Gets or sets the zero based offset.
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// Gets or sets the bit mask.
        /// </summary>
        public long Mask { get; set; }
    }
}
