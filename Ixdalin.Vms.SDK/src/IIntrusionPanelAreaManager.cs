namespace Ixdalin.Vms.SDK
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Commands for the areas of intrusion panels.
  /// </summary>
  public interface IIntrusionPanelAreaManager : IDeviceManager
  {
    /// <summary>
    /// Gets the area with the given id; an unknown id gives an empty handle.
    /// </summary>
    IntrusionPanelArea GetAreaById(Guid id);

    /// <summary>
    /// Gets the area with the given name.
    /// </summary>
    IntrusionPanelArea GetAreaByName(string name);

    /// <summary>
    /// Lists all areas with name, connection state and network address.
    /// </summary>
    IList<DeviceInfo<IntrusionPanelArea>> GetAreaInfoList();

    /// <summary>
    /// Silences the bells of the area.
    /// </summary>
    void SilenceBells(IntrusionPanelArea area);
  }
}
