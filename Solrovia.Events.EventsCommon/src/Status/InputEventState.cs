using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon.Status
{
    /// <summary>
    /// Represents the state of a non-8001/XP input point (<see cref="NodeCategory.Input"/>:3:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each non-8001/XP input node.
    /// </summary>
    public sealed class InputEventState : NodeStateBase
    {
        /// <summary>
        /// Node category that this class is used to describe.
        /// </summary>
        public override NodeCategory Category => NodeCategory.Input;

        /// <summary>
        /// Gets or sets a value indicating whether the input is active or not.
        /// </summary>
        [Category("Intrusion")]
        [DefaultValue(false)]
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the input is isolated or not.
        /// </summary>
        [DefaultValue(false)]
        public bool Isolate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the input has an open circuit or not.
        /// </summary>
        [Category("Tamper")]
        [DefaultValue(false)]
        public bool OpenCircuit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the input has a short circuit or not.
        /// </summary>
        [Category("Tamper")]
        [DefaultValue(false)]
        public bool ShortCircuit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the input has an alarm trouble or not.
        /// </summary>
        [Category("Tamper")]
        [DefaultValue(false)]
        public bool Trouble { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the input has latched or not.
        /// </summary>
        [DefaultValue(false)]
        public bool Latch { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the input has masked or not.
        /// </summary>
        [Category("Tamper")]
        [DefaultValue(false)]
        public bool Mask { get; set; }

        /// <summary>
        ///  Gets or sets a value indicating whether the input has had a range reduction or not.
        /// </summary>
        [DefaultValue(false)]
        public bool RangeReduction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the input has experience a test failure or not.
        /// </summary>
        [DefaultValue(false)]
        public bool TestFail { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the input is being tested or not.
        /// </summary>
        [DefaultValue(false)]
        public bool ActiveTest { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the input is being tested for masking or not.
        /// </summary>
        [DefaultValue(false)]
        public bool MaskTest { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the input is being tested for short circuit or not.
        /// </summary>
        [DefaultValue(false)]
        public bool ShortCircuitTest { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input is being tested for open circuit or not.
        /// </summary>
        [DefaultValue(false)]
        public bool OpenCircuitTest { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input is being tested for trouble or not.
        /// </summary>
        [DefaultValue(false)]
        public bool TroubleTest { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input is being reduced in range or not.
        /// </summary>
        [DefaultValue(false)]
        public bool RangeReductionTest { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input is being tested for test failure or not.
        /// </summary>
        [DefaultValue(false)]
        public bool TestFailTest { get; set; }
    }
}
