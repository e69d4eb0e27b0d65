namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// State of an input.
  /// </summary>
  [Serializable]
  public enum InputState
  {
    /// <summary>
    /// State unknown, e.g. for an empty input handle.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// Input is switched off.
    /// </summary>
    Off = 1,

    /// <summary>
    /// Input is switched on.
    /// </summary>
    On = 2
  }
}
