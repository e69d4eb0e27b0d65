using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon.Status
{
    /// <summary>
    /// Represents the state of a reader node (<see cref="NodeCategory.Reader"/>:<see cref="NodeType.Default"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each reader node.
    /// </summary>
    public sealed class ReaderEventState : NodeStateBase
    {
        /// <summary>
        /// Node category that this class is used to describe.
        /// </summary>
        public override NodeCategory Category => NodeCategory.Reader;

        /// <summary>
        /// Gets or sets a value indicating whether the reader is offline or not.
        /// </summary>
        [Category("Communication")]
        [DefaultValue(false)]
        public bool Offline { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is tampered with or not.
        /// </summary>
        [Category("Tamper")]
        [DefaultValue(false)]
        public bool Tamper { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is unlocked or not.
        /// </summary>
        [DefaultValue(false)]
        public bool Unlock { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is blocked or not.
        /// </summary>
        [DefaultValue(false)]
        public bool Block { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is in card operation or not.
        /// </summary>
        [DefaultValue(false)]
        public bool CardOperation { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is in card and pin operation or not.
        /// </summary>
        [DefaultValue(false)]
        public bool CardAndPinOperation { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is in pin or card operation or not.
        /// </summary>
        [DefaultValue(false)]
        public bool PinOrCardOperation { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is isolated or not.
        /// </summary>
        [DefaultValue(false)]
        public bool Isolate { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader is in lockout or not.
        /// </summary>
        [DefaultValue(false)]
        public bool Lockout { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader's internal battery has failed or not.
        /// </summary>
        [DefaultValue(false)]
        public bool InternalBatteryFail { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the reader has a radio fault or not.
        /// </summary>
        [DefaultValue(false)]
        public bool RadioFault { get; set; }
    }
}
