/*
 * Defines a controller command that wraps a SetMasterKeyCommand, named by WrappedType. MasterKey
 * stores nothing locally: its getter and setter cast MessageBase to SetMasterKeyCommand and use
 * that object's MasterKey. The constructors take a ushort object id. The shorter constructor
 * supplies CauseType.RemoteCommand, MessageFormat.None and a null payload to the full one. The
 * full constructor passes addressing to the base class first and only then assigns MasterKey, so
 * the key lands in whatever wrapped message exists at that point.
 */
using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Commands.CommandsCommon;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescriptionAttribute()]
    public sealed class ControllerMasterKeyCommand : CommandMessage
    {
        /// <summary>
        /// The parameterless constructor sets no key; MasterKey then reads whatever the wrapped
        /// message holds.
        /// </summary>
        public ControllerMasterKeyCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// The ushort object id is widened when passed on to the base, which receives it as
        /// objectId.
        /// </summary>
        public ControllerMasterKeyCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            byte[] masterKey)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, masterKey, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        public ControllerMasterKeyCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            byte[] masterKey,
            CauseType cause,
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
            // This goes through the MasterKey setter, so if MessageBase is not a
            // SetMasterKeyCommand at this point, the cast throws.
            MasterKey = masterKey;
        }

        [DoNotLog]
        public override Type WrappedType
        {
            // Sealing the class fixes this as the wrapped type; MasterKey depends on MessageBase
            // being that type.
            get { return typeof(SetMasterKeyCommand); }
        }

        /// <summary>
        /// MasterKey is excluded from logging and description formatting, so descriptions built
        /// from formatted properties do not include the key bytes.
        /// </summary>
        public const string MasterKeyTag = "MasterKey";
        [PropertyPrivateImplementer(MasterKeyTag)]
        [DoNotLog]
        public byte[] MasterKey
        {
            // Each read and write casts MessageBase again; there is no cached reference.
            get { return ((SetMasterKeyCommand)(MessageBase)).MasterKey; }
            set { ((SetMasterKeyCommand)(MessageBase)).MasterKey = value; }
        }

        [RequiredForLookup]
        [DescriptionFormatPropertyAttribute()]
        public override OpenSolroviaCommandType CommandType
        {
            // RequiredForLookup marks this value for lookups; it is always Others.
            get { return OpenSolroviaCommandType.Others; }
        }

        /// <summary>
        /// Message Type that this object will report.
        /// </summary>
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
                // The description is built from ObjectType and ObjectId only, so MasterKey never
                // appears in it.
                sb.Append(GetCommandType());
                sb.Append(s);
                if (ObjectType.ToString().Length > 0)
                {
                    sb.Append(" - ");
                    sb.Append(ObjectType.ToString());
                }
                sb.AppendFormat(" {0} ", ObjectId);
                return sb.ToString();
            }
        }

        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            // The base entries come first, then "className=ControllerMasterKeyCommand;".
            builder.Append("className=ControllerMasterKeyCommand");
            builder.Append(';');
        }

        /// <summary>
        /// The Command Type that this object will report.
        /// </summary>
        /// <returns></returns>
        private static String GetCommandType()
        {
            return "TransactionProvider_ControllerMasterKeyCommand";
        }
    }
}
