/*
 * Convenience command for switching an output on. Every building constructor fixes the command
 * kind to Activate and forwards to the activate base, using OutputType.Output when no type is
 * given. The overloads that take a duration produce the four-byte timed payload, and the others
 * produce the two-byte form.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Output
{
    [Serializable]
    public sealed class TurnOnOutputCommand : ActivateOrIsolateOutputCommand
    {
        TurnOnOutputCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public TurnOnOutputCommand(int outputNumber) : base(outputNumber, ActivateIsolateOutputCommandType.Activate, OutputType.Output)
        {
        }

        public TurnOnOutputCommand(int outputNumber, OutputType type) : base(outputNumber, ActivateIsolateOutputCommandType.Activate, type)
        {
        }

        public TurnOnOutputCommand(int outputNumber, ushort timeToActivateInSeconds)
            : base(outputNumber, ActivateIsolateOutputCommandType.Activate, OutputType.Output, timeToActivateInSeconds)
        {
        }

        public TurnOnOutputCommand(int outputNumber, OutputType type, ushort timeToActivateInSeconds)
            : base(outputNumber, ActivateIsolateOutputCommandType.Activate, type, timeToActivateInSeconds)
        {
        }

        /// <summary>
        /// Wraps an already encoded payload without rebuilding it.
        /// </summary>
        public TurnOnOutputCommand(byte[] data) : base(data)
        {
        }
    }
}
