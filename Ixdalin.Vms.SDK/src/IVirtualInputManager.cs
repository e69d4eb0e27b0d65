namespace Ixdalin.Vms.SDK
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Commands that switch the virtual inputs of the VMS.
  /// </summary>
  public interface IVirtualInputManager : IInputManager
  {
    /// <summary>
    /// Gets the virtual input with the given id; an unknown id gives an empty handle.
    /// </summary>
    VirtualInput GetVirtualInputById(Guid id);

    /// <summary>
    /// Gets the virtual input with the given name.
    /// </summary>
    VirtualInput GetVirtualInputByName(string name);

    /// <summary>
    /// Gets the virtual input with the given number.
    /// </summary>
    VirtualInput GetVirtualInputByNumber(int inputNr);

    /// <summary>
    /// Lists all virtual inputs with name, connection state and network address.
    /// </summary>
    IList<DeviceInfo<VirtualInput>> GetVirtualInputInfoList();

    /// <summary>
    /// Switches the virtual input on.
    /// </summary>
    void SwitchOn(VirtualInput input);

    /// <summary>
    /// Switches the virtual input off.
    /// </summary>
    void SwitchOff(VirtualInput input);

    /// <summary>
    /// Sends data for an external alarm through the virtual input.
    /// </summary>
    void SendData(VirtualInput input, long externalAlarmId, params string[] dataString);
  }
}
