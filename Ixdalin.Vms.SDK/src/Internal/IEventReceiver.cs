namespace Ixdalin.Vms.SDK.Internal
{
    /// <summary>
    /// Receiver of events; <see cref="EventReceiver"/> is its public base.
    /// </summary>
    internal interface IEventReceiver
    {
        void OnEvent(EventData eventData);
    }
}
