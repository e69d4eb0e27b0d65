namespace Ixdalin.Vms.SDK
{
  using System.Collections.Generic;

  /// <summary>
  /// Provide methods to access alarm configuration.
  /// </summary>
  public interface IAlarmConfigurationManager
  {
    /// <summary>
    /// Gets the camera actions belonging to an alarm. The actions are sorted in order of the action indices.
    /// </summary>
    /// <param name="alarmData">The alarm.</param>
    /// <returns>List of camera actions.</returns>
    IEnumerable<AlarmCameraActionSetting> GetCameraActionSettings(AlarmData alarmData);

    /// <summary>
    /// Gets the image panes for an alarm. Panes are sorted in order of pane creation,
    /// not in order of pane numbering.
    /// </summary>
    /// <param name="alarmData">The alarm.</param>
    /// <returns>List of image pane settings.</returns>
    /// <remarks>
    /// <para><paramref name="alarmData"/> is parsed by its AlarmDescriptorKey and DisplayName.
    /// If the AlarmDescriptorKey is defined, DisplayName is ignored.</para>
    ///
    /// <para>An empty list is returned if parsing <see cref="AlarmData.DisplayName"/> or
    /// <see cref="AlarmData.AlarmDescriptorKey"/> fails:
    /// <list type="bullet">
    /// <item>DisplayName should match the following pattern:
    ///       ^image-pane[\s]+number=[\s]*{\d+}[\s]*-[\s]*({\d+}|ALL),[\s]+type=({CAMERA|DOCUMENT})[;\d\s=,]*$.
    ///       If set it can describes multiple image panes. See samples in VMS Help about Alarm command file.</item>
    /// <item>AlarmDescriptorKey is a string describing a single image pane and should match the following pattern:
    ///       ^[DocumentAlarmDescriptor][;|CameraAlarmDescriptor][;]$, where
    ///       DocumentAlarmDescriptor = image-pane[\s]+Type[\s]*=[\s]*Document[\s]*,[\s]*initial_key=xxx[\s]*,
    ///                                 number=xxx[\s]*,[\s]*x_<[\s]*x-coordinate;y_<[\s]*y-coordinate;width_100;height_100
    ///       CameraAlarmDescriptor = image-pane[\s]+Type[\s]*=[\s]*Camera[\s]*,[\s]*initial_key=[\s]*xxx[\s]*,[\s]*number=xxx,
    ///                                [\s]*x_<[\s]*x-coordinate;y_<[\s]*y-coordinate;width_100;height_100,
    ///                                [\s]*camera_id=[\s]*{guid},[\s]*display_option=[\s]*(
    ///                                  (Live) |
    ///                                  (InstantPlayback[\s]*,[\s]*initial_duration=[\s]*{d+}) |
    ///                                  (PausedInstantPlayback[\s]*,[\s]*initial_duration=XX) |
    ///                                  (InstantPlaybackWithLoop)
    ///                                )
    /// </item>
    /// </list>
    ///</para>
    /// </remarks>
    IEnumerable<AlarmImagePaneSetting> GetImagePaneSettings(AlarmData alarmData);

    /// <summary>
    /// Gets the image panes for an alarm. Panes are sorted in order of pane creation,
    /// not in order of pane numbering.
    /// </summary>
    /// <param name="alarmData">The alarm.</param>
    /// <param name="desiredContentType">List contains only image panes of specified type.</param>
    /// <returns>List of image pane settings.</returns>
    /// <remarks>
    /// <para><paramref name="alarmData"/> is parsed by its AlarmDescriptorKey and DisplayName.
    /// If the AlarmDescriptorKey is defined, DisplayName is ignored.</para>
    ///
    /// <para>An empty list is returned if parsing <see cref="AlarmData.DisplayName"/> or
    /// <see cref="AlarmData.AlarmDescriptorKey"/> fails:
    /// <list type="bullet">
    /// <item>DisplayName should match the following pattern:
    ///       ^image-pane[\s]+number=[\s]*{\d+}[\s]*-[\s]*({\d+}|ALL),[\s]+type=({CAMERA|DOCUMENT})[;\d\s=,]*$.
    ///       If set it can describes multiple image panes. See samples in VMS Help about Alarm command file.</item>
    /// <item>AlarmDescriptorKey is a string describing a single image pane and should match the following pattern:
    ///       ^[DocumentAlarmDescriptor][;|CameraAlarmDescriptor][;]$, where
    ///       DocumentAlarmDescriptor = image-pane[\s]+Type[\s]*=[\s]*Document[\s]*,[\s]*initial_key=xxx[\s]*,
    ///                                 number=xxx[\s]*,[\s]*x_<[\s]*x-coordinate;y_<[\s]*y-coordinate;width_100;height_100
    ///       CameraAlarmDescriptor = image-pane[\s]+Type[\s]*=[\s]*Camera[\s]*,[\s]*initial_key=[\s]*xxx[\s]*,[\s]*number=xxx,
    ///                                [\s]*x_<[\s]*x-coordinate;y_<[\s]*y-coordinate;width_100;height_100,
    ///                                [\s]*camera_id=[\s]*{guid},[\s]*display_option=[\s]*(
    ///                                  (Live) |
    ///                                  (InstantPlayback[\s]*,[\s]*initial_duration=[\s]*{d+}) |
    ///                                  (PausedInstantPlayback[\s]*,[\s]*initial_duration=XX) |
    ///                                  (InstantPlaybackWithLoop)
    ///                                )
    /// </item>
    /// </list>
    ///</para>
    /// </remarks>
    IEnumerable<AlarmImagePaneSetting> GetImagePaneSettings(AlarmData alarmData, AlarmImagePaneContentType desiredContentType);
  }
}
