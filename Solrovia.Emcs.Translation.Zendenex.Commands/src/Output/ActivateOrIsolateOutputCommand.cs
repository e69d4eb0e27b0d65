/*
 * Builds and reads the output command that switches an output on or isolates it, optionally for a
 * set time. The payload is two or four bytes. The first is a zero-based output index. The second
 * packs the command kind in its lower nibble and the output type in its upper nibble. Timed forms
 * add the duration in seconds, low byte then high byte. CommandType, Time and the OutputCommand
 * getters decode these same positions, so the constructors and the getters must keep the layout in
 * step.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Output
{
    [Serializable]
    public class ActivateOrIsolateOutputCommand : OutputCommand
    {
        protected ActivateOrIsolateOutputCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ActivateOrIsolateOutputCommand(byte[] messageData) : base(messageData)
        {
        }

        /// <summary>
        /// Output numbers are one-based for callers, so output 5 is stored as 4. Zero or negative
        /// numbers collapse to index 0, which reads back as output 1.
        /// </summary>
        protected ActivateOrIsolateOutputCommand(int outputNumber, ActivateIsolateOutputCommandType command, OutputType type)
            : base(new[] 
            {
                outputNumber > 0 ? (byte)(outputNumber - 1) : (byte) 0,
                BytePacker.SetUpperNibble(BytePacker.SetLowerNibble(0, (byte)command), (byte)type)
            })
        {
        }

        /// <summary>
        /// A duration of 300 seconds (0x012C) is stored as 0x2C, then 0x01.
        /// </summary>
        protected ActivateOrIsolateOutputCommand(int outputNumber, ActivateIsolateOutputCommandType command, OutputType type, ushort timeInSeconds)
            : base(new[]
            {
                outputNumber > 0 ? (byte)(outputNumber - 1) : (byte) 0,
                BytePacker.SetUpperNibble(BytePacker.SetLowerNibble(0, (byte)command), (byte)type),
                (byte)(timeInSeconds & 0x00FF),
                (byte)((timeInSeconds & 0xFF00) >> 8)
            })
        {
        }

        static readonly string[] tags = { "point", "type", "timeLow", "timeHigh" };
        protected override ReadOnlyCollection<string> FieldTags => new ReadOnlyCollection<string>(tags);

        public ActivateIsolateOutputCommandType CommandType => (ActivateIsolateOutputCommandType) BytePacker.GetLowerNibble(GetMessageByte(1));
        public ushort Time
        {
            get
            {
                var val = GetBytes();
                // Untimed messages carry only two bytes, so Time reports 0 for them instead of
                // reading past the end.
                return val.Length < 4 ? (ushort)0 : BitConverter.ToUInt16(GetBytes(), 2);
            }
        }

        public override ZendenexFunctionCode FunctionCode => ZendenexFunctionCode.ActivateOrIsolateOutput;

        public override string ToDebugString()
        {
            return base.ToDebugString() + ": " + GetType().Name + CommandType + ", " + PointType + ", " + Time;
        }
    }
}
