namespace Ixdalin.Vms.SDK
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Commands common to all device managers.
  /// </summary>
  public interface IDeviceManager
  {
    /// <summary>
    /// Gets the device with the given id; an unknown id gives an empty handle.
    /// </summary>
    Device GetDeviceById(Guid id);

    /// <summary>
    /// Gets the device with the given name.
    /// </summary>
    Device GetDeviceByName(string name);

    /// <summary>
    /// Gets the name of the device.
    /// </summary>
    string GetName(Device device);

    /// <summary>
    /// Gets the connection state of the device.
    /// </summary>
    ConnectionState GetConnectionState(Device device);

    /// <summary>
    /// Lists all devices with name, connection state and network address.
    /// </summary>
    IList<DeviceInfo<Device>> GetDeviceInfoList();

    /// <summary>
    /// Sends the current states of the devices to the registered event receivers.
    /// </summary>
    void GetInitialStates();
  }
}
