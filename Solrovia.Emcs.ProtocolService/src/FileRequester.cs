/*
 * Serves file contents for data transfer requests by opening the named file for reading; posting
 * data is not supported and removal does nothing.
 */
using System;
using System.IO;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService
{
    public class FileRequester : IDataTransferHandler
    {
        private readonly LogicalAddress managerAddress;

        public FileRequester(LogicalAddress managerAddress)
        {
            this.managerAddress = managerAddress;
        }

        public Stream RequestData(string identifier, LogicalAddress remoteAddress) 
        {
            // The file name is the text before the last '\0' in the identifier; with no '\0',
            // LastIndexOf gives -1 and Substring throws ArgumentOutOfRangeException.
            var splitIndex = identifier.LastIndexOf('\0');
            var fileName = identifier.Substring(0, splitIndex);

            // Opened read-only with FileShare.Read; the caller owns the returned stream and must
            // dispose of it.
            var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);

            return stream;
        }

        public Message PostData(string identifier, LogicalAddress remoteAddress, Stream data)
        {
            throw new NotSupportedException();
        }

        public void RemoveData(string identifier, LogicalAddress remoteAddress)
        {
        }

        public LogicalAddress ManagerAddress
        {
            get { return managerAddress; }
        }
    }
}
