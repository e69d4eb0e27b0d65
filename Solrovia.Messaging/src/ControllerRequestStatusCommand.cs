/*
 * Defines a controller status request that wraps a RequestCommand. StatusType and Options are held
 * as ordinary properties on this class, not in the wrapped message. Both the parameterless and the
 * full constructor set the wrapped message's Identifier to "/Status/". The nine-argument
 * constructor chains to the full one with CauseType.RemoteCommand, MessageFormat.None and a null
 * payload. CommandType reports RequestData, and IsBlockable always reports false.
 */
using System;
using Solrovia.Attributes;
using Solrovia.Commands.CommandsCommon;
using Solrovia.Messaging.Enums;
using System.Text;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescriptionAttribute()]
    [ExternalApplicationUseAttribute("Unison.P1")]
    public class ControllerRequestStatusCommand : CommandMessage
    {
        public ControllerRequestStatusCommand()
            : base(OpenAlveVikType.Controller)
        {
            // The as-cast yields null when the underlying message is not a RequestCommand, and
            // then the Identifier assignment is skipped.
            RequestCommand rc = GetUnderlyingMessage() as RequestCommand;
            // The further cast to NodeConfigurationCommand throws InvalidCastException if the
            // object is not one.
            if (rc != null) ((NodeConfigurationCommand)rc).Identifier = "/Status/";
        }

        /// <summary>
        /// StatusType and Options are placed after the cause parameter when passed to the full
        /// constructor, so the argument order differs between the two overloads.
        /// </summary>
        public ControllerRequestStatusCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            UInt16 objectId,
            SiteStatusType statusType,
            SiteStatusOptions options)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, CauseType.RemoteCommand, statusType, options, MessageFormat.None, null)
        {
        }

        public ControllerRequestStatusCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            UInt16 objectId,
            CauseType cause,
            SiteStatusType statusType,
            SiteStatusOptions options,
            
            MessageFormat format,
            byte[] payload)
            : base(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                OpenAlveVikType.Controller,
                objectId,
                cause,
                format,
                payload
                )
        {
            // These two are auto-properties on this class, so setting them does not touch the
            // wrapped RequestCommand.
            StatusType = statusType;
            Options = options;

            // This repeats the Identifier setup from the parameterless constructor, because the
            // full constructor does not chain to that one.
            RequestCommand rc = GetUnderlyingMessage() as RequestCommand;
            if (rc != null) ((NodeConfigurationCommand)rc).Identifier = "/Status/";
        }

        /// <summary>
        /// This names the type that the underlying message is checked against in the constructors.
        /// </summary>
        [DoNotLog]
        public override Type WrappedType { get { return typeof(RequestCommand); } }

        /// <summary>
        /// StatusTypeTag is passed to the PropertyPrivateImplementer attribute on StatusType.
        /// </summary>
        public const string StatusTypeTag = "StatusType";

        [PropertyPrivateImplementer(StatusTypeTag)]
        [DescriptionFormatPropertyAttribute()]
        public SiteStatusType StatusType { get; set; }

        public const string OptionsTag = "Options";

        [DescriptionFormatPropertyAttribute()]
        public SiteStatusOptions Options { get; set; }

        /// <summary>
        /// Returns the command type thats being sent
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatPropertyAttribute()]
        public override OpenSolroviaCommandType CommandType
        {
            // The RequiredForLookup attribute marks this value for lookups, and the value is
            // always RequestData.
            get { return OpenSolroviaCommandType.RequestData; }
        }

        [DoNotLog]
        public override string CommandTypeString { get { return GetCommandType(); } }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                string s = String.Empty;
                StringBuilder sb = new StringBuilder();
                sb.Append("Command: ");
                sb.Append(GetCommandType());
                sb.Append(s);
                if (ObjectType.ToString().Length > 0)
                {
                    sb.Append(" - ");
                    // This Append overload takes an object and appends its ToString text.
                    sb.Append(ObjectType);
                }
                sb.AppendFormat(" {0} ", ObjectId);

                return sb.ToString();
            }
        }

        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            // The base entries come first, then "className=ControllerRequestStatusCommand;".
            builder.Append("className=ControllerRequestStatusCommand");
            builder.Append(';');
        }

        [DoNotLog]
        public override bool IsBlockable
        {
            get
            {
                // This is a constant false, whatever the instance's state.
                return false;
            }
        }


        /// <summary>
        /// The Command Type that this object will report.
        /// </summary>
        /// <returns></returns>
        private static String GetCommandType()
        {
            return "TransactionProvider_ControllerRequestStatusCommand";
        }
    }
}
