namespace Solrovia.Messaging
{
    using System;
    using System.Text;
    using System.ComponentModel.Composition;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// A Command to the Controller to enter a test point into the battery log.
    /// </summary>
    [Serializable()]
    [SimulateMessage()]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P2")]
    public class ControllerBatteryTestCommand : Solrovia.Messaging.CommandMessage
    {
        /************************************************************************/
        /* CONSTRUCTORS                                                         */
        /************************************************************************/
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public ControllerBatteryTestCommand()
            : base(OpenAlveVikType.Controller)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerBatteryTestCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The controller id.</param>
        /// <param name="batteryTestType">The battery test type.</param>
        public ControllerBatteryTestCommand(LogicalAddress logicalSourceAddress,
                                                LogicalAddress logicalTargetAddress,
                                                TimeSpan timeToLive,
                                                int objectId,
                                                Solrovia.Messaging.Enums.ControllerBatteryTestType batteryTestType):
            this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, batteryTestType, Solrovia.Messaging.Enums.MessageFormat.None, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerBatteryTestCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="objectId">The controller id.</param>
        /// <param name="batteryTestType">Battery test type</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public ControllerBatteryTestCommand(LogicalAddress logicalSourceAddress,
                                                LogicalAddress logicalTargetAddress,
                                                TimeSpan timeToLive,
                                                int objectId,
                                                Solrovia.Messaging.Enums.ControllerBatteryTestType batteryTestType,
                                                Solrovia.Messaging.Enums.MessageFormat format,
                                                byte[] payload)
                    : base(logicalSourceAddress,
                    logicalTargetAddress, 
                    timeToLive,
                    OpenAlveVikType.Controller,
                    objectId,
                    format,
                    payload)
        {
            // No cause is passed to the base here, unlike most commands in this group, so the base
            // constructor's default for the cause applies.
            BatteryTestType = batteryTestType;
        }

        #endregion

        /************************************************************************/
        /* PROPERTIES                                                           */
        /*                                                                      */
        /************************************************************************/
        #region Public Properties

        /// <summary>
        /// Command battery test type tag
        /// </summary>
        public const string BatteryTestTypeTag = "BatteryTestType";

        /// <summary>
        /// Battery test type
        /// </summary>
        [PropertyPrivateImplementer(BatteryTestTypeTag)]
        [DescriptionFormatProperty(false)]
        public ControllerBatteryTestType BatteryTestType
        {
            // The BatteryTestType tag binds this property for PropertyPrivateImplementer, so
            // BatteryTestTypeTag must keep its value.
            get;
            set;
        }

        /// <summary>
        /// Gets the OpenSolrovia command type.
        /// </summary>
        public override Solrovia.Messaging.Enums.OpenSolroviaCommandType CommandType
        {
            get
            {
                // Unlike the sibling commands, this override has no RequiredForLookup or
                // DescriptionFormatProperty attributes.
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
                // info is always empty, and the test type is not included in the description.
                string info = string.Empty;

                var StrBuilder = new StringBuilder();

                StrBuilder.Append("Command: ");
                StrBuilder.Append(getCommandType());
                StrBuilder.Append(info);
                
                // An enum's ToString is never empty, so " - Controller" is always appended.
                if (ObjectType.ToString().Length > 0)
                {
                    StrBuilder.Append(" - ");
                    StrBuilder.Append(ObjectType.ToString());
                }
                // For controller 7 the result is "Command:
                // TransactionProvider_ControllerBatteryTestCommand - Controller 7 ".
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

            // The entry is appended after the base topic and must match the class name.
            builder.Append("className=ControllerBatteryTestCommand");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        private static string getCommandType()
        {
            // The fixed key is shared by the display text and the description.
            return "TransactionProvider_ControllerBatteryTestCommand";
        }
        #endregion
    }
}
