namespace Solrovia.Messaging
{
    using System;
    using System.Text;
    using System.ComponentModel.Composition;
    
    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Send Network Address To Rtu Command
    /// </summary>
    [Serializable]
    [SimulateMessage()] 
    [FormatMessageDescription]
    public sealed class BaseStationSendNetworkAddressesToRtuCommand : Solrovia.Messaging.BaseStationRtuCommand
    {
        /************************************************************************/
        /* CONSTRUCTORS                                                         */
        /************************************************************************/
        #region constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public BaseStationSendNetworkAddressesToRtuCommand()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationSendNetworkAddressesToRtuCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The controller id.</param>
        /// <param name="rtuNumber">The rtu number.</param>
        public BaseStationSendNetworkAddressesToRtuCommand(LogicalAddress logicalSourceAddress,
                                                LogicalAddress logicalTargetAddress,
                                                TimeSpan timeToLive,
                                                int objectId,
                                                int rtuNumber):
            this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, rtuNumber, Solrovia.Messaging.Enums.CauseType.RemoteCommand, Solrovia.Messaging.Enums.MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationSendNetworkAddressesToRtuCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="rtuNumber">The rtu number.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public BaseStationSendNetworkAddressesToRtuCommand(LogicalAddress logicalSourceAddress,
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
            // CommandType is Others here, so the command cannot be told apart by this value;
            // routing relies on the className entry that GetTopic appends.
            get
            {
                return Solrovia.Messaging.Enums.OpenSolroviaCommandType.Others;
            }
        }

        /************************************************************************/
        /* DoNotLog Properties                                                  */
        /************************************************************************/

        /// <summary>
        ///  Command text.
        /// Used to view a human readable text in Transaction Log. 
        /// Not to be used to identify type. Use <see cref="OpenSolroviaMessageType"/>
        /// </summary>
        [DoNotLog()]
        public override string CommandTypeString
        {
            // This string is for display in the transaction log only and must not be used to
            // identify the message type.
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
                // info is always empty here, so appending it adds nothing to the description.
                string info = string.Empty;

                StringBuilder StrBuilder = new StringBuilder();

                StrBuilder.Append("Command: ");
                StrBuilder.Append(getCommandType());
                StrBuilder.Append(info);

                // An enum's ToString always yields at least its numeric text, so this branch
                // always runs and the type name is always included.
                if (ObjectType.ToString().Length > 0)
                {
                    StrBuilder.Append(" - ");
                    StrBuilder.Append(ObjectType.ToString());

                }
                // The object id is padded with a space on both sides, so the result ends in a
                // space, for example "Command:
                // TransactionProvider_BaseStationSendNetworkAddressesToRtuCommand - BaseStation 12
                // ".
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

            // The base topic is written first and this class entry follows it, so the topic ends
            // with "className=BaseStationSendNetworkAddressesToRtuCommand;". Renaming the class
            // without updating this string breaks routing to the matching transaction provider.
            builder.Append("className=BaseStationSendNetworkAddressesToRtuCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        private static string getCommandType()
        {
            // This key is returned as a fixed literal and is shared by CommandTypeString and
            // DefaultDescription, so changing it changes both.
            return "TransactionProvider_BaseStationSendNetworkAddressesToRtuCommand";
        } 
        #endregion
    }
 }
