using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    /// <summary>
    /// Represents the state of an 8001 reader (<see cref="NodeCategory.Reader"/>:<see cref="NodeType.Default"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each 8001 reader node.
    /// </summary>
    public sealed class Reader8001EventState : NodeStateBase
    {
        /// <summary>
        /// Node category that this class is used to describe.
        /// </summary>
        public override NodeCategory Category => NodeCategory.Reader;

        /// <summary>
        /// Gets or sets a value indicating whether the reader is offline or not.
        /// </summary>
        [Category("Communication")]
        public bool Offline { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is tampered with or not.
        /// </summary>
        [Category("Tamper")]
        public bool Tamper { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is at the unlock level or not.
        /// </summary>
        public bool LevelUnlock { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is at the block level or not.
        /// </summary>
        public bool LevelBlock { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is at the card and pin level or not.
        /// </summary>
        public bool LevelCardAndPin { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is at the card level or not.
        /// </summary>
        public bool LevelCard { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is at the gin level or not.
        /// </summary>
        public bool LevelGin { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is at the egress level or not.
        /// </summary>
        public bool LevelEgress { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is at the operator acknowledge level or not.
        /// </summary>
        public bool LevelOperatorAcknowledge { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is at the override level or not.
        /// </summary>
        public bool LevelOverride { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is isolated or not.
        /// </summary>
        [Category("Log")]
        public bool Isolate { get; set; }
    }
}
