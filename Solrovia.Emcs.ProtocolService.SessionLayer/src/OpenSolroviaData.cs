using System;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    /// <summary>
    /// Data message member data
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Set)]
    public sealed class OpenSolroviaData
    {
        /// <summary>
        /// Gets or sets a value indicating whether [last block].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [last block]; otherwise, <c>false</c>.
        /// </value>
        public bool LastBlock { get; set; }

        /// <summary>
        /// Gets or sets the stream location.
        /// </summary>
        /// <value>
        /// The stream location.
        /// </value>
        public long StreamLocation { get; set; }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public byte[] Data { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSolroviaData"/> class.
        /// </summary>
        public OpenSolroviaData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSolroviaData"/> class.
        /// </summary>
        /// <param name="lastBlock">if set to <c>true</c> [last block].</param>
        /// <param name="streamLocation">The stream location.</param>
        /// <param name="data">The data.</param>
        public OpenSolroviaData(bool lastBlock, long streamLocation, byte[] data)
        {
            // StreamLocation gives where Data sits in the transfer stream. LastBlock marks the
            // final block. Data is kept by reference, not copied.
            LastBlock = lastBlock;
            StreamLocation = streamLocation;
            Data = data;
        }
    }
}
