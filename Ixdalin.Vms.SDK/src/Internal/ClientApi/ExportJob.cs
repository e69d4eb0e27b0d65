/*
 * Converts the client-SDK export result contract into the internal ExportResult by turning each
 * per-camera entry into a Camera built from its device and server ids, paired with its error cast
 * to CameraExportError.
 */
using System.Linq;
using Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.ClientApi
{
  internal class ExportResult
  {
    /// <summary>
    /// Set only by FromContracts; the private setter keeps it fixed after conversion.
    /// </summary>
    public ExportResultPerCamera[] PerCamera { get; private set; }

    /// <summary>
    /// A null contract yields null. A contract whose PerCamera is null throws in Select.
    /// </summary>
    public static ExportResult FromContracts(Ixdalin.Vms.SDK.Internal.OpClientSdkContracts.ExportResult exportResult)
    {
      if (exportResult == null)
      {
        return null;
      }

      // The array keeps the contract's entry order, with one result per camera entry.
      return new ExportResult()
             {
               PerCamera = exportResult.PerCamera.Select(s => new ExportResultPerCamera()
                                                              {
                                                                Camera = new Camera(s.Id.DeviceId, s.Id.ServerId),
                                                                Error = (CameraExportError?)s.Error
                                                              }).ToArray()
             };
    }
  }

  internal class ExportResultPerCamera
  {
    public Camera Camera { get; set; }
    public CameraExportError? Error { get; set; }
  }
}
