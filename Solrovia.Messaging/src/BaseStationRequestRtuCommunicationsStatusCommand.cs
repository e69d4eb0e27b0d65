namespace Solrovia.Messaging
{
    using System;
    using System.Text;
    using System.ComponentModel.Composition;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// BaseStation status request for a specific Rtu
    /// </summary>
    [Serializable]
    [SimulateMessage()]
    [FormatMessageDescription]
    public sealed class BaseStationRequestRtuCommunicationsStatusCommand : Solrovia.Messaging.BaseStationRtuCommand
    {
        /************************************************************************/
        /* CONSTRUCTORS                                                         */
        /************************************************************************/
        #region constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public BaseStationRequestRtuCommunicationsStatusCommand() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRequestRtuCommunicationsStatusCommand"/> class.
        /// to create Versions Command and a default one.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="rtuNumber">The rtu number.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public BaseStationRequestRtuCommunicationsStatusCommand(LogicalAddress logicalSourceAddress,
                                                LogicalAddress logicalTargetAddress,
                                                TimeSpan timeToLive,
                                                int objectId,
                                                int rtuNumber,
                                                Solrovia.Messaging.Enums.CauseType cause,
                                                Solrovia.Messaging.Enums.MessageFormat format,
                                                byte[] payload)
            : base(logicalSourceAddress,
                    logicalTargetAddress,
                    timeToLive,
                    objectId,
                    rtuNumber,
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
                // The command type is Others; the class in the topic names the request.
                return Solrovia.Messaging.Enums.OpenSolroviaCommandType.Others;
            }
        }
        /************************************************************************/
        /* DoNotLog Properties                                                  */
        /************************************************************************/
        
        /// <summary>
        /// Command text.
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
                // Unlike its siblings, this getter has no empty info string and builds the same
                // text directly.
                StringBuilder StrBuilder = new StringBuilder();

                StrBuilder.Append("Command: ");
                StrBuilder.Append(getCommandType());

                // An enum's ToString is never empty, so this branch always runs.
                if (ObjectType.ToString().Length > 0)
                {
                    StrBuilder.Append(" - ");
                    StrBuilder.Append(ObjectType.ToString());
                }
                // The id is the object id, not the rtu number; the rtu number does not appear in
                // the description.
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

            // This must match the class name that the transaction provider is looked up by.
            builder.Append("className=BaseStationRequestRtuCommunicationsStatusCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        private static string getCommandType()
        {
            // This key feeds both CommandTypeString and DefaultDescription.
            return "TransactionProvider_BaseStationRequestRtuCommunicationsStatusCommand";
        } 
        #endregion
    }
 }
