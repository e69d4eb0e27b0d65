namespace Ixdalin.Vms.SDK
{
  using System.Collections.Generic;

  /// <summary>
  /// Interface for managing compound events.
  /// </summary>
  public interface ICompoundEventManager : IDeviceManager
  {
    /// <summary>
    /// Gets the <see cref="CompoundEvent"/> by its <see cref="DeviceInfo{T}.Id"/>.
    /// </summary>
    /// <param name="id">Requested compound event id.</param>
    /// <returns>Returns the <see cref="CompoundEvent"/> or null if the compound event
    /// was not found in this SDK context. Returns also null if the compound event
    /// was found, but is unavailable, e.g. camera not attached to servers live mode, because
    /// <see cref="IServerApi.IsAttachedToLogicalTree"/> is false. Compound events belonging to servers which does not
    /// have the logical tree attached are always unavailable by calls to this method.</returns>
    CompoundEvent GetCompoundEventById(System.Guid id);

    /// <summary>
    /// Gets the <see cref="CompoundEvent"/> by its <see cref="DeviceInfo{T}.Name"/>.
    /// </summary>
    /// <param name="name">Requested compound event name.</param>
    /// <returns>Returns the <see cref="CompoundEvent"/> or null if the compound event
    /// was not found in this SDK context. Returns also null if the compound event
    /// was found, but is unavailable, e.g. camera not attached to servers live mode, because
    /// <see cref="IServerApi.IsAttachedToLogicalTree"/> is false. Compound events belonging to servers which does not
    /// have the logical tree attached are always unavailable by calls to this method.</returns>
    CompoundEvent GetCompoundEventByName(string name);

    /// <summary>
    /// Returns a list of <see cref="DeviceInfo{T}"/> for all compound events.
    /// </summary>
    /// <returns>A list of <see cref="DeviceInfo{T}"/> for all compound events. Those belonging to servers,
    /// that are not attached to the Logical Tree are not delivered in the result list.</returns>
    IList<DeviceInfo<CompoundEvent>> GetCompoundEventInfoList();

    /// <summary>
    /// Gets the state of the specified compound event. This state
    /// comes from the server side and not from data in the context of the SDK client.
    /// </summary>
    /// <param name="handle">Compound event to get information about.</param>
    /// <returns>True if the Compound Event is active; False if Compound Event is inactive.</returns>
    bool GetState(CompoundEvent handle);
  }
}
