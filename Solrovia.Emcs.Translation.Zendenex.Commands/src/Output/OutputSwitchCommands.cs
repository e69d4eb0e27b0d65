using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Output
{
    /// <summary>Switches an output off; the counterpart of <see cref="TurnOnOutputCommand"/>.</summary>
    [Serializable]
    public sealed class TurnOffOutputCommand : DeactivateOrDeisolateOutputCommand
    {
        TurnOffOutputCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public TurnOffOutputCommand(int outputNumber, OutputType type) : base(outputNumber, DeactivateDeisolateOutputCommandType.Deactivate, type)
        {
        }

        public TurnOffOutputCommand(byte[] data) : base(data)
        {
        }
    }

    /// <summary>Isolates an output, for good or for a time in seconds.</summary>
    [Serializable]
    public sealed class IsolateOutputCommand : ActivateOrIsolateOutputCommand
    {
        IsolateOutputCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public IsolateOutputCommand(int outputNumber, OutputType type) : base(outputNumber, ActivateIsolateOutputCommandType.Isolate, type)
        {
        }

        public IsolateOutputCommand(int outputNumber, OutputType type, ushort timeToIsolateInSeconds)
            : base(outputNumber, ActivateIsolateOutputCommandType.Isolate, type, timeToIsolateInSeconds)
        {
        }

        public IsolateOutputCommand(byte[] data) : base(data)
        {
        }
    }

    /// <summary>Ends the isolation of an output.</summary>
    [Serializable]
    public sealed class DeisolateOutputCommand : DeactivateOrDeisolateOutputCommand
    {
        DeisolateOutputCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public DeisolateOutputCommand(int outputNumber, OutputType type) : base(outputNumber, DeactivateDeisolateOutputCommandType.Deisolate, type)
        {
        }

        public DeisolateOutputCommand(byte[] data) : base(data)
        {
        }
    }
}
