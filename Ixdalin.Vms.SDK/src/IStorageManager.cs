namespace Ixdalin.Vms.SDK
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Commands for the storage devices of the VMS.
  /// </summary>
  public interface IStorageManager : IDeviceManager
  {
    /// <summary>
    /// Gets the storage device with the given id; an unknown id gives an empty handle.
    /// </summary>
    Storage GetStorageById(Guid id);

    /// <summary>
    /// Gets the storage device with the given name.
    /// </summary>
    Storage GetStorageByName(string name);

    /// <summary>
    /// Lists all storage devices with name, connection state and network address.
    /// </summary>
    IList<DeviceInfo<Storage>> GetStorageInfoList();
  }
}
