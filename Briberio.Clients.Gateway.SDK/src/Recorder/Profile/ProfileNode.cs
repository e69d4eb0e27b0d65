using System.Collections.Generic;

namespace Briberio.Clients.Gateway.SDK.Recorder.Profile
{
    /// <summary>
    /// A node of a profile: a site, a device or an alarm, with the user's permissions on it.
    /// </summary>
    public class ProfileNode
    {
        private readonly List<string> _permissions = new List<string>();

        internal ProfileNode()
        {
        }

        public NodeType NodeType { get; protected set; }

        /// <summary>
        /// Id of the node at the server; requests name devices by it
        /// </summary>
        public string ProfileId { get; internal set; }

        public string Name { get; internal set; }

        public string Description { get; internal set; }

        public string IconName { get; internal set; }

        /// <summary>
        /// The permissions of the user on this node
        /// </summary>
        public IList<string> Permissions
        {
            get { return _permissions.AsReadOnly(); }
        }

        public bool HasPermission(string aPermission)
        {
            return _permissions.Contains(aPermission);
        }

        internal void AddPermission(string aPermission)
        {
            _permissions.Add(aPermission);
        }
    }
}
