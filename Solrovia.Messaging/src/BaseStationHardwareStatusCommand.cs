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
    public class BaseStationHardwareStatusCommand : Solrovia.Messaging.CommandMessage
    {
        /************************************************************************/
        /* CONSTRUCTORS                                                         */
        /************************************************************************/
        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationHardwareStatusCommand"/> class.
        /// </summary>
        public BaseStationHardwareStatusCommand()
            : base(OpenAlveVikType.BaseStation)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationHardwareStatusCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        public BaseStationHardwareStatusCommand(LogicalAddress logicalSourceAddress,
                                                LogicalAddress logicalTargetAddress,
                                                TimeSpan timeToLive):
            this(logicalSourceAddress, logicalTargetAddress, timeToLive, Solrovia.Messaging.Enums.CauseType.RemoteCommand, Solrovia.Messaging.Enums.MessageFormat.None, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationHardwareStatusCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public BaseStationHardwareStatusCommand(LogicalAddress logicalSourceAddress,
                                                LogicalAddress logicalTargetAddress,
                                                TimeSpan timeToLive,
                                                Solrovia.Messaging.Enums.CauseType cause,
                                                Solrovia.Messaging.Enums.MessageFormat format,
                                                byte[] payload)
            : base(logicalSourceAddress,
                    logicalTargetAddress,
                    timeToLive,
                    OpenAlveVikType.BaseStation,
                    0,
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
                // Others does not identify this command; the className entry in the topic does.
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
                // info is always empty and adds nothing to the text.
                string info = string.Empty;

                StringBuilder StrBuilder = new StringBuilder();

                StrBuilder.Append("Command: ");
                StrBuilder.Append(getCommandType());
                StrBuilder.Append(info);

                // An enum's ToString is never empty, so this condition is always true.
                if (ObjectType.ToString().Length > 0)
                {
                    StrBuilder.Append(" - ");
                    StrBuilder.Append(ObjectType.ToString());
                }
                // No constructor here accepts an object id; unless ObjectId is set elsewhere it is
                // 0, giving "... - BaseStation 0 ".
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

            // The class name must be exact, because it routes the message to its provider.
            builder.Append("className=BaseStationHardwareStatusCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        private static string getCommandType()
        {
            // This key is used both for CommandTypeString and for the description.
            return "TransactionProvider_BaseStationHardwareStatusCommand";
        } 
        #endregion
    }
}
