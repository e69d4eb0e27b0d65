namespace Solrovia.Messaging
{
    using System;
    using System.Text;
    using System.ComponentModel.Composition;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// A Command to the Controller to un-assign all MACROS and OUTPUT LINKAGES
    /// </summary>
    [Serializable()]
    [SimulateMessage()]
    [FormatMessageDescription]
    public class ControllerDeleteAlarmDataCommand : Solrovia.Messaging.CommandMessage
    {
        /************************************************************************/
        /* CONSTRUCTORS                                                         */
        /************************************************************************/
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public ControllerDeleteAlarmDataCommand()
            : base(OpenAlveVikType.Controller)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerDeleteAlarmDataCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The controller id.</param>
        /// <param name="clearMacrosAndOutputLinkages">Set this flag to true to clear MACROS and OUTPUT LINKAGES</param> 
        public ControllerDeleteAlarmDataCommand(LogicalAddress logicalSourceAddress,
                                                LogicalAddress logicalTargetAddress,
                                                TimeSpan timeToLive,
                                                int objectId,
                                                bool clearMacrosAndOutputLinkages):
            this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, Solrovia.Messaging.Enums.MessageFormat.None,null, clearMacrosAndOutputLinkages)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerDeleteAlarmDataCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The controller id.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        /// <param name="clearMacrosAndOutputLinkages">Set this flag to true to clear MACROS and OUTPUT LINKAGES</param>
        public ControllerDeleteAlarmDataCommand(LogicalAddress logicalSourceAddress,
                                                LogicalAddress logicalTargetAddress,
                                                TimeSpan timeToLive,
                                                int objectId,
                                                Solrovia.Messaging.Enums.MessageFormat format,
                                                byte[] payload,
                                                bool clearMacrosAndOutputLinkages)
                    : base(logicalSourceAddress,
                    logicalTargetAddress, 
                    timeToLive,
                    OpenAlveVikType.Controller,
                    objectId,
                    format,
                    payload)
        {
            // The flag is set once here and is read-only afterwards because its setter is private;
            // the default constructor leaves it false.
            ClearMacrosAndOutputLinkages = clearMacrosAndOutputLinkages;
        }

        #endregion

        /************************************************************************/
        /* METHODS                                                              */
        /*                                                                      */
        /************************************************************************/
        #region methods
        /// <summary>
        /// Set to true to clear MACROS and OUTPUT LINKAGES
        /// </summary>
        public bool ClearMacrosAndOutputLinkages 
        { 
            // Although this property sits in a methods region, it is a plain property with a
            // private setter.
            get;
            private set;
        }
        #endregion

        /************************************************************************/
        /* PROPERTIES                                                           */
        /*                                                                      */
        /************************************************************************/
        #region Public Properties

        /// <summary>
        /// Gets the OpenSolrovia command type.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override Solrovia.Messaging.Enums.OpenSolroviaCommandType CommandType
        {
            get
            {
                // Others does not identify this command; routing depends on the className entry in
                // the topic.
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
                // info is always empty, and the clear flag does not appear in the description.
                string info = string.Empty;

                StringBuilder StrBuilder = new StringBuilder();

                StrBuilder.Append("Command: ");
                StrBuilder.Append(getCommandType());
                StrBuilder.Append(info);
                
                // An enum's ToString is never empty, so this branch always runs.
                if (ObjectType.ToString().Length > 0)
                {
                    StrBuilder.Append(" - ");
                    // The enum is appended directly, which gives the same text as calling its
                    // ToString.
                    StrBuilder.Append(ObjectType);

                }
                // For controller 2 the result is "Command:
                // TransactionProvider_ControllerDeleteAlarmDataCommand - Controller 2 ".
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

            // The class name follows the base topic and ends with ';'.
            builder.Append("className=ControllerDeleteAlarmDataCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        private static string getCommandType()
        {
            // This key is used both for CommandTypeString and for the description.
            return "TransactionProvider_ControllerDeleteAlarmDataCommand";
        }
        #endregion
    }
}
