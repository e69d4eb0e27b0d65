namespace Solrovia.Messaging.Commands.Controller
{
    using System;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// The card forgive command.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescriptionAttribute]
    public sealed class ControllerCardForgiveCommand : CommandMessage
    {
        /// <summary>
        /// The card tag.
        /// </summary>
        public const string CardsTag = "Card";

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerCardForgiveCommand"/> class.
        /// </summary>
        public ControllerCardForgiveCommand()
            : base(OpenAlveVikType.Controller)
        {
            // These controller commands always address object id 1.
            ObjectId = 1;
        }

        /// <summary>
        /// Gets command to be handled locally by the controller.
        /// LogicalAddress ObjectType determines the consumer.
        /// </summary>
        [DoNotLog]
        public override Type WrappedType
        {
            // WrappedType should be used for the ActionManager look up.
            get { return typeof(Solrovia.Commands.CommandsCommon.CardForgiveCommand); }
        }

        /// <summary>
        /// Gets or sets Card.
        /// </summary>
        public byte[] Card
        {
            get
            {
                // The cast assumes MessageBase holds a CardForgiveCommand; any other type makes
                // the property throw InvalidCastException.
                return ((Solrovia.Commands.CommandsCommon.CardForgiveCommand)this.MessageBase).CardNumber;
            }

            set
            {
                ((Solrovia.Commands.CommandsCommon.CardForgiveCommand)this.MessageBase).CardNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating which unit under test type.
        /// </summary>
        public int TestData
        {
            get
            {
                return ((Solrovia.Commands.CommandsCommon.CardForgiveCommand)this.MessageBase).TestDataCommon;
            }

            set
            {
                ((Solrovia.Commands.CommandsCommon.CardForgiveCommand)this.MessageBase).TestDataCommon = value;
            }
        }

        /// <summary>
        /// Gets the command id.
        /// Used to indicate a command/response.
        /// Values between 0x1 - 9e exclusive.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            // Every command here reports Others, so the class name in the topic and
            // CommandTypeString tell them apart.
            get { return OpenSolroviaCommandType.Others; }
        }

        /// <summary>
        /// Gets the command type description.
        /// </summary>
        [DoNotLog]
        public override string CommandTypeString
        {
            get { return getCommandType(); }
        }

        /// <summary>
        /// Gets the default description.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // The best way is to use LogBuilder and modify the format via configuration.
                var sb = new StringBuilder();

                sb.Append("Command: ");

                sb.Append(getCommandType());

                // An enum's ToString is never empty, so the separator and object type are always
                // appended.
                if (this.ObjectType.ToString().Length > 0)
                {
                    sb.Append(" - ");
                    sb.Append(this.ObjectType);
                }

                sb.AppendFormat(" {0} ", this.ObjectId);

                return sb.ToString();
            }
        }

        /// <summary>
        /// The get topic.
        /// </summary>
        /// <param name="builder">
        /// The builder.
        /// </param>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);

            // The class name goes into the topic after the base entries, and the trailing
            // semicolon ends the key=value pair.
            builder.Append("className=ControllerCardForgiveCommand");

            builder.Append(';');
        }

        /// <summary>
        /// Gets the command type based on the object type and id.
        /// </summary>
        /// <returns>Returns the command type.</returns>
        private static string getCommandType()
        {
            return "TransactionProvider_ControllerCardForgiveCommand";
        }
    }
}
