/*
 * Specialises the inherited isolate-device command for a controller. All constructors funnel into
 * one that passes addressing, lifetime, object id, restore flag, isolate options, cause, format
 * and payload to the base with the object type Controller. The inherited Restore flag and
 * IsolatedOptions then drive the command key, so the key and the description change with instance
 * state. GetTopic appends the class name to the base topic.
 */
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
    [ResultingEvent("ControllerEventType.Isolate")]
    public class ControllerIsolateCommand : BaseIsolateDeviceCommand
    {
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType => OpenSolroviaCommandType.Isolate;

        [DoNotLog]
        public override string CommandTypeString => getCommandType();

        public ControllerIsolateCommand()
            : base(OpenAlveVikType.Controller)
        {

        }

        /// <summary>
        /// Isolate form: restore is false, cause RemoteCommand, format None and no payload.
        /// </summary>
        public ControllerIsolateCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            EventSourceLatchOrIsolateType isolatedOptions)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, false, isolatedOptions, CauseType.RemoteCommand,
            MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Here restore comes after the options, but the full constructor takes restore before the
        /// options; the two overloads order these arguments differently.
        /// </summary>
        public ControllerIsolateCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            EventSourceLatchOrIsolateType isolatedOptions, bool restore)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, isolatedOptions, CauseType.RemoteCommand,
            MessageFormat.None, null)
        {
        }

        public ControllerIsolateCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            bool restore,
            EventSourceLatchOrIsolateType isolatedOptions,
            CauseType cause,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, restore, isolatedOptions, cause, format, payload)
        {
        }

        /// <summary>
        /// This method is an instance member because the key depends on Restore and
        /// IsolatedOptions. For example, with Restore false and options 0 it returns
        /// "TransactionProvider_IODeviceIsolateCommand " with a trailing space. With Restore true
        /// and non-zero options, the options' enum text follows the de-isolate key after the space.
        /// </summary>
        private string getCommandType()
        {
            var defaultDescriptionBuilder = new StringBuilder();
            var command = !Restore ?
                "TransactionProvider_IODeviceIsolateCommand" : "TransactionProvider_IODeviceDeisolateCommand";
            defaultDescriptionBuilder.Append(command); defaultDescriptionBuilder.Append(" ");
            // Zero options add nothing, so only non-zero values are named.
            if (IsolatedOptions != 0)
                defaultDescriptionBuilder.Append(IsolatedOptions.ToString());
            return defaultDescriptionBuilder.ToString();
        }

        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className="); builder.Append("ControllerIsolateCommand"); builder.Append(';');
        }


        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // The description embeds the key, so it carries the restore state and options too.
                // For example: "Command: TransactionProvider_IODeviceIsolateCommand  - Controller
                // 9 ", where the double space comes from the key's own trailing space.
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
    }
}
