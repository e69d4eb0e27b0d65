namespace Ixdalin.Vms.SDK
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Commands that switch the relays of the VMS.
  /// </summary>
  public interface IRelayManager : IDeviceManager
  {
    /// <summary>
    /// Gets the relay with the given id; an unknown id gives an empty handle.
    /// </summary>
    Relay GetRelayById(Guid id);

    /// <summary>
    /// Gets the relay with the given name.
    /// </summary>
    Relay GetRelayByName(string name);

    /// <summary>
    /// Lists all relays with name, connection state and network address.
    /// </summary>
    IList<DeviceInfo<Relay>> GetRelayInfoList();

    /// <summary>
    /// Opens the relay.
    /// </summary>
    void Open(Relay relay);

    /// <summary>
    /// Closes the relay.
    /// </summary>
    void Close(Relay relay);

    /// <summary>
    /// Gets the state of the relay.
    /// </summary>
    RelayState GetState(Relay relay);
  }
}
