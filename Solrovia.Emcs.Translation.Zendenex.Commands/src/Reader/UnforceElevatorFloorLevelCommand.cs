/*
 * Builds the access-control command that releases a forced elevator floor level. Unlike the reader
 * commands that pass a trailing 0, it calls the two-argument base form with the floor number
 * alone.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class UnforceElevatorFloorLevelCommand : AccessControlCommand
    {
        UnforceElevatorFloorLevelCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public UnforceElevatorFloorLevelCommand(int elevatorFloorNumber) : base(AccessControlCommandType.UnforceElevatorFloorLevel,
            elevatorFloorNumber)
        {
        }

        public UnforceElevatorFloorLevelCommand(byte[] messageData) : base(messageData)
        {
        }
    }
}
