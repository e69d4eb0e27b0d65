/*
 * Defines the abstract base for device-level commands. Its parameterless constructor defaults the
 * object type to CustomerObject, while the full constructor forwards every argument, including a
 * caller-chosen object type and cause, to CommandMessage. CommandType returns Others unless a
 * subclass overrides it.
 */
using System;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    public abstract class DeviceCommand : CommandMessage
    {

        /// <summary>
        /// Subclasses built through this constructor start with CustomerObject as their object
        /// type.
        /// </summary>
        protected DeviceCommand()
            : base(OpenAlveVikType.CustomerObject)
        {
        }

        protected DeviceCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            OpenAlveVikType objectType,
            int objectId,
            CauseType cause,   // Source of the event
            MessageFormat format,
            byte[] payload)
            : base(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                objectType,
                objectId,
                cause,
                format,
                payload)
        {
        }

        /// <summary>
        /// The RequiredForLookup attribute marks this value for lookups, and subclasses may
        /// override it.
        /// </summary>
        [RequiredForLookup]
        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.Others; }
        }

    }
}
