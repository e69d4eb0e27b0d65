namespace Ixdalin.Vms.SDK
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Commands that move and control dome (PTZ) cameras.
  /// </summary>
  public interface IDomeCameraManager : ICameraManager
  {
    /// <summary>
    /// Gets the dome camera with the given id; an unknown id gives an empty handle.
    /// </summary>
    DomeCamera GetDomeCameraById(Guid id);

    /// <summary>
    /// Gets the dome camera with the given name.
    /// </summary>
    DomeCamera GetDomeCameraByName(string name);

    /// <summary>
    /// Gets the dome camera with the given logical number.
    /// </summary>
    DomeCamera GetDomeCameraByLogicalNumber(int logicalNumber);

    /// <summary>
    /// Lists all dome cameras with name, connection state and network address.
    /// </summary>
    IList<DeviceInfo<DomeCamera>> GetDomeCameraInfoList();

    /// <summary>
    /// Moves the camera to a stored position.
    /// </summary>
    void MoveToPredefinedPosition(DomeCamera camera, int predefinedPosition);

    /// <summary>
    /// Stores the current camera position under the given number.
    /// </summary>
    void SavePosition(DomeCamera camera, int posId);

    /// <summary>
    /// Sends a command number to the camera.
    /// </summary>
    void SendCommand(DomeCamera camera, int command);

    /// <summary>
    /// Switches an auxiliary command on.
    /// </summary>
    void AuxOn(DomeCamera camera, int command);

    /// <summary>
    /// Switches an auxiliary command off.
    /// </summary>
    void AuxOff(DomeCamera camera, int command);

    /// <summary>
    /// Pans, tilts and zooms the camera with the given speeds.
    /// </summary>
    void PanTiltZoom(DomeCamera camera, int panSpeed, int tiltSpeed, int zoomSpeed);

    /// <summary>
    /// Opens or closes the iris with the given speed.
    /// </summary>
    void Iris(DomeCamera camera, int speed);

    /// <summary>
    /// Focuses near or far with the given speed.
    /// </summary>
    void Focus(DomeCamera camera, int speed);
  }
}
