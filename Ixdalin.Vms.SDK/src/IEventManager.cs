namespace Ixdalin.Vms.SDK
{
  using System.Collections.Generic;

  /// <summary>
  /// Commands that deliver the events of the VMS to event receivers.
  /// </summary>
  public interface IEventManager
  {
    /// <summary>
    /// Registers the receiver for one event type.
    /// </summary>
    bool Register(EventReceiver eventReceiver, string eventType);

    /// <summary>
    /// Registers the receiver for the events of one device.
    /// </summary>
    bool Register(EventReceiver eventReceiver, Device device);

    /// <summary>
    /// Registers the receiver for the events of the devices.
    /// </summary>
    bool Register(EventReceiver eventReceiver, IEnumerable<Device> devices);

    /// <summary>
    /// Registers the receiver for all events.
    /// </summary>
    bool Register(EventReceiver eventReceiver);

    /// <summary>
    /// Unregisters the receiver.
    /// </summary>
    bool Unregister(EventReceiver eventReceiver);

    /// <summary>
    /// Gets all event types the VMS knows.
    /// </summary>
    IEnumerable<string> GetAllEventTypes();

    /// <summary>
    /// Gets the event types of the device.
    /// </summary>
    IEnumerable<string> GetEventTypes(Device device);

    /// <summary>
    /// Gets the current states of all devices as events.
    /// </summary>
    IEnumerable<EventData> GetInitialEvents();
  }
}
