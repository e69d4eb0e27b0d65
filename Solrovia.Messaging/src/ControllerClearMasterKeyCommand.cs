namespace Solrovia.Messaging
{
    using System;
    using System.Text;
    using System.ComponentModel.Composition;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;
    
    /// <summary>
    /// A Command to the Controller to clear the master key
    /// </summary>
    [Serializable()]
    [SimulateMessage()]
    [FormatMessageDescription]
    public class ControllerClearMasterKeyCommand : Solrovia.Messaging.CommandMessage
    {
        /************************************************************************/
        /* CONSTRUCTORS                                                         */
        /************************************************************************/
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public ControllerClearMasterKeyCommand()
            : base(OpenAlveVikType.Controller)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerClearMasterKeyCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The controller id.</param>
        public ControllerClearMasterKeyCommand(LogicalAddress logicalSourceAddress,
                                                LogicalAddress logicalTargetAddress,
                                                TimeSpan timeToLive,
                                                int objectId):
            this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, Solrovia.Messaging.Enums.CauseType.RemoteCommand, Enums.MessageFormat.None, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerClearMasterKeyCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The controller id.</param>
        /// <param name="cause">The cause of message</param>
        /// <param name="format">The format of message</param>
        /// <param name="payload">The payload.</param>
        public ControllerClearMasterKeyCommand(LogicalAddress logicalSourceAddress,
                                                LogicalAddress logicalTargetAddress,
                                                TimeSpan timeToLive,
                                                int objectId,
                                                Solrovia.Messaging.Enums.CauseType cause,
                                                Solrovia.Messaging.Enums.MessageFormat format,
                                                byte[] payload)
                    : base(logicalSourceAddress,
                    logicalTargetAddress, 
                    timeToLive,
                    OpenAlveVikType.Controller,
                    objectId,
                    cause,
                    format,
                    payload)
        {

        }

        #endregion

        /************************************************************************/
        /* PROPERTIES                                                           */
        /*                                                                      */
        /************************************************************************/
        #region Properties

        /// <summary>
        /// Gets the OpenSolrovia command type.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override Solrovia.Messaging.Enums.OpenSolroviaCommandType CommandType
        {
            get
            {
                // Others does not identify this command; the topic's class entry does.
                return Solrovia.Messaging.Enums.OpenSolroviaCommandType.Others;
            }
        }

        /************************************************************************/
        /* DoNotLog Properties                                                  */
        /************************************************************************/
        
        /// <summary>
        /// Command type string.
        /// Used to view a human readable text in Transaction Log. 
        /// Not to be used to identify type. Use <see cref="OpenSolroviaMessageType"/> 
        /// </summary>
        [DoNotLog()]
        public override string CommandTypeString
        {
            // This string is for display in the log only.
            get { return getCommandType(); }
        }
        
        /// <summary>
        /// Default description that will be written into a string.
        /// Passed into <see cref="TransactionLog"/> if Description is not set.
        /// </summary>
        [DoNotLog()]
        public override string DefaultDescription
        {
            get
            {
                // info is always empty and has no effect on the output.
                string info = string.Empty;

                StringBuilder StrBuilder = new StringBuilder();

                StrBuilder.Append("Command: ");
                StrBuilder.Append(getCommandType());
                StrBuilder.Append(info);
                
                // An enum's ToString is never empty, so the type name is always written.
                if (ObjectType.ToString().Length > 0)
                {
                    StrBuilder.Append(" - ");
                    StrBuilder.Append(ObjectType.ToString());
                }
                // For controller 4 the result is "Command:
                // TransactionProvider_ControllerClearMasterKeyCommand - Controller 4 ".
                StrBuilder.AppendFormat(" {0} ", ObjectId);

                return StrBuilder.ToString();
            }
        }

        #endregion

        /************************************************************************/
        /* METHODS                                                              */
        /************************************************************************/
        #region methods

        /// <summary>
        /// Used to overwrite GetTopic() methods of the classes overwriting.
        /// Here the MEF names of the specific transaction provider should be added.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            //Calling base class version first
            base.GetTopic(builder);

            // The class name must match exactly, because it selects the transaction provider.
            builder.Append("className=ControllerClearMasterKeyCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        private static string getCommandType()
        {
            // The fixed key is shared by the display text and the description.
            return "TransactionProvider_ControllerClearMasterKeyCommand";
        }
        #endregion
    }
}
