namespace Ixdalin.Vms.SDK
{
  using System.Collections.Generic;

  /// <summary>
  /// Interface to manage doors of a Ixdalin access system.
  /// </summary>
  public interface IAccessSystemDoorManager : IDeviceManager
  {
    /// <summary>
    /// Gets a door by id.
    /// </summary>
    /// <param name="id">Door id.</param>
    /// <returns>Door which has the same <see cref="DeviceInfo{T}.Id"/> as on data set. Null if no door found.</returns>
    AccessSystemDoor GetDoorById(System.Guid id);

    /// <summary>
    /// Gets a door by its name.
    /// </summary>
    /// <param name="name">Door name.</param>
    /// <returns>
    /// Door which has the same <see cref="AccessSystemDoor.Name"/> as the given <paramref name="name"/>.
    /// Null if no door found.
    /// </returns>
    AccessSystemDoor GetDoorByName(string name);

    /// <summary>
    /// Returns a list of <see cref="DeviceInfo{T}" /> for all doors. The results
    /// are grouped by controller ids. The <see cref="DeviceInfo{T}.Name" /> only
    /// contains the door name.
    /// </summary>
    /// <returns> A list of <see cref="DeviceInfo{T}" /> for all doors. Thesee belonging to Ixdalin
    /// access system which are not attached to the Logical Tree.</returns>
    IList<DeviceInfo<AccessSystemDoor>> GetDoorInfoList();

    /// <summary>
    /// Locks the door lock of the given <paramref name="door" />.
    /// </summary>
    /// <param name="door">Door object.</param>
    void Lock(AccessSystemDoor door);

    /// <summary>
    /// Unlocks the door lock of the given <paramref name="door" />.
    /// </summary>
    /// <param name="door">Door object.</param>
    void Unlock(AccessSystemDoor door);

    /// <summary>
    /// Locks the door in the associated Ixdalin access system and disables the function to unlock it. Afterwards you
    /// can not unlock the door lock of the given <paramref name="door" />.
    /// </summary>
    /// <param name="door">Door object.</param>
    void Secure(AccessSystemDoor door);

    /// <summary>
    /// Gets the door lock state of the given <paramref name="door" />.
    /// </summary>
    /// <param name="door">Door object.</param>
    /// <returns>Current lock state. <see cref="AccessSystemDoorState.Unknown" /> if the state could not be retrieved.</returns>
    AccessSystemDoorState GetState(AccessSystemDoor door);

    /// <summary>
    /// Gets the door operation mode of the given <paramref name="door" />.
    /// </summary>
    /// <param name="door">Door object.</param>
    /// <returns>Current operation mode. <see cref="AccessSystemDoorOperationMode.Unknown" /> if the state could not be
    /// retrieved.</returns>
    AccessSystemDoorOperationMode GetOperationMode(AccessSystemDoor door);

    /// <summary>
    /// Gets the door contact state of the given <paramref name="door" />.
    /// </summary>
    /// <param name="door">Door object.</param>
    /// <returns>Current contact state. <see cref="AccessSystemDoorContactState.Unknown" /> if the state could not be
    /// retrieved.</returns>
    AccessSystemDoorContactState GetContactState(AccessSystemDoor door);
  }
}
