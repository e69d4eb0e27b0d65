/*
 * Builds the access-control command that releases a forced level for one elevator. It uses the
 * two-argument base form with just the elevator number.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class UnforceElevatorLevelCommand : AccessControlCommand
    {
        UnforceElevatorLevelCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public UnforceElevatorLevelCommand(int elevatorNumber) : base(AccessControlCommandType.UnforceElevatorLevel, elevatorNumber)
        {
        }

        /// <summary>
        /// Wraps an already encoded message without rebuilding it.
        /// </summary>
        public UnforceElevatorLevelCommand(byte[] messageData) : base(messageData)
        {
        }
    }
}
