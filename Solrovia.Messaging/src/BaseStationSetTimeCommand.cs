namespace Solrovia.Messaging
{
    using System;
    using System.Text;
    using System.ComponentModel.Composition;
    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// BaseStation Set Time Command
    /// </summary>
    [Serializable]
    [SimulateMessage()]
    [FormatMessageDescription]
    public class BaseStationSetTimeCommand : Solrovia.Messaging.CommandMessage
    {
        /************************************************************************/
        /* CONSTRUCTORS                                                         */
        /************************************************************************/
        #region constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public BaseStationSetTimeCommand()
            :base(OpenAlveVikType.BaseStation)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationSetTimeCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The baseStation id.</param>
        /// <param name="time">The time.</param>
        public BaseStationSetTimeCommand(LogicalAddress logicalSourceAddress,
                                                LogicalAddress logicalTargetAddress,
                                                TimeSpan timeToLive,
                                                int objectId,
                                                DateTime time):
            this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, time, Enums.CauseType.RemoteCommand, Enums.MessageFormat.None, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationSetTimeCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The controller id.</param>
        /// <param name="time">The time.</param>
        /// <param name="cause">The cause of message</param>
        /// <param name="format">The format of message</param>
        /// <param name="payload">The payload.</param>
        public BaseStationSetTimeCommand(LogicalAddress logicalSourceAddress,
                                                LogicalAddress logicalTargetAddress,
                                                TimeSpan timeToLive,
                                                int objectId,
                                                DateTime time,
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
            // Time is set only after the base constructor has run; the default constructor leaves
            // it at DateTime.MinValue.
            Time = time;
        }

        #endregion

        /************************************************************************/
        /* PROPERTIES                                                           */
        /*                                                                      */
        /************************************************************************/
        #region Public Properties
        /// <summary>
        /// Command time tag
        /// </summary>
        public const string TimeTag = "Time";

        /// <summary>
        /// Gets or sets the time.
        /// </summary>
        /// <value>
        /// The time.
        /// </value>
        [PropertyPrivateImplementer(TimeTag)]
        [DescriptionFormatProperty(false)]
        public DateTime Time
        {
            // The Time tag marks this property for PropertyPrivateImplementer, so TimeTag must
            // keep the value "Time".
            get;
            set;
        }

        /// <summary>
        /// Gets the OpenSolrovia command type.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override Solrovia.Messaging.Enums.OpenSolroviaCommandType CommandType
        {
            get
            {
                // Others does not identify this command; routing uses the className entry in the
                // topic.
                return Solrovia.Messaging.Enums.OpenSolroviaCommandType.Others;
            }
        }

        /************************************************************************/
        /* DoNotLog Properties                                                  */
        /************************************************************************/
        
        /// <summary>
        /// Command Type string
        /// Used to view a human readable text in Transaction Log. 
        /// Not to be used to identify type. Use <see cref="OpenSolroviaMessageType"/> 
        /// </summary>
        [DoNotLog()]
        public override string CommandTypeString
        {
            // This string is for display only and must not be used to identify the type.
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
                // info is always empty, and the description does not include Time.
                string info = string.Empty;

                var StrBuilder = new StringBuilder();

                StrBuilder.Append("Command: ");
                StrBuilder.Append(getCommandType());
                StrBuilder.Append(info);
                
                // An enum's ToString is never empty, so the type name is always appended.
                if (ObjectType.ToString().Length > 0)
                {
                    StrBuilder.Append(" - ");
                    StrBuilder.Append(ObjectType.ToString());
                }
                // For object id 5 the result is "Command:
                // TransactionProvider_BaseStationSetTimeCommand - BaseStation 5 ".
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

            // The base entries are written first, then this class name followed by ';'.
            builder.Append("className=BaseStationSetTimeCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        private static string getCommandType()
        {
            // The fixed provider key is shared by the display text and the description.
            return "TransactionProvider_BaseStationSetTimeCommand";
        }
        #endregion

    }
}
