namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// Define commands that control a VMS server.
  /// </summary>
  public interface IServerApi
  {
    /// <summary>
    /// Raised when the connection to the server is made.
    /// </summary>
    event EventHandler ConnectedEvent;

    /// <summary>
    /// Raised when the connection to the server is lost.
    /// </summary>
    event EventHandler ConnectionLostEvent;

    /// <summary>
    /// Id of the connected server.
    /// </summary>
    Guid ServerId { get; }

    /// <summary>
    /// Access to all devices.
    /// </summary>
    IDeviceManager DeviceManager { get; }

    /// <summary>
    /// Access to the cameras.
    /// </summary>
    ICameraManager CameraManager { get; }

    /// <summary>
    /// Access to the dome cameras.
    /// </summary>
    IDomeCameraManager DomeCameraManager { get; }

    /// <summary>
    /// Access to the inputs.
    /// </summary>
    IInputManager InputManager { get; }

    /// <summary>
    /// Access to the virtual inputs.
    /// </summary>
    IVirtualInputManager VirtualInputManager { get; }

    /// <summary>
    /// Access to the relays.
    /// </summary>
    IRelayManager RelayManager { get; }

    /// <summary>
    /// Access to the decoders.
    /// </summary>
    IDecoderManager DecoderManager { get; }

    /// <summary>
    /// Access to the camera sequences.
    /// </summary>
    ISequenceManager SequenceManager { get; }

    /// <summary>
    /// Access to the analog monitors.
    /// </summary>
    IAnalogMonitorManager AnalogMonitorManager { get; }

    /// <summary>
    /// Access to the recorders.
    /// </summary>
    IRecorderManager RecorderManager { get; }

    /// <summary>
    /// Access to the compound events.
    /// </summary>
    ICompoundEventManager CompoundEventManager { get; }

    /// <summary>
    /// Access to the schedules.
    /// </summary>
    IScheduleManager ScheduleManager { get; }

    /// <summary>
    /// Access to the matrix switchers.
    /// </summary>
    IMatrixManager MatrixManager { get; }

    /// <summary>
    /// Access to the logbook.
    /// </summary>
    ILogbook Logbook { get; }

    /// <summary>
    /// Access to mail sending.
    /// </summary>
    ISendManager SendManager { get; }

    /// <summary>
    /// Access to the alarms.
    /// </summary>
    IAlarmManager AlarmManager { get; }

    /// <summary>
    /// Access to the alarm settings.
    /// </summary>
    IAlarmConfigurationManager AlarmConfigurationManager { get; }

    /// <summary>
    /// Access to the events.
    /// </summary>
    IEventManager EventManager { get; }

    /// <summary>
    /// Access to the licence state of features.
    /// </summary>
    [Obsolete("This property will be removed in a future version.")]
    ILicenseChecker LicenseChecker { get; }

    /// <summary>
    /// Access to the time zones.
    /// </summary>
    ISystemTimeManager SystemTimeManager { get; }

    /// <summary>
    /// Access to the configuration export.
    /// </summary>
    IConfigurationManager ConfigurationManager { get; }

    /// <summary>
    /// Access to the intrusion panel areas.
    /// </summary>
    IIntrusionPanelAreaManager IntrusionPanelAreaManager { get; }

    /// <summary>
    /// Access to the intrusion panel doors.
    /// </summary>
    IIntrusionPanelDoorManager IntrusionPanelDoorManager { get; }

    /// <summary>
    /// Access to the intrusion panel points.
    /// </summary>
    IIntrusionPanelPointManager IntrusionPanelPointManager { get; }

    /// <summary>
    /// Access to the access system doors.
    /// </summary>
    IAccessSystemDoorManager AccessSystemDoorManager { get; }

    /// <summary>
    /// Access to the access system readers.
    /// </summary>
    IAccessSystemReaderManager AccessSystemReaderManager { get; }

    /// <summary>
    /// Access to the server information.
    /// </summary>
    IServerInformationManager ServerInformationManager { get; }

    /// <summary>
    /// Access to the storage devices.
    /// </summary>
    IStorageManager StorageManager { get; }
  }
}
