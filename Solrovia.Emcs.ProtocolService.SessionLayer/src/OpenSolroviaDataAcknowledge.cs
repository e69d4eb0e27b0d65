using System;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    /// <summary>
    /// Collection of Acknowledgement data for data transfers
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Set)]
    public sealed class OpenSolroviaDataAcknowledge
    {
        /// <summary>
        /// Gets or sets the stream location.
        /// </summary>
        /// <value>
        /// The stream location.
        /// </value>
        public long StreamLocation { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSolroviaDataAcknowledge"/> class.
        /// </summary>
        public OpenSolroviaDataAcknowledge()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSolroviaDataAcknowledge"/> class.
        /// </summary>
        /// <param name="streamLocation">The stream location.</param>
        public OpenSolroviaDataAcknowledge(long streamLocation)
        {
            // The acknowledged position in the transfer stream, carried as an ASN.1 SET member.
            this.StreamLocation = streamLocation;
        }
    }
}
