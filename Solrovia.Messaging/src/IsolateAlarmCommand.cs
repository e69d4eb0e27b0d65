using System;
using Solrovia.Attributes;
using Solrovia.Commands.CommandsCommon;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Messaging
{
    /// <summary>
    /// A command to isolate an open solrovia object
    /// </summary>
    ///<typeparam name="T">An alarm type associated with the object type that has been overridden.</typeparam>
    [Serializable]
    public abstract class IsolateAlarmCommand<T> : RestorableCommand where T : struct 
    {
        /// <summary>
        /// The <see cref="AlarmType"/> tag.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public const string AlarmTypeTag = "AlarmType";

        /// <summary>
        /// Initializes a new instance of the <see cref="IsolateCommand"/> class.
        /// </summary>
        /// <param name="objectType">the open solrovia object type that this command should include</param>        
        protected IsolateAlarmCommand(OpenAlveVikType objectType) : base(objectType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IsolateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectType">the open solrovia object type that this command should include</param> 
        /// <param name="objectId">the open solrovia object id that this command should include</param>
        /// <param name="restore">if set to <c>true</c> the isolation should be restored, otherwise it should be isolated.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The parsed original payload.</param>
        protected IsolateAlarmCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, OpenAlveVikType objectType, int objectId,
            bool restore, Enums.CauseType cause, Enums.MessageFormat format, byte[] payload) :
            this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectType, objectId, restore, null, cause, format, payload)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IsolateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectType">the open solrovia object type that this command should include</param>
        /// <param name="objectId">the open solrovia object id that this command should include</param>
        /// <param name="restore">if set to <c>true</c> the isolation should be restored, otherwise it should be isolated.</param>
        /// <param name="alarmType"> The alarm type that is to be isolated</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The parsed original payload.</param>
        protected IsolateAlarmCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, OpenAlveVikType objectType,
            int objectId, bool restore,
            T? alarmType, Enums.CauseType cause, Enums.MessageFormat format,
                                 byte[] payload) : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectType, objectId, restore, cause, format, payload)
        {
            // A null alarm type is kept as null rather than defaulted, so a command built through
            // the shorter constructor carries no alarm type at all.
            AlarmType = alarmType;
        }

        /// <summary>
        /// Gets the type of the wrapped.
        /// </summary>
        /// <value>The type of the wrapped.</value>
        [DoNotLog]
        public sealed override Type WrappedType { get { return typeof(IsolateCommand); } }

        /// <summary>
        /// The alarm type that is to be isolated
        /// </summary>
        /// <value>The alarm type.</value>
        [PropertyPrivateImplementer(AlarmTypeTag)]
        public T? AlarmType { get; set; }
    }
}
