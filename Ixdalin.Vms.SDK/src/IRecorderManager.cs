namespace Ixdalin.Vms.SDK
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Commands for the recorders of the VMS.
  /// </summary>
  public interface IRecorderManager : IDeviceManager
  {
    /// <summary>
    /// Gets the recorder with the given id; an unknown id gives an empty handle.
    /// </summary>
    Recorder GetRecorderById(Guid id);

    /// <summary>
    /// Gets the recorder with the given name.
    /// </summary>
    Recorder GetRecorderByName(string name);

    /// <summary>
    /// Lists all recorders with name, connection state and network address.
    /// </summary>
    IList<DeviceInfo<Recorder>> GetRecorderInfoList();

    /// <summary>
    /// Backs up the recordings of the cameras in the time span to a directory.
    /// </summary>
    void Backup(Recorder recorder, Camera[] cameras, DateTime from, DateTime to, string targetDirectory, string name);
  }
}
