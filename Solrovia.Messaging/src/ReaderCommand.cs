using System;
using Solrovia.Core.Contracts;
using Solrovia.Messaging;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Base class of all commands that are sent to the ReaderProvider
    /// </summary>
    [global::System.Serializable]

    public abstract class ReaderCommand : CommandMessage
    {
        /// <summary>
        /// This field defaults to false. Because of that, a new command built with restore false
        /// does not trigger the rebuild in the Restore setter.
        /// </summary>
        private bool restore;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderCommand"/> class.
        /// </summary>
        protected ReaderCommand() : base(OpenAlveVikType.Reader)
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id of the Reader.</param>
        /// <param name="restore">If set to <c>true</c> the device is cancelled.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected ReaderCommand(LogicalAddress logicalSourceAddress, 
                                LogicalAddress logicalTargetAddress, 
                                TimeSpan timeToLive, 
                                int objectId, 
                                bool restore,
                                CauseType cause,
                               MessageFormat format,
                               byte[] payload)
            : 
            base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Reader, objectId, cause, format, payload)
        {            
            // This runs after the base constructor and goes through the setter, which can call the
            // overridable SetNewCommandMessageBase. That call is why CA2214 is suppressed above.
            Restore = restore;
        }
        #endregion
        #region Properties

        /// <summary>
        /// Gets a value indicating a restore command was received
        /// </summary>
        public bool Restore
        {
            get { return restore; }
            set
            {
                // Compare before assigning. After the assignment, the old value is lost and the
                // change can no longer be detected.
                bool haschanged = restore != value;

                restore = value;

                // The command message base is rebuilt only on a real change. Setting the same
                // value again keeps the existing one and anything stored in it.
                if (haschanged)
                    SetNewCommandMessageBase();

            }
        }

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
                // Readers default to Others. Derived reader commands here do not override it.
                return OpenSolroviaCommandType.Others;
            }
        }

        #endregion
    }
}
