using System;
using System.Text;
using Solrovia.Core.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Command sent to a power supply to isolate the power supply
    /// </summary>
    [global::System.Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P1")]
    [ResultingEvent("PowerSupplyEventType.Isolated")]
    public class PowerSupplyIsolateCommand : BaseIsolateDeviceCommand
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSupplyIsolateCommand"/> class.
        /// </summary>
        public PowerSupplyIsolateCommand()
            : base(OpenAlveVikType.PowerSupplyDevice)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSupplyIsolateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="isolatedOptions">The isolated options.</param>
        public PowerSupplyIsolateCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int objectId, EventSourceLatchOrIsolateType isolatedOptions)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, false, isolatedOptions, CauseType.RemoteCommand, MessageFormat.None, null )
        { 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSupplyIsolateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="isolatedOptions">reset, serious, or minor option </param>
        /// <param name="restore">If set to <c>true</c> the power supply is de-isolated.</param>
        /// <remarks>
        /// Setting the restore parameter to <c>true</c> will de-isolate the power supply.
        /// </remarks>
        public PowerSupplyIsolateCommand(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            int objectId, 
            EventSourceLatchOrIsolateType isolatedOptions,
            bool restore)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, restore, isolatedOptions, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSupplyIsolateCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the power supply.</param>        
        /// <param name="restore">If set to <c>true</c> the power supply is de-isolated.</param>
        /// <param name="isolatedOptions">reset, serious, or minor option </param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        /// <remarks>
        /// Setting the restore parameter to <c>true</c> will de-isolate the power supply.
        /// </remarks>
        public PowerSupplyIsolateCommand(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            int objectId, 
            bool restore, 
            EventSourceLatchOrIsolateType isolatedOptions, 
            CauseType cause, 
            MessageFormat format, 
            byte[] payload)
            :
            base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.PowerSupplyDevice, objectId, restore, isolatedOptions, cause, format, payload)
        {
 
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Builds the command type text from Restore and IsolatedOptions. CommandTypeString and
        /// DefaultDescription both call this, so they always agree.
        /// </summary>
        private string getCommandType()
        {
            StringBuilder builder = new StringBuilder();

            // Only Restore picks the key. An isolate and a de-isolate command with the same
            // options differ in this part of the text alone.
            string messageType = Restore ? "TransactionProvider_PowerSupplyDeIsolateCommand" : "TransactionProvider_PowerSupplyIsolateCommand";

            builder.Append(messageType);
            // The space is added even when no option follows. With IsolatedOptions at None the
            // result ends in a trailing space, e.g. "TransactionProvider_PowerSupplyIsolateCommand
            // ".
            builder.Append(" ");

            // None adds nothing. Any other value is added by its enum name through
            // StringBuilder.Append(object), i.e. ToString().
            if (IsolatedOptions != EventSourceLatchOrIsolateType.None) builder.Append(IsolatedOptions);

            return builder.ToString();
        }

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base entries come first, then this class's "className=...;" entry. Each entry
            // ends with ';', so the topic reads as a run of key=value; pairs.
            base.GetTopic(builder);

            builder.Append("className=PowerSupplyIsolateCommand");
          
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
                // Isolate and de-isolate both report Isolate here. Only Restore tells them apart.
                return OpenSolroviaCommandType.Isolate;
            }
        }

        /// <summary>
        /// Gets the type of the command as string.
        /// </summary>
        /// <value>The type of the command as string.</value>
        [DoNotLog]
        public override String CommandTypeString
        {
            get
            {
                // This is worked out on every read, so it follows later changes to Restore or
                // IsolatedOptions.
                return getCommandType();
            }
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


                // Result shape: "Command: <type> - <ObjectType> <ObjectId> ". For object 12 the
                // text ends in " 12 ", with a space on both sides of the id.
                builder.Append("Command: ");
                builder.Append(getCommandType());

                // The " - <ObjectType>" part is added only when the enum value's text is not
                // empty.
                if (ObjectType.ToString().Length > 0)
                {
                    builder.Append(" - ");
                    builder.Append(ObjectType);
                }

                // The spaces around the id are part of the format and are kept on purpose.
                builder.AppendFormat(" {0} ", ObjectId);

                return builder.ToString();
            }
        }

        #endregion
    }
}
