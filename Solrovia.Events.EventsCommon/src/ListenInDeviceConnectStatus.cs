/*
 * Connection outcomes for a listen-in device, with Connected as 0.
 */
namespace Solrovia.Events.EventsCommon
{
    public enum ListenInDeviceConnectStatus
    {
        Connected,
        Disconnected,
        FailedToConnect,
    }
}
