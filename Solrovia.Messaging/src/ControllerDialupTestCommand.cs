/*
 * Defines a command addressed to a controller that asks for a dialup test of a given type on a
 * numbered line, and supplies its description and topic text. Both constructors that take
 * arguments pass addressing, lifetime, object id, format and payload to the base with the object
 * type fixed to Controller. They then store the line number and test type on this object. The
 * shorter form uses format None and a null payload. Unlike several sibling commands, CommandType
 * here carries no lookup attribute.
 */
using Solrovia.Messaging.Enums;
using System;
using System.Text;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ControllerDialupTestCommand : CommandMessage
    {
        /// <summary>
        /// These constants are used as attribute arguments, which is why they are const.
        /// </summary>
        public const string LineNumberTag = "LineNumber";
        public const string TestTypeTag = "TestType";

        [PropertyPrivateImplementer(LineNumberTag)]
        [DescriptionFormatProperty(false)]
        public int LineNumber { get; set; }

        [PropertyPrivateImplementer(TestTypeTag)]
        [DescriptionFormatProperty(false)]
        public DialupTestType TestType { get; set; }

        [DoNotLog]
        public override string CommandTypeString => getCommandType();

        public ControllerDialupTestCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// The test type comes before the line number in the parameter list, so callers must mind
        /// the order of the two trailing arguments.
        /// </summary>
        public ControllerDialupTestCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            DialupTestType testType,
            int lineNumber)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, testType, lineNumber, MessageFormat.None, null)
        {
        }

        public ControllerDialupTestCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            DialupTestType testType,
            int lineNumber,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, format, payload)
        {
            LineNumber = lineNumber;
            TestType = testType;
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // The result holds the key, the object type and the id only. For object 3 it is
                // "Command: TransactionProvider_ControllerDialupTestCommand - Controller 3 "; the
                // test type and line number are left out.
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
        /// The base topic is written first, then "className=ControllerDialupTestCommand;" is
        /// appended.
        /// </summary>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className="); builder.Append("ControllerDialupTestCommand"); builder.Append(';');
        }

        public override OpenSolroviaCommandType CommandType => OpenSolroviaCommandType.Others;

        private static string getCommandType()
        {
            return "TransactionProvider_ControllerDialupTestCommand";
        }
    }
}
