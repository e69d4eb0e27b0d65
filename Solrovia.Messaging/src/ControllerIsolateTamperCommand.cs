/*
 * Defines a timed isolate command for a controller's input tamper alarm, built on the inherited
 * timed isolate command. All constructors funnel into one that gives the base addressing,
 * lifetime, object id, restore flag, optional isolate duration, cause, format and payload. That
 * constructor then sets the inner IsolateCommand's alarms to InputTamper. IsolatedOptions reads
 * and writes those alarms on the inner command. The key chosen from the inherited Restore flag
 * feeds CommandTypeString and DefaultDescription, and GetTopic appends the class name.
 */
using Solrovia.Commands.CommandsCommon;
using Solrovia.Messaging.Enums;
using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P1")]
    public class ControllerIsolateTamperCommand : IsolateTimedCommand
    {
        /// <summary>
        /// This is a compile-time constant so it can serve as the argument to the attribute on
        /// IsolatedOptions.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public const string IsolatedOptionsTag = "IsolatedOptions";
        
        /// <summary>
        /// The value is not kept on this object; both accessors go through the inner command and
        /// cast it directly to IsolateCommand, which throws if the inner command is of another
        /// type.
        /// </summary>
        [DoNotLog]
        [PropertyPrivateImplementer(IsolatedOptionsTag)]
        public EventSourceLatchOrIsolateType IsolatedOptions
        {
            get => ((IsolateCommand)CommandMessageBase).IsolatedAlarms;

            set => ((IsolateCommand)CommandMessageBase).IsolatedAlarms = value;
        }

        [RequiredForLookup]
        public override OpenSolroviaCommandType CommandType => OpenSolroviaCommandType.Isolate;

        [DoNotLog]
        public override string CommandTypeString => getCommandType();
        
        /// <summary>
        /// This constructor does not set InputTamper; only the full constructor below assigns it.
        /// </summary>
        public ControllerIsolateTamperCommand()
            : base(OpenAlveVikType.Controller)
        {

        }

        /// <summary>
        /// Set form: restore is false and the given duration is passed on as the isolate time.
        /// </summary>
        public ControllerIsolateTamperCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            TimeSpan isolateTime)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, false, isolateTime, CauseType.RemoteCommand,
            MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Restore form: the isolate time is passed as null.
        /// </summary>
        public ControllerIsolateTamperCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId, bool restore)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, null, CauseType.RemoteCommand,
            MessageFormat.None, null)
        {
        }

        /// <summary>
        /// The tamper alarm is written after the base has built the inner command, so it is in
        /// place for the lifetime of a message made through this path.
        /// </summary>
        public ControllerIsolateTamperCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            bool restore,
            TimeSpan? isolateTime,
            CauseType cause,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, restore, 
                  isolateTime, cause, format, payload)
        {
            ((IsolateCommand)CommandMessageBase).IsolatedAlarms = EventSourceLatchOrIsolateType.InputTamper; 
        }

        /// <summary>
        /// The base topic is written first; "className=ControllerIsolateTamperCommand;" follows.
        /// </summary>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className="); builder.Append("ControllerIsolateTamperCommand"); builder.Append(';');
        }


        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // For object 6 with Restore false the result is "Command:
                // TransactionProvider_ControllerIsolateTamperSet - Controller 6 "; the duration
                // and alarm type are not shown.
                var defaultDescriptionBuilder = new StringBuilder();

                defaultDescriptionBuilder.Append("Command: ");
                defaultDescriptionBuilder.Append(getCommandType());
                if (ObjectType.ToString().Length > 0)
                {
                    defaultDescriptionBuilder.Append(" - ");
                    defaultDescriptionBuilder.Append(ObjectType.ToString());
                }
                defaultDescriptionBuilder.AppendFormat(" {0} ", ObjectId);

                return defaultDescriptionBuilder.ToString();
            }
        }
        
        /// <summary>
        /// Returns the Reset key when Restore is true and the Set key otherwise; this is an
        /// instance method because it reads Restore.
        /// </summary>
        private string getCommandType()
        {
            return Restore ?
                "TransactionProvider_ControllerIsolateTamperReset" :
                "TransactionProvider_ControllerIsolateTamperSet";
        }
    }
}
