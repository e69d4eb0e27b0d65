namespace Ixdalin.Vms.SDK
{
  /// <summary>
  /// Define commands that control a running VMS client. The client
  /// operates in the live surveillance and playback modes.
  /// </summary>
  public interface IClientApi : IServerApi
  {
    /// <summary>
    /// Provide access to content management.
    /// </summary>
    IContentManager ContentManager { get; }

    /// <summary>
    /// Provide access to document management.
    /// </summary>
    IDocumentManager DocumentManager { get; }

    /// <summary>
    /// Provide access to timeline management.
    /// </summary>
    ITimelineManager TimelineManager { get; }

    /// <summary>
    /// Provide access to a running Ixdalin client application.
    /// </summary>
    IApplicationManager ApplicationManager { get; }
  }
}
