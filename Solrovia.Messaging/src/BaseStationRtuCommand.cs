using System;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Base class for commands that address an RTU on a Base Station
    /// </summary>
    /// <remarks>
    /// This command is used by a Alarm Monitoring Provider. The Alarm Monitoring Provider sends the
    /// command embedded within an ExtendedOpenSolroviaMessage object. Each Active Virtual Route
    /// command has a common header and this tupe of command has the common header along with
    /// fields that are specific to this type of command embedded in it. The Alarm Monitoring Provider
    /// itself does not have direct access to a route object.
    /// </remarks>
    [Serializable]
    public abstract class BaseStationRtuCommand : CommandMessage
    {
        /// <summary>
        /// The <see cref="RtuNumber"/> tag.
        /// </summary>
        public const string RtuNumberTag = "RtuNumber";

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRtuCommand"/> class.
        /// </summary>
        protected BaseStationRtuCommand() : base(OpenAlveVikType.BaseStation)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRtuCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address of this message.</param>
        /// <param name="logicalTargetAddress">The logical target address of this message, this is usually 
        /// the address of the Base Station.</param>
        /// <param name="timeToLive">The time the message is allowed to move through the system.</param>
        /// <param name="objectId">The id of the Base Station</param>
        /// <param name="rtuNumber">The number of the RTU that the base station should acquire.</param>
        protected BaseStationRtuCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress, TimeSpan timeToLive,            
            int objectId, int rtuNumber)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, objectId, rtuNumber, Enums.CauseType.RemoteCommand, Enums.MessageFormat.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseStationRtuCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address of this message.</param>
        /// <param name="logicalTargetAddress">The logical target address of this message, this is usually 
        /// the address of the Base Station.</param>
        /// <param name="timeToLive">The time the message is allowed to move through the system.</param>
        /// <param name="objectId">The id of the Base Station</param>
        /// <param name="rtuNumber">The number of the RTU that we want to retrieve information about.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The parsed payload payload</param>
        protected BaseStationRtuCommand(LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress, TimeSpan timeToLive,            
            int objectId, int rtuNumber,
            Enums.CauseType cause, Enums.MessageFormat format, byte[] payload) : 
            base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.BaseStation, objectId, cause, format, payload)
        {
            // Set after the base constructor; every RTU command passes BaseStation as the object
            // type, so the object id is the base station and the RTU is held only here.
            RtuNumber = rtuNumber;
        }
        #endregion

        /// <summary>
        /// Gets or sets the RTU number.
        /// </summary>
        /// <value>The RTU number.</value>
        [PropertyPrivateImplementer(RtuNumberTag)]
        [DescriptionFormatProperty(false)]
        public int RtuNumber { get; set; }
    }
}
