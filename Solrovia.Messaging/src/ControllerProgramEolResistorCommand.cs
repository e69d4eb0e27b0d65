/*
 * Defines a controller command that carries two 16-bit values, AlarmValue and SecureValue. The
 * six-argument constructor chains to the full one with MessageFormat.None and a null payload. The
 * full constructor hands addressing, format and payload to the base class and then sets the two
 * values. Each value has a tag constant that is passed to its PropertyPrivateImplementer attribute
 * and is also used in description formatting. No constructor sets NoAcknowledgeRequired or passes
 * a cause.
 */
using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescriptionAttribute()]
    [ExternalApplicationUseAttribute("Unison.P2")]
    public class ControllerProgramEolResistorCommand : CommandMessage
    {
        /// <summary>
        /// This constructor leaves both values at 0 until their setters are used.
        /// </summary>
        public ControllerProgramEolResistorCommand() : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Both values are ushort, so each ranges from 0 to 65535; larger ints fail to convert at
        /// the call site.
        /// </summary>
        public ControllerProgramEolResistorCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            ushort alarmValue,
            ushort secureValue)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, alarmValue, secureValue, MessageFormat.None, null)
        {
        }

        public ControllerProgramEolResistorCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            ushort alarmValue,
            ushort secureValue,
            MessageFormat format,
            byte[] payload)
            : base(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                OpenAlveVikType.Controller,
                objectId,
                format,
                payload
                )
        {
            // The values are stored only after the base constructor has run, so base
            // initialisation cannot see them.
            AlarmValue = alarmValue;
            SecureValue = secureValue;
        }

        /// <summary>
        /// Returns the command type thats being sent
        /// </summary>
        public override OpenSolroviaCommandType CommandType
        {
            // This override has no RequiredForLookup attribute and always returns Others.
            get { return OpenSolroviaCommandType.Others; }
        }

        /// <summary>
        /// This key matches the AlarmValue property name.
        /// </summary>
        public const string AlarmValueTag = "AlarmValue";

        [PropertyPrivateImplementer(AlarmValueTag)]
        [DescriptionFormatPropertyAttribute()]
        public ushort AlarmValue { get; set; }

        /// <summary>
        /// This key matches the SecureValue property name.
        /// </summary>
        public const string SecureValueTag = "SecureValue";

        [PropertyPrivateImplementer(SecureValueTag)]
        [DescriptionFormatPropertyAttribute()]
        public ushort SecureValue { get; set; }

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
                // When ObjectType has no text, the output drops the " - " part and goes straight
                // to the object id.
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
            // The base entries come first, then "className=ControllerProgramEolResistorCommand;".
            builder.Append("className=ControllerProgramEolResistorCommand");
            builder.Append(';');
        }

        /// <summary>
        /// The Command Type that this object will report.
        /// </summary>
        /// <returns></returns>
        private static String GetCommandType()
        {
            return "TransactionProvider_ControllerProgramEolResistorCommand";
        }
    }
}
