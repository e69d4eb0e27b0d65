namespace Solrovia.Messaging
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using Solrovia.Attributes;
    using Solrovia.Commands.CommandsCommon;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Base class for 'restart' type messages.
    /// Implements the Restore tag.
    /// </summary>
    [Serializable]
    public abstract class RestorableCommand : CommandMessage
    {
        /// <summary>
        /// Name of the tag.
        /// </summary>
        public const string RestoreTag = "Restore";

        /// <summary>
        /// Initializes a new instance of the <see cref="RestorableCommand"/> class.
        /// </summary>
        protected RestorableCommand()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RestorableCommand"/> class.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        protected RestorableCommand(OpenAlveVikType objectType)
            : base(objectType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RestorableCommand"/> class.
        /// </summary>
        /// <param name="commandMessage">The command message base.</param>
        protected RestorableCommand(RestorableCommandBase commandMessage)
            : base(commandMessage)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RestorableCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time To Live.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="restore">If set to false suspend, otherwise restore.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The payload format.</param>
        /// <param name="payload">The payload itself.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected RestorableCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            System.TimeSpan timeToLive,
            OpenAlveVikType objectType,
            int objectId,
            bool restore,
            CauseType cause,
            Enums.MessageFormat format,
            byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, objectType, objectId, cause, format, payload)
        {
            // Setting Restore here goes through the property setter and may rebuild the message
            // base.
            this.Restore = restore;
        }

        /// <summary>
        /// Creates a new DIAL message base, using the pre-defined
        /// or default settings for the current object.
        /// </summary>
        protected override void SetNewCommandMessageBase()
        {
            // Defaults to false when the current base is missing or is not a
            // RestorableCommandBase.
            bool restoreFlag = false;

            // The flag must be read before the base call below replaces the message base, or the
            // current value would be lost.
            RestorableCommandBase restorableCommandBase = base.CommandMessageBase as RestorableCommandBase;
            // The "as" cast gives null rather than throwing when there is no base yet or it is of
            // a different type.
            if (restorableCommandBase != null)
            {
                // The captured flag is written back onto the new base after it is built.
                restoreFlag = restorableCommandBase.Restore;
            }

            // we need to override this, and get a message base, so other
            // values are set correctly
            base.SetNewCommandMessageBase();
            ((RestorableCommandBase)this.CommandMessageBase).Restore = restoreFlag;
        }

        /// <summary>
        /// Gets or sets the restore flag.
        /// </summary>
        /// <value>
        /// The restore flag.
        /// </value>
        [PropertyPrivateImplementer(RestoreTag)]
        public bool Restore
        {
            // The value lives in the message base rather than in a field, so it follows whatever
            // base is current.
            get
            {
                // This assumes the current base is a RestorableCommandBase; any other type makes
                // the cast throw InvalidCastException.
                return ((RestorableCommandBase)this.CommandMessageBase).Restore;
            }

            // The new value is written first, then the base is rebuilt only if the value actually
            // changed.
            set
            {
                // The comparison is made before the write, so setting the same value twice does no
                // rebuild.
                bool refresh = ((RestorableCommandBase)this.CommandMessageBase).Restore != value;
                ((RestorableCommandBase)this.CommandMessageBase).Restore = value;
                // The rebuild reads the value just written and carries it over to the new base, so
                // it is not lost.
                if (refresh)
                {
                    // Assigning a value that differs from the current one always produces a fresh
                    // message base.
                    this.SetNewCommandMessageBase();
                }
            }
        }

        /// <summary>
        /// Gets the default description.
        /// </summary>
        /// <returns>
        /// The description.
        /// </returns>
        [DoNotLog]
        public override string DefaultDescription
        {
            // The virtual CommandTypeString is used, so each subclass's own name appears in the
            // text.
            get
            {
                StringBuilder stringBuilder = new StringBuilder();

                stringBuilder.Append("Command: ");
                stringBuilder.Append(this.CommandTypeString);

                // The type segment is added only when the type's text is non-empty.
                if (this.ObjectType.ToString().Length > 0)
                {
                    stringBuilder.Append(" - ");
                    stringBuilder.Append(this.ObjectType);
                }

                // The id is written between spaces, leaving a trailing space at the end.
                stringBuilder.AppendFormat(" {0} ", this.ObjectId);

                return stringBuilder.ToString();
            }
        }
    }
}
