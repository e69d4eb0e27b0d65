/*
 * Serves document lookups for the operator client through the document manager service, each call
 * run inside Execute from SdkManagerBase. Lookups by id or name build a Document from the returned
 * BigId, and a null result gives a Document with empty device and server ids instead of null. The
 * list methods share one helper that passes a DocType as its integer value with an empty server
 * id, converts each returned record and drops those that convert to null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdalin.Vms.SDK.Internal.Extensions;
using Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ManagersOpClient
{
    // internal implementation of the interface
    internal class DocumentManager : SdkManagerBase, IDocumentManager
    {
        private readonly IDocumentManagerService service;

        internal DocumentManager(IDocumentManagerService service)
        {
            this.service = service;
        }

        // IDocumentManager interface
        public Document GetDocumentById(System.Guid id)
        {
            return Execute(() =>
                {
                    // The id is sent with an empty server id.
                    BigId deviceId = service.GetDocumentById(new BigId { DeviceId = id, ServerId = System.Guid.Empty });
                    return deviceId == null ? new Document(System.Guid.Empty, System.Guid.Empty) : new Document(deviceId.DeviceId, deviceId.ServerId);
                });
        }

        public Document GetDocumentByName(string name)
        {
            return Execute(() =>
            {
                BigId docId = service.GetDocumentByName(name, System.Guid.Empty);
                return docId == null ? new Document(System.Guid.Empty, System.Guid.Empty) : new Document(docId.DeviceId, docId.ServerId);
            });
        }

        public IList<DocumentInfo> GetDocumentInfoList()
        {
            return GetDocumentInfoList(DocType.Unknown);
        }

        public IList<DocumentInfo> GetHtmlDocumentInfoList()
        {
            return GetDocumentInfoList(DocType.HtmlDocuments);
        }

        public IList<DocumentInfo> GetMapDocumentInfoList()
        {
            return GetDocumentInfoList(DocType.MapDocuments);
        }

        public IList<DocumentInfo> GetMapViewportDocumentInfoList()
        {
            return GetDocumentInfoList(DocType.MapViewports);
        }

        /// <summary>
        /// A null document throws SdkException wrapping ArgumentNullException; a document whose
        /// IsNull is set returns null without calling the service.
        /// </summary>
        public string GetName(Document document)
        {
            if (document == null)
                throw new SdkException(new ArgumentNullException("document"));
            if (document.IsNull)
                return null;

            return Execute(() =>
                {
                    BigId documentId = new BigId { DeviceId = document.Id, ServerId = document.ServerId };
                    return service.GetName(documentId);
                });
        }

        // Auxiliary methods
        private IList<DocumentInfo> GetDocumentInfoList(DocType type)
        {
            return Execute(() =>
                {
                    var infos =
                        service.GetDocumentInfoList((int)type, System.Guid.Empty)
                               ?.ToList();

                    // A null result from the service yields an empty list, so callers get a list
                    // either way.
                    if (infos != null)
                        return infos
                            .Select(x => x.ConvertToDocumentInfo())
                            .Where(x => x != null)
                            .ToList();
                    return new List<DocumentInfo> { };
                });
        }
    }
}
