namespace Solrovia.Messaging
{
    using System;
    using System.Text;
    using System.ComponentModel.Composition;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// BaseStation set backup command
    /// </summary>
    [Serializable]
    [SimulateMessage()]
    [FormatMessageDescription]
    public class BaseStationSetBackupCommand : Solrovia.Messaging.CommandMessage
    {
        /************************************************************************/
        /* CONSTRUCTORS                                                         */
        /************************************************************************/
        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationSetBackupCommand"/> class.
        /// </summary>
        public BaseStationSetBackupCommand()
            : base(OpenAlveVikType.BaseStation)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationSetBackupCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        public BaseStationSetBackupCommand(LogicalAddress logicalSourceAddress,
                                                LogicalAddress logicalTargetAddress,
                                                TimeSpan timeToLive,
                                                int objectId):
            this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, Solrovia.Messaging.Enums.CauseType.RemoteCommand, Solrovia.Messaging.Enums.MessageFormat.None, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationSetBackupCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public BaseStationSetBackupCommand(LogicalAddress logicalSourceAddress,
                                                LogicalAddress logicalTargetAddress,
                                                TimeSpan timeToLive,
                                                int objectId,
                                                Solrovia.Messaging.Enums.CauseType cause,
                                                Solrovia.Messaging.Enums.MessageFormat format,
                                                byte[] payload)
            : base(logicalSourceAddress,
                    logicalTargetAddress,
                    timeToLive,
                    OpenAlveVikType.BaseStation,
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
                // CommandType is Others, the same value as for set active, so only the topic's
                // className entry separates the two commands.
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
            // This string is for display only and must not be used for type checks.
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
                // info is always empty here and has no effect on the output.
                string info = string.Empty;

                StringBuilder StrBuilder = new StringBuilder();

                StrBuilder.Append("Command: ");
                StrBuilder.Append(getCommandType());
                StrBuilder.Append(info);
                
                // An enum's ToString is never empty, so this condition always holds.
                if (ObjectType.ToString().Length > 0)
                {
                    StrBuilder.Append(" - ");
                    StrBuilder.Append(ObjectType.ToString());
                }
                // For object id 3 the result is "Command:
                // TransactionProvider_BaseStationSetBackupCommand - BaseStation 3 ", with a
                // trailing space.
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

            // The entry is appended after the base topic and ends with ';' so that further entries
            // can follow it.
            builder.Append("className=BaseStationSetBackupCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <returns>Resource string</returns>
        private static string getCommandType()
        {
            // This key is used both for CommandTypeString and for the description prefix.
            return "TransactionProvider_BaseStationSetBackupCommand";
        }
        #endregion
    }
}
