namespace Ixdalin.Vms.SDK
{
  /// <summary>
  /// Reads information about the server.
  /// </summary>
  public interface IServerInformationManager
  {
    /// <summary>
    /// Gets the network adapter the server uses for video.
    /// </summary>
    NetworkAdapterInfo GetVideoNetworkAdapterInfo();

    /// <summary>
    /// Gets the software version of the server.
    /// </summary>
    string GetSoftwareVersion();

    /// <summary>
    /// Gets the product name of the server.
    /// </summary>
    string GetProductName();
  }
}
