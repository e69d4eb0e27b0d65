namespace Ixdalin.Vms.SDK
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Commands for the doors of intrusion panels.
  /// </summary>
  public interface IIntrusionPanelDoorManager : IDeviceManager
  {
    /// <summary>
    /// Gets the door with the given id; an unknown id gives an empty handle.
    /// </summary>
    IntrusionPanelDoor GetDoorById(Guid id);

    /// <summary>
    /// Gets the door with the given name.
    /// </summary>
    IntrusionPanelDoor GetDoorByName(string name);

    /// <summary>
    /// Lists all doors with name, connection state and network address.
    /// </summary>
    IList<DeviceInfo<IntrusionPanelDoor>> GetDoorInfoList();

    /// <summary>
    /// Locks the door.
    /// </summary>
    void Lock(IntrusionPanelDoor door);

    /// <summary>
    /// Unlocks the door.
    /// </summary>
    void Unlock(IntrusionPanelDoor door);

    /// <summary>
    /// Secures the door.
    /// </summary>
    void Secure(IntrusionPanelDoor door);

    /// <summary>
    /// Unsecures the door.
    /// </summary>
    void Unsecure(IntrusionPanelDoor door);

    /// <summary>
    /// Unlocks the door for a moment and locks it again.
    /// </summary>
    void Cycle(IntrusionPanelDoor door);

    /// <summary>
    /// Gets the state of the door.
    /// </summary>
    IntrusionPanelDoorState GetState(IntrusionPanelDoor door);
  }
}
