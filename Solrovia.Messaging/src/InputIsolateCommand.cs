using System;
using System.Text;
using Solrovia.Messaging.Enums;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Input isolate input command.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P1")]
    [ResultingEvent("InputEventType.Isolate")]
    public class InputIsolateCommand : IsolateTimedCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InputIsolateCommand"/> class for use during deserialization.
        /// </summary>
        public InputIsolateCommand()
            : base(OpenAlveVikType.Input)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputIsolateCommand"/> class for isolating.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="isolateTime">The isolate time.</param>
        public InputIsolateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, UInt16 objectId, TimeSpan isolateTime)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, false, isolateTime, CauseType.RemoteCommand, MessageFormat.None, null)
        { }
        /// <summary>
        /// Initializes a new instance of the <see cref="InputIsolateCommand"/> class for restoring.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="restore">Restore if true otherwise isolate.</param>
        public InputIsolateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, UInt16 objectId, Boolean restore)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, null, CauseType.RemoteCommand, MessageFormat.None, null)
        { }

        /// <summary>
        /// The object id is a UInt16 here, so inputs above 65535 cannot be addressed by this
        /// command. Both public constructors route through this one with CauseType.RemoteCommand.
        /// </summary>
        public InputIsolateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, UInt16 objectId, Boolean restore, TimeSpan? isolateTime, CauseType cause, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Input, objectId, restore, isolateTime, cause, format, payload)
        {
        }

        /// <summary>
        /// Gets the command type.
        /// </summary>
        /// <value>The command type.</value>
        [RequiredForLookup]
        public override OpenSolroviaCommandType CommandType
        {
            // Isolate is reported whether Restore is true or false; only CommandTypeString tells
            // the two apart.
            get { return OpenSolroviaCommandType.Isolate; }
        }

        //The same as the RTN it's replaced for
        [DoNotLog]
        public override string CommandTypeString
        {
            // Changes with Restore, unlike the fixed names used by other commands.
            get { return getCommandType(); }
        }

        /// <summary>
        /// Gets the default description.
        /// </summary>
        /// <value>The default description.</value>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder returnStr = new StringBuilder();
                returnStr.Append("Command: " + getCommandType());

                // The separator and ObjectType text appear only for a non-empty ObjectType string.
                if (ObjectType.ToString().Length > 0)
                {
                    returnStr.Append(" - ");
                    returnStr.Append(ObjectType.ToString());
                }

                returnStr.AppendFormat(" {0} ", ObjectId);
                return returnStr.ToString();
            }
        }

        /// <summary>
        /// Retrieves the Wire topic to send on
        /// </summary>
        /// <param name="builder">Builder to add topics to</param>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            // Topic filters match this exact class name.
            builder.Append("className=InputIsolateCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Instance method because the name depends on Restore. True gives
        /// "TransactionProvider_Deisolate" and false gives "TransactionProvider_Isolate".
        /// </summary>
        private string getCommandType()
        {
            return this.Restore ? "TransactionProvider_Deisolate" : "TransactionProvider_Isolate";
        }
    }
}
