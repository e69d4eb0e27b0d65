namespace Solrovia.Messaging
{
    using System;
    using System.Text;
    using System.ComponentModel.Composition;
    using System.Linq;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Command to update the master code on a base station
    /// </summary>
    [Serializable]
    [SimulateMessage()]
    [FormatMessageDescription]
    public class BaseStationUpdateMasterCodeCommand : Solrovia.Messaging.CommandMessage
    {
        /************************************************************************/
        /* CONSTRUCTORS                                                         */
        /************************************************************************/
        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationUpdateMasterCodeCommand"/> class.
        /// </summary>
        public BaseStationUpdateMasterCodeCommand():
            base(OpenAlveVikType.BaseStation)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationUpdateMasterCodeCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        public BaseStationUpdateMasterCodeCommand(LogicalAddress logicalSourceAddress,
                                                LogicalAddress logicalTargetAddress,
                                                TimeSpan timeToLive):
            this(logicalSourceAddress, logicalTargetAddress, timeToLive, 0, Solrovia.Messaging.Enums.CauseType.RemoteCommand, Solrovia.Messaging.Enums.MessageFormat.None, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationUpdateMasterCodeCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public BaseStationUpdateMasterCodeCommand(LogicalAddress logicalSourceAddress,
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
                // Others does not identify this command; the topic carries the class name instead.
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
                // The description contains no master code, only the command key, the type and the
                // id.
                StringBuilder StrBuilder = new StringBuilder();

                StrBuilder.Append("Command: ");
                StrBuilder.Append(getCommandType());

                // An enum's ToString is never empty, so the type name is always written.
                if (ObjectType.ToString().Length > 0)
                {
                    StrBuilder.Append(" - ");
                    StrBuilder.Append(ObjectType.ToString());
                }
                // The short constructor passes 0 as the object id, so the text then ends in "
                // BaseStation 0 ".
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

            // The base topic comes first and this class entry second, ended by ';'.
            builder.Append("className=BaseStationUpdateMasterCodeCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        private static string getCommandType()
        {
            // The fixed key is shared by the log text and the description.
            return "TransactionProvider_BaseStationUpdateMasterCodeCommand";
        } 
        #endregion
    }
}
