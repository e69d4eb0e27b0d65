using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;
using System;
using System.Text;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Represents a command to start a battery test on a power supply
    /// </summary>
    [global::System.Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P1")]
    [ResultingEvent("PowerSupplyEventType.BatteryTestCommenced")]
    [ResultingEvent("PowerSupplyEventType.BatteryTestFinished")]
    public class PowerSupplyTestCommand : PowerSupplyCommand
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PowerSupplyTestCommand
        /// </summary>
        public PowerSupplyTestCommand()
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSupplyTestCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="restore">If set to <c>true</c> [restore].</param>
        public PowerSupplyTestCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, bool restore)
            : this (logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSupplyTestCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="restore">IF set to <c>true</c> [restore].</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public PowerSupplyTestCommand(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            int objectId, 
            bool restore,            
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.PowerSupplyDevice, objectId, restore, CauseType.RemoteCommand, format, payload)
        {
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base topic entries go first, then this class's name entry ended by ';'.
            base.GetTopic(builder);

            builder.Append("className=PowerSupplyTestCommand");

            builder.Append(';');
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <value>The type of the command.</value>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            get
            {
                // A battery test has no specific command type of its own, so it reports Others.
                return OpenSolroviaCommandType.Others;
            }
        }

        /// <summary>
        /// Gets the type of the command as string.
        /// </summary>
        /// <value>The type of the command as string.</value>
        [DoNotLog]
        public override string CommandTypeString
        {
            get
            {
                // The text is the same whether Restore is true or false, so the description cannot
                // show a restore.
                return getCommandType();
            }
        }

        /// <summary>
        /// Gets the type of the wrapped command type.
        /// </summary>
        /// <value>The type of the wrapped command.</value>
        [Solrovia.Attributes.DoNotLog]
        public sealed override System.Type WrappedType
        {
            // Sealed, so a derived class cannot change which command type this message wraps.
            get { return typeof(Solrovia.Commands.CommandsCommon.LoadTestCommand); }
        }

        /// <summary>
        /// Gets the default text description of the command.
        /// </summary>
        /// <value>The default text description.</value>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder builder = new StringBuilder();

                builder.Append("Command: ");
                // Same shape as the other commands: "Command: TransactionProvider_Test -
                // <ObjectType> <ObjectId> ".
                builder.Append(getCommandType());

                if (ObjectType.ToString().Length > 0)
                {
                    builder.Append(" - ");
                    builder.Append(ObjectType.ToString());
                }

                // The id is padded with a space on each side. For object 3 the text ends in " 3 ".
                builder.AppendFormat(" {0} ", ObjectId);

                return builder.ToString();
            }
        }
        #endregion
        /// <summary>
        /// Static because the text reads no instance state. It is the same for every test command.
        /// </summary>
        private static string getCommandType()
        {
            return "TransactionProvider_Test";
        }

    }

}
