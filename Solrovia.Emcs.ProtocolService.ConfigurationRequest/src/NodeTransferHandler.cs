using System;
using System.IO;

using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Messaging;


namespace Solrovia.Emcs.ProtocolService.ConfigurationRequest
{
    /// <summary>
    /// Handles node transfer.
    /// </summary>
    public class NodeTransferHandler : IDataTransferHandler
    {
        #region IDataTransferHandler Members

        /// <summary>
        /// Empty implementation of the data request.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="remoteAddress">The remote address.</param>
        /// <returns>Null so that the operation always fails (i.e. unsupported).</returns>
        public Stream RequestData(string identifier, LogicalAddress remoteAddress)
        {
            // Returning null rather than throwing lets callers treat a node data request as an
            // ordinary failure; the other two members throw instead.
            return null;
        }

        /// <summary>
        /// Not implemented. Not supported operation.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="remoteAddress">The remote address.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        /// <exception cref="System.NotImplementedException"></exception>
        public Message PostData(string identifier, LogicalAddress remoteAddress, Stream data)
        {
            // Posting node data is not accepted by this handler, so any caller reaching here gets
            // an exception, not a null message.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Not implemented. Not supported operation.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="remoteAddress">The remote address.</param>
        /// <exception cref="System.NotImplementedException"></exception>
        public void RemoveData(string identifier, LogicalAddress remoteAddress)
        {
            // Removal is likewise refused with an exception for every identifier and address.
            throw new NotImplementedException();
        }

        #endregion
    }
}
