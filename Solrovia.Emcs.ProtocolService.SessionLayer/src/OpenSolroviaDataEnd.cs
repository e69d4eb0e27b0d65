using System;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    /// <summary>
    /// Data Transfer End Data
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Set)]
    public sealed class OpenSolroviaDataEnd
    {
        /// <summary>
        /// Gets or sets the reason.
        /// </summary>
        /// <value>
        /// The reason.
        /// </value>
        public EndReason Reason { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSolroviaDataEnd"/> class.
        /// </summary>
        public OpenSolroviaDataEnd()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSolroviaDataEnd"/> class.
        /// </summary>
        /// <param name="reason">The reason.</param>
        public OpenSolroviaDataEnd(EndReason reason)
        {
            // The reason why the transfer ended, carried as the only ASN.1 SET member.
            Reason = reason;
        }
    }
}
