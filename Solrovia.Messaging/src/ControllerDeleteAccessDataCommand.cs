/*
 * Defines a command addressed to a controller that carries delete options and a controller memory
 * model, and supplies the text used to describe and route it. Both constructors that take
 * arguments pass source and target addresses, lifetime, object id, format and payload to the base,
 * with the object type fixed to Controller. They then store the two settings on this object. The
 * shorter form passes format None and a null payload. DefaultDescription and CommandTypeString
 * share one fixed key from getCommandType, and GetTopic extends the base topic with the class
 * name.
 */
using Solrovia.Messaging.Enums;
using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Messaging
{
    /// <summary>
    /// The <see cref="ControllerDeleteAccessDataCommand"/> class defines the format of the 
    /// Controller delete access data command.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P2")]
    public class ControllerDeleteAccessDataCommand : CommandMessage
    {
        /// <summary>
        /// These tags are constants so they can serve as the attribute arguments on the two
        /// properties below.
        /// </summary>
        public const string DeleteOptionsTag = "DeleteOptions";
        public const string MemoryModelTag = "MemoryModel";

        [PropertyPrivateImplementer(DeleteOptionsTag)]
        [DescriptionFormatProperty(false)]
        public DeleteAccessOptions DeleteOptions { get; set; }

        [PropertyPrivateImplementer(MemoryModelTag)]
        [DescriptionFormatProperty(false)]
        public ControllerMemoryModel MemoryModel { get; set; }

        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType => OpenSolroviaCommandType.Others;
        
        [DoNotLog]
        public override string CommandTypeString => getCommandType();

        public ControllerDeleteAccessDataCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Convenience form: format None and no payload.
        /// </summary>
        public ControllerDeleteAccessDataCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            DeleteAccessOptions deleteOptions,
            ControllerMemoryModel memoryModel)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, deleteOptions,
            memoryModel, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// The object type is not a parameter; Controller is passed to the base here.
        /// </summary>
        public ControllerDeleteAccessDataCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            DeleteAccessOptions deleteOptions,
            ControllerMemoryModel memoryModel,
            MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Controller, objectId, format, payload)
        {
            DeleteOptions = deleteOptions;
            MemoryModel = memoryModel;
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // The description includes only the key, the object type and the id; DeleteOptions
                // and MemoryModel do not appear. For object 7 it reads "Command:
                // TransactionProvider_ControllerDeleteAccessDataCommand - Controller 7 ", with a
                // trailing space.
                var tempStr = string.Empty;

                var defaultDescriptionBuilder = new StringBuilder();

                defaultDescriptionBuilder.Append("Command: ");
                defaultDescriptionBuilder.Append(getCommandType());
                defaultDescriptionBuilder.Append(tempStr);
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
        /// Calls the base first so its topic fields come before
        /// "className=ControllerDeleteAccessDataCommand;".
        /// </summary>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className="); builder.Append("ControllerDeleteAccessDataCommand"); builder.Append(';');
        }

        private static string getCommandType()
        {
            return "TransactionProvider_ControllerDeleteAccessDataCommand";
        }
    }
}
