/*
 * Maps a client-contract document record to the SDK's DocumentInfo, translating the integer
 * document type into the DocumentType enum. Codes 1, 2 and 3 become Map, Html and MapViewport; any
 * other code makes the conversion return null instead of throwing.
 */
using System;
using Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.Extensions
{
    internal static class DocumentPropertiesConverter
    {
        public static DocumentInfo ConvertToDocumentInfo(this DocumentProperties documentProperties)
        {
            DocumentType documentType;
            try
            {
                documentType = ConvertToDocumentType(documentProperties.DocumentType);
            }
            catch (ArgumentOutOfRangeException)
            {
                // An unsupported code is swallowed here, so callers must expect a null
                // DocumentInfo; for example, type code 4 returns null.
                return null;
            }

            return new DocumentInfo(
                new Document(documentProperties.Id.DeviceId, documentProperties.Id.ServerId),
                documentProperties.Name,
                documentType);
        }

        /// <summary>
        /// Throws for unmapped codes so the caller above can turn them into null.
        /// </summary>
        private static DocumentType ConvertToDocumentType(int contractDocType)
        {
            switch (contractDocType)
            {
                case 1:
                    return DocumentType.Map;
                case 2:
                    return DocumentType.Html;
                case 3:
                    return DocumentType.MapViewport;
                default:
                    throw new ArgumentOutOfRangeException(
                        "contractDocType",
                        contractDocType,
                        string.Format(
                            "The value {0} of {1} is not supported.",
                            contractDocType,
                            "DocumentType"));
            }
        }
    }
}
