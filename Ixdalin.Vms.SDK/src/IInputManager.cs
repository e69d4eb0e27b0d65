namespace Ixdalin.Vms.SDK
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Commands that read the inputs of the VMS.
  /// </summary>
  public interface IInputManager : IDeviceManager
  {
    /// <summary>
    /// Gets the input with the given id; an unknown id gives an empty handle.
    /// </summary>
    Input GetInputById(Guid id);

    /// <summary>
    /// Gets the input with the given name.
    /// </summary>
    Input GetInputByName(string name);

    /// <summary>
    /// Lists all inputs with name, connection state and network address.
    /// </summary>
    IList<DeviceInfo<Input>> GetInputInfoList();

    /// <summary>
    /// Gets the state of the input.
    /// </summary>
    InputState GetState(Input input);
  }
}
