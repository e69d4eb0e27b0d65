using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;
using Solrovia.Commands.CommandsCommon;
using Solrovia.Serialization.Formatters.Asn1;
using Enums = Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// A restorable command to isolate something for a defined length of time
    /// </summary>
    [Serializable]
    public abstract class IsolateTimedCommand : RestorableCommand
    {
        /// <summary>
        /// The <see cref="HasDuration"/> tag.
        /// </summary>
        public const string HasDurationTag = "HasDuration";

        /// <summary>
        /// The <see cref="Duration"/> tag.
        /// </summary>
        public const string DurationTag = "Duration";

        #region constructors -------------------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="IsolateTimedCommand"/> class.
        /// </summary>
        /// <param name="objectType">the open solrovia object type that this command should include</param>        
        protected IsolateTimedCommand(OpenAlveVikType objectType) : base(objectType)
        {

        }


        /// <summary>
        /// Initializes a new instance of the <see cref="IsolateTimedCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectType">the open solrovia object type that this command should include</param>
        /// <param name="objectId">the device id</param>
        /// <param name="restore">if set to <c>true</c> the isolation should be restored, otherwise it should be isolated.</param>
        /// <param name="isolateTime">the target isolate command</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        protected IsolateTimedCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, OpenAlveVikType objectType,
            ushort objectId, bool restore, TimeSpan? isolateTime,
            Enums.CauseType cause, Enums.MessageFormat format, byte[] payload) :
            base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectType, objectId, restore, cause, format, payload)
        {
            // Can't just set the HasDuration to be true, if the value of the Duration parameter is not specified.
            // Instead, set HasDuration depending on whether Duration was specified.
            HasDuration = isolateTime.HasValue;

            // Duration is only written when a time was given; with no time, the wrapped command
            // keeps whatever duration it already had and HasDuration alone marks it as absent.
            if (isolateTime.HasValue)
                Duration = isolateTime.Value;
        }

        #endregion -----------------------------------------------------------

        /// <summary>
        /// Gets the type of the wrapped.
        /// </summary>
        /// <value>The type of the wrapped.</value>
        [DoNotLog]
        public sealed override Type WrappedType
        {
            // Shared with the other isolate command bases, so the Duration cast below relies on
            // IsolateCommand implementing ICommandContainsDuration.
            get { return typeof(IsolateCommand); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has duration.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance has duration; otherwise, <c>false</c>.
        /// </value>
        [PropertyPrivateImplementer(HasDurationTag)]
        [DescriptionFormatProperty(false)]
        public bool HasDuration { get; set; }

        /// <summary>
        /// Get or sets a value specifying the length of time the device should remain isolated.
        /// </summary>
        /// <value>The duration.</value>
        [PropertyPrivateImplementer(DurationTag)]
        [DescriptionFormatProperty(false)]
        public TimeSpan Duration
        {
            // Duration lives in the wrapped command, reached through ICommandContainsDuration
            // rather than a field of this class.
            get { return ((ICommandContainsDuration)CommandMessageBase).Duration; }
            set { ((ICommandContainsDuration)CommandMessageBase).Duration = value; }
        }

        /// <summary>
        /// Gets or sets a <see cref="TimeSpan"/> specifying the length of time the device
        /// should remain isolated
        /// </summary>
        /// <value>The isolate time.</value>
        [Asn1Ignore]
        [DoNotLog]
        public TimeSpan? IsolateTime
        {
            get
            {
                // HasDuration decides the result, so a stored Duration is hidden whenever
                // HasDuration is false; zero with HasDuration true comes back as a zero span, not
                // null.
                return HasDuration ? Duration : (TimeSpan?)null;
            }
            set
            {
                // Both values are set together so the pair never disagrees; a null value clears
                // HasDuration and writes TimeSpan.Zero as the duration.
                HasDuration = value.HasValue;
                Duration = value.GetValueOrDefault();
            }
        }
    }
}
