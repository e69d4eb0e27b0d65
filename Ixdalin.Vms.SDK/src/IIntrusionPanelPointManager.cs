namespace Ixdalin.Vms.SDK
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Commands for the points of intrusion panels.
  /// </summary>
  public interface IIntrusionPanelPointManager : IDeviceManager
  {
    /// <summary>
    /// Gets the point with the given id; an unknown id gives an empty handle.
    /// </summary>
    IntrusionPanelPoint GetPointById(Guid id);

    /// <summary>
    /// Gets the point with the given name.
    /// </summary>
    IntrusionPanelPoint GetPointByName(string name);

    /// <summary>
    /// Lists all points with name, connection state and network address.
    /// </summary>
    IList<DeviceInfo<IntrusionPanelPoint>> GetPointInfoList();

    /// <summary>
    /// Gets the states of the point.
    /// </summary>
    IList<IntrusionPanelPointState> GetPointStates(IntrusionPanelPoint point);

    /// <summary>
    /// Bypasses the point.
    /// </summary>
    void Bypass(IntrusionPanelPoint point);

    /// <summary>
    /// Ends the bypass of the point.
    /// </summary>
    void Unbypass(IntrusionPanelPoint point);
  }
}
