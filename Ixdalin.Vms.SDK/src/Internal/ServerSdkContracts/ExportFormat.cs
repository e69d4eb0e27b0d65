namespace Ixdalin.Vms.SDK.Internal.ServerSdkContracts
{
    /// <summary>
    /// Values of ExportParameters.ExportFormat, which the contract carries as an int; they are
    /// those of the public ExportFormat, which CameraManager sends as is.
    /// </summary>
    internal static class ExportFormat
    {
        public const int Native = (int)Vms.SDK.ExportFormat.Native;
        public const int QuicktimeMov = (int)Vms.SDK.ExportFormat.Mov;
        public const int Mp4 = (int)Vms.SDK.ExportFormat.Mp4;
    }
}
