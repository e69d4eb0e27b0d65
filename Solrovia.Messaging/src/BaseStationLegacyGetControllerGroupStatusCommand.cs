using System;
using System.Text;
using Solrovia.Messaging.Enums;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Gets the status of a group of controllers.
    /// <remarks>The XML tag for controller group id is ObjectID.</remarks>
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class BaseStationLegacyGetControllerGroupStatusCommand : CommandMessage
    {
        /// <summary>
        /// Each controller group spans this many consecutive controller ids; FirstControllerId and
        /// LastControllerId both derive from it.
        /// </summary>
        private const int groupSize = 50;
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationLegacyGetControllerGroupStatusCommand"/> class for using during deserialization.
        /// </summary>
        public BaseStationLegacyGetControllerGroupStatusCommand()
            : base(OpenAlveVikType.BaseStationLegacyGetControllerGroupStatus)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationLegacyGetControllerGroupStatusCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="controllerGroupId">The controller group id.</param>
        public BaseStationLegacyGetControllerGroupStatusCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int controllerGroupId)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, controllerGroupId, CauseType.RemoteCommand, MessageFormat.None, null)
        {
        }
        /// <summary>
        /// The controller group id is passed to the base as the object id, which ControllerGroupId
        /// reads back.
        /// </summary>
        public BaseStationLegacyGetControllerGroupStatusCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, int controllerGroupId, CauseType cause, MessageFormat format, byte[] payload)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.BaseStationLegacyGetControllerGroupStatus, controllerGroupId, cause, format, payload)
        {
        }
        #region "Properties"
        /// <summary>
        /// Gets the controller group id.
        /// </summary>
        [DoNotLog]
        public int ControllerGroupId
        {
            // The group id lives in the base ObjectId, so it serializes under that tag and has no
            // field of its own.
            get { return ObjectId; }
        }

        [DoNotLog]
        public int FirstControllerId
        {
            // Groups are numbered from 1. Group 1 gives 1 and group 3 gives 101. Group 0 gives
            // -49, and nothing here rejects it.
            get { return ((ControllerGroupId - 1) * groupSize) + 1; }
        }
        [DoNotLog]
        public int LastControllerId
        {
            // Inclusive upper bound of the group, so group 3 covers 101 to 150. Group ids above
            // int.MaxValue / 50 overflow this product.
            get { return ControllerGroupId * groupSize; }
        }
        /// <summary>
        /// Gets the type of the command.
        /// </summary>
        /// <value>The type of the command.</value>
        [RequiredForLookup]
        [DescriptionFormatProperty]
        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.Others; }
        }

        //The same as the RTN it's replaced for
        [DoNotLog]
        public override string CommandTypeString
        {
            get { return getCommandType(); }
        }

        /// <summary>
        /// Gets the default description.
        /// </summary>
        /// <value>The default description.</value>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                string logicalAddress = String.Empty;

                StringBuilder returnStr = new StringBuilder();
                returnStr.Append("Command: " + getCommandType());
                returnStr.Append(logicalAddress);

                // The separator and ObjectType text are added only when ObjectType renders as a
                // non-empty string.
                if (ObjectType.ToString().Length > 0)
                {
                    returnStr.Append(" - ");
                    returnStr.Append(ObjectType.ToString());
                }

                // The description ends with the group id between spaces, so the text always has a
                // trailing space.
                returnStr.AppendFormat(" {0} ", ObjectId);
                return returnStr.ToString();
            }
        }
        #endregion //"Properties"

        #region "Inherited Functions"

        /// <summary>
        /// Retrieves the Wire topic to send on
        /// </summary>
        /// <param name="builder">Builder to add topics to</param>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            // Receivers filtering on the topic match this exact class name, so renaming the class
            // means changing this string as well.
            builder.Append("className=BaseStationLegacyGetControllerGroupStatusCommand");
            builder.Append(';');
        }

        /// <summary>
        /// This command is never blockable.
        /// </summary>
        public override bool IsBlockable
        {
            get { return false; }
        }
        #endregion // "Inherited Functions"

        /// <summary>
        /// The same fixed name feeds both CommandTypeString and the description prefix.
        /// </summary>
        private static string getCommandType()
        {
            return "TransactionProvider_BaseStationLegacyGetControllerGroupStatusCommand";
        }
    }
}
