/*
 * Produces the de-isolate counterpart of the isolate-device command. It reuses that command's
 * three-byte layout, accessors and field tags, and overrides only the function code, so both
 * messages carry identical payloads.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    [Serializable]
    public sealed class DeisolateDeviceCommand : IsolateDeviceCommand
    {
        private DeisolateDeviceCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public DeisolateDeviceCommand(SolroviaDeviceType type, 
            InternalAlarmType alarm, int deviceNumber)
            : base(type, alarm, deviceNumber)
        {
        }

        public DeisolateDeviceCommand(byte[] data)
            : base(data)
        {
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.DeisolateDevice; }
        }
    }
}
