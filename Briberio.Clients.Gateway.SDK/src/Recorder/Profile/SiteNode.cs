using System.Collections.Generic;

namespace Briberio.Clients.Gateway.SDK.Recorder.Profile
{
    /// <summary>
    /// Defines the site node.
    /// </summary>
    public class SiteNode : ProfileNode
    {
        /// <summary>
        /// Default name used if site node does not have value for icon name.
        /// </summary>
        private const string DefaultIconName = "site_1.png";

        /// <summary>
        /// List of children nodes.
        /// </summary>
        private List<ProfileNode> _children;

        /// <summary>
        /// Initializes instance of the <see cref="SiteNode"/> class.
        /// </summary>
        internal SiteNode() :
            base()
        {
            _children = new List<ProfileNode>();
            // Sites are containers, so node type and a default icon are set here; the icon holds
            // until the profile supplies its own name.
            NodeType = NodeType.Site;
            IconName = DefaultIconName;
            // Description is taken from Name at construction time, so it is whatever Name holds
            // now, not a value that tracks later changes.
            Description = Name;
        }

        /// <summary>
        /// Adds a child node.
        /// </summary>
        /// <param name="child">Child node.</param>
        internal void AddChild(ProfileNode child)
        {
            _children.Add(child);
        }

        /// <summary>
        /// Gets the children nodes.
        /// </summary>
        /// <returns>Children nodes.</returns>
        public IList<ProfileNode> Children
        {
            get
            {
                // Returns the live list, so callers can add or remove children directly, bypassing
                // AddChild.
                return _children;
            }
        }

        /// <summary>
        /// Gets if site has children nodes.
        /// </summary>
        /// <returns>Flag value.</returns>
        public bool HasChildren
        {
            get
            {
                return _children.Count > 0;
            }
        }
    }
}
