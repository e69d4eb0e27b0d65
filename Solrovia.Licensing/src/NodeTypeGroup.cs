using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Licensing
{
    [DataContract]
    public class NodeTypeGroup
    {
        /// <summary>
        /// The list is created here so GetName and callers never see a null NodeTypes on a new
        /// group; a deserialized group only has what the document held.
        /// </summary>
        public NodeTypeGroup()
        {
            NodeTypes = new List<NodeTypeSID>();
        }

        /// <summary>
        /// Gets or sets the node types.
        /// </summary>
        /// <value>The node types.</value>
        [DataMember]
        public List<NodeTypeSID> NodeTypes { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Can't change without changing in Unison also.")]
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the name resource.
        /// </summary>
        /// <value>The name resource.</value>
        [DataMember]
        public Dictionary<string, string> NameResource { get; set; }

        /// <summary>
        /// Get the name in the specified culture
        /// </summary>
        /// <param name="cultureName">Name of culture.</param>
        public string GetName(string cultureName)
        {
            // A missing resource table or culture key falls back to Name, so the result is null
            // only when Name is null.
            if (NameResource == null)
                return Name;
            if (!NameResource.ContainsKey(cultureName))
                return Name;

            return NameResource[cultureName];
        }

        /// <summary>
        /// Get the name in the current culture
        /// </summary>
        public string GetName()
        {
            // Uses the thread's formatting culture, not CurrentUICulture, so a culture change on
            // the thread changes the returned name.
            return GetName(Thread.CurrentThread.CurrentCulture.Name);
        }

        /// <summary>
        /// Gets the node limit.
        /// </summary>
        /// <value>The node limit.</value>
        [DataMember]
        public int NodeLimit { get; set; }
    }
}
