using System;
using System.IO;

using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.ConfigurationRequest.OpenSolrovia;
using Solrovia.Emcs.ProtocolService.ConfigurationRequest.PelnoZo;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;


namespace Solrovia.Emcs.ProtocolService.ConfigurationRequest
{
    /// <summary>
    /// Handles the status transfer (push data) form the site controller.
    /// </summary>
    public class StatusTransferHandler : IDataTransferHandler
    {
        /// <summary>Logger used by this class.</summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set once by the constructor and only exposed through ManagerAddress; PostData builds
        /// events from the remote address, not this one.
        /// </summary>
        private readonly LogicalAddress managerAddress;
        /// <summary>
        /// Ten million bytes, declared as the size ceiling for a status file; PostData as shown
        /// does not consult it.
        /// </summary>
        private const int maxFileLength = 10000000; // 10MB

        /// <summary>
        /// Each translator is created once per handler and reused for every posted file of its
        /// kind.
        /// </summary>
        private readonly ShortStatusTranslator shortStatusTranslator = new ShortStatusTranslator();
        private readonly DeviceTreeTranslator deviceTreeStatusTranslator = new DeviceTreeTranslator();

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusTransferHandler" /> class.
        /// </summary>
        /// <param name="managerAddress">The manager address.</param>
        public StatusTransferHandler(LogicalAddress managerAddress)
        {
            this.managerAddress = managerAddress;
        }

        /// <summary>
        /// Gets the manager address.
        /// </summary>
        /// <value>The manager address.</value>
        public LogicalAddress ManagerAddress
        {
            get { return managerAddress; }
        }

        #region IDataTransferHandler Members

        /// <summary>
        /// Transfer the status to the site manager.
        /// </summary>
        /// <param name="identifier">The identifier of this format. e.g. SHORT.STS</param>
        /// <param name="remoteAddress">The node address from which we have received the data.</param>
        /// <param name="data">The status data in the form of the stream.</param>
        /// <returns>
        /// The status event built from the data, or null if the data could not be translated.
        /// </returns>
        public Message PostData(string identifier, LogicalAddress remoteAddress, Stream data)
        {
            Message mess = null;

            // The identifier is matched case-sensitively against exact file names, so "short.sts"
            // falls through to the unrecognised branch.
            switch (identifier)
            {
                case "SHORT.STS":
                    try
                    {
                        // Rewind first because the stream may arrive positioned at its end after
                        // being written or copied; a non-seekable stream throws here and is logged
                        // like a parse error.
                        data.Position = 0;
                        var status = shortStatusTranslator.ToMessage(data);
                        // The node's address serves as both source and destination, and its NodeId
                        // is passed on; the time is stamped in UTC at translation, not taken from
                        // the file.
                        mess = new SiteShortStatusEvent(remoteAddress, remoteAddress, DateTime.UtcNow, remoteAddress.NodeId, null,
                            null, default(CauseType), null, status, default(MessageFormat), null);
                    }
                    catch (Exception exc)
                    {
                        // Only the exception message is logged, and the method then returns null,
                        // so a malformed file yields no event rather than an exception.
                        log.Error("Error parsing status : " + exc.Message);
                    }
                    break;
                case "DEVTREE.STS":
                    try
                    {
                        data.Position = 0;
                        var status = deviceTreeStatusTranslator.ToMessage(data);
                        // Like the short status event, this one is given the node id of the sender.
                        mess = new SiteDeviceTreeStatusEvent(remoteAddress, remoteAddress, DateTime.UtcNow, remoteAddress.NodeId, null,
                            null, default(CauseType), null, status, default(MessageFormat), null);
                    }
                    catch (Exception exc)
                    {
                        log.Error("Error parsing status : " + exc.Message);
                    }
                    break;
                default:
                    // Unknown identifiers are logged and also produce a null message.
                    log.Error("Unrecognised status : " + identifier);
                    break;
            }

            return mess;
        }

        /// <summary>
        /// Not supported operation.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="remoteAddress">The remote address.</param>
        /// <exception cref="System.NotImplementedException"></exception>
        public Stream RequestData(string identifier, LogicalAddress remoteAddress)
        {
            // Status flows only from controller to server, so reading status back is refused.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Not supported operation.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="remoteAddress">The remote address.</param>
        /// <exception cref="System.NotImplementedException"></exception>
        public void RemoveData(string identifier, LogicalAddress remoteAddress)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
