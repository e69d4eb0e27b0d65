namespace Ixdalin.Vms.SDK.Internal.ClientApi
{
    /// <summary>
    /// Error code of one camera in an export result, as the operator client sends it.
    /// </summary>
    internal enum CameraExportError
    {
    }
}
