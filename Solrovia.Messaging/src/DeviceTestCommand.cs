/*
 * Defines a device test command for a customer object that wraps a LoadTestCommand. WrappedType is
 * sealed, so subclasses cannot change the wrapped type. The ResultingEvent attributes list the
 * battery-test-commenced and battery-test-finished device events. The four-argument constructor
 * chains to the full one with MessageFormat.None and a null payload, and the full constructor
 * fixes the object type to CustomerObject and the cause to RemoteCommand, so callers cannot choose
 * either.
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
    [ExternalApplicationUseAttribute("Unison.P1")]
    [ResultingEvent("DeviceEventType.BatteryTestCommenced")]
    [ResultingEvent("DeviceEventType.BatteryTestFinished")]
    public class DeviceTestCommand : DeviceCommand
    {
        /// <summary>
        /// This relies on the parameterless DeviceCommand constructor, which sets the object type
        /// to CustomerObject.
        /// </summary>
        public DeviceTestCommand()
        {
        }

        public DeviceTestCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Unlike the DeviceCommand base, this constructor takes no object type or cause; it passes
        /// CustomerObject and RemoteCommand itself.
        /// </summary>
        public DeviceTestCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            MessageFormat format,
            byte[] payload)
            : base(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                OpenAlveVikType.CustomerObject,
                objectId,
                CauseType.RemoteCommand,
                format,
                payload
                )
        {
        }

        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            // The base entries come first, then "className=DeviceTestCommand;".
            builder.Append("className=DeviceTestCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Returns the command type thats being sent
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatPropertyAttribute()]
        public override OpenSolroviaCommandType CommandType
        {
            // This override repeats the DeviceCommand value of Others and adds the
            // description-format attribute.
            get { return OpenSolroviaCommandType.Others; }
        }

        /// <summary>
        /// The Command Type that this object will report.
        /// </summary>
        [DoNotLog]
        public override string CommandTypeString { get { return GetCommandType(); } }

        [DoNotLog]
        public sealed override Type WrappedType
        {
            // Because the override is sealed, every subclass reports LoadTestCommand as its
            // wrapped type.
            get { return typeof(LoadTestCommand); }
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Command: ");
                sb.Append(GetCommandType());
                // For example, if ObjectType prints as CustomerObject and ObjectId is 7, the
                // result is "Command: TransactionProvider_Test - CustomerObject 7 ".
                if (ObjectType.ToString().Length > 0)
                {
                    sb.Append(" - ");
                    sb.Append(ObjectType);
                }
                sb.AppendFormat(" {0} ", ObjectId);
                return sb.ToString();
            }
        }

        /// <summary>
        /// The Command Type that this object will report.
        /// </summary>
        /// <returns></returns>
        private static String GetCommandType()
        {
            // This literal does not follow the TransactionProvider_<class name> pattern used by
            // the sibling commands; it is shared by the type string and the description.
            return "TransactionProvider_Test";
        }
    }
}
