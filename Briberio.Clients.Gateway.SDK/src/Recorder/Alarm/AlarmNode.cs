using Briberio.Clients.Gateway.SDK.Recorder.Profile;

namespace Briberio.Clients.Gateway.SDK.Recorder.Alarm
{
    /// <summary>
    /// An alarm of the user's alarm profile, with the user's permissions on it.
    /// </summary>
    public class AlarmNode : ProfileNode
    {
        internal AlarmNode()
        {
            NodeType = NodeType.Alarm;
        }
    }
}
