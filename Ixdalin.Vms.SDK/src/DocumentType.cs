namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// Type of document.
  /// </summary>
  [Serializable]
  public enum DocumentType
  {
    /// <summary>
    /// Document containing map.
    /// </summary>
    Map,

    /// <summary>
    /// Document containing html page.
    /// </summary>
    Html,

    /// <summary>
    /// Document containing map viewport.
    /// </summary>
    MapViewport
  }
}
