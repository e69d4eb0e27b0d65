using System;
using Solrovia.Attributes;
using Solrovia.Commands.CommandsCommon;
using Solrovia.Core.Contracts;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Messaging
{
    /// <summary>
    /// A restorable command to isolate something
    /// </summary>
    [Serializable]
    public abstract class BaseIsolateDeviceCommand : RestorableCommand
    {
        /// <summary>
        /// The <see cref="IsolatedOptions"/> tag.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public const string IsolatedOptionsTag = "IsolatedOptions";

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseIsolateDeviceCommand"/> class.
        /// </summary>
        /// <param name="objectType">the open solrovia object type that this command should include</param>        
        protected BaseIsolateDeviceCommand(OpenAlveVikType objectType) : base(objectType)
        {

        }


        /// <summary>
        /// Initializes a new instance of the <see cref="BaseIsolateDeviceCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectType">the open solrovia object type that this command should include</param>
        /// <param name="objectId">the open solrovia object id that this command should include</param>
        /// <param name="restore">if set to <c>true</c> the isolation should be restored, otherwise it should be isolated.</param>
        /// <param name="isolatedOptions">the target isolate command</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The parsed original payload.</param>
        protected BaseIsolateDeviceCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, OpenAlveVikType objectType,
            int objectId, bool restore,
            EventSourceLatchOrIsolateType isolatedOptions,
            Enums.CauseType cause, Enums.MessageFormat format, byte[] payload) :
            base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectType, objectId, restore, cause, format, payload)
        {
            // Assigned through the property, so it lands in the wrapped IsolateCommand and needs
            // the base constructor to have run first.
            IsolatedOptions = isolatedOptions;
        }

        /// <summary>
        /// Gets the type of the wrapped.
        /// </summary>
        /// <value>The type of the wrapped.</value>
        [DoNotLog]
        public sealed override Type WrappedType
        {
            // Every isolate command variant reports the same wrapped type, so the inner message is
            // always cast to IsolateCommand below.
            get { return typeof(IsolateCommand); }
        }

        /// <summary>
        /// The isolation options of the wrapped isolate command
        /// </summary>
        /// <value>The isolated options.</value>
        [PropertyPrivateImplementer(IsolatedOptionsTag)]
        public EventSourceLatchOrIsolateType IsolatedOptions
        {
            // The value is not stored here but read from the wrapped isolate command, so it
            // depends on the base having created an IsolateCommand as the wrapped message.
            get { return ((IsolateCommand)CommandMessageBase).IsolatedAlarms; }
            // Writing this property changes the wrapped command directly; there is no local copy
            // to keep in step.
            set { ((IsolateCommand)CommandMessageBase).IsolatedAlarms = value; }
        }

    }

}
