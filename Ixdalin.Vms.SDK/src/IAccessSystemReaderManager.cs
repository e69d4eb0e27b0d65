namespace Ixdalin.Vms.SDK
{
  using System.Collections.Generic;

  /// <summary>
  /// Interface to manage access system readers.
  /// </summary>
  public interface IAccessSystemReaderManager : IDeviceManager
  {
    /// <summary>
    /// Gets the <see cref="AccessSystemReader"/> by its <see cref="DeviceInfo{T}.Id"/>.
    /// </summary>
    /// <param name="id">Requested reader id.</param>
    /// <returns>Returns the <see cref="AccessSystemReader"/> or null if the reader
    /// was not found in this SDK context. Returns also null if the reader
    /// was found, but is unavailable, e.g. they are not attached to the live mode, because
    /// <see cref="IServerApi.IsAttachedToLogicalTree"/> is false. Readers belonging to servers which does not
    /// have the logical tree attached are always unavailable by calls to this method.</returns>
    AccessSystemReader GetReaderById(System.Guid id);

    /// <summary>
    /// Gets the <see cref="AccessSystemReader"/> by its <see cref="DeviceInfo{T}.Name"/>.
    /// </summary>
    /// <param name="name">Requested reader name.</param>
    /// <returns>Returns the <see cref="AccessSystemReader"/> or null if the reader
    /// was not found in this SDK context. Returns also null if the reader
    /// was found, but is unavailable, e.g. they are not attached to the live mode, because
    /// <see cref="IServerApi.IsAttachedToLogicalTree"/> is
    /// false. Readers belonging to servers which does not have the logical tree attached
    /// are always unavailable by calls to this method.</returns>
    AccessSystemReader GetReaderByName(string name);

    /// <summary>
    /// Returns a list of <see cref="DeviceInfo{T}"/> for all access readers. The results
    /// are grouped by controller ids. The <see cref="DeviceInfo{T}.Name"/> only
    /// contains the reader name.
    /// </summary>
    /// <returns>A list of <see cref="DeviceInfo{T}"/> for all access readers. These belonging to Ixdalin
    /// access system which are not attached to the Logical Tree.</returns>
    IList<DeviceInfo<AccessSystemReader>> GetReaderInfoList();

    /// <summary>
    /// Grants access to the reader, the door will unlock and after signaled reopening the door will lock.
    /// </summary>
    /// <param name="reader">Reader to grant access to.</param>
    void GrantAccess(AccessSystemReader reader);
  }
}
