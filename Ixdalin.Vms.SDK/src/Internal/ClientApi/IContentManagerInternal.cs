using System;

namespace Ixdalin.Vms.SDK.Internal.ClientApi
{
    /// <summary>
    /// Export of recordings through the operator client, which the public content manager does
    /// not offer.
    /// </summary>
    internal interface IContentManagerInternal
    {
        Guid StartExport(ExportParameters exportParameters);

        ExportResult GetExportResult(Guid exportId);
    }
}
