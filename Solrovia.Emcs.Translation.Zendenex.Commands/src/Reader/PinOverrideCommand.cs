/*
 * Builds and reads the PIN override command for one reader. The override type and a flag allowing
 * card or PIN use outside set times share message byte 3. The constructor applies the flag to the
 * type byte with ChangeBit, AllowCardOrPinOutsideTimes tests that bit, and OverrideType clears it
 * before casting. An override type value must therefore leave that bit free.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class PinOverrideCommand : AccessControlCommand
    {
        [Flags]
        enum PinOverrideMaskFlags
        {
            AllowCardOrPinOutsideTimesMask = 0x08, // bit 4
        }

        PinOverrideCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public PinOverrideCommand(int readerNumber, PinOverrideType overrideType, bool allowCardOrPinOutsideTimes)
            : base(AccessControlCommandType.PinOverride, readerNumber, BytePacker.ChangeBit(allowCardOrPinOutsideTimes, Bitmasks.PinOverrideCommand_AllowCardOrPinOutsideTimes,
                (byte)overrideType))
        { }

        public PinOverrideCommand(byte[] messageData) : base(messageData)
        {
        }

        public bool AllowCardOrPinOutsideTimes => BytePacker.IsBitSet(GetMessageByte(3), Bitmasks.PinOverrideCommand_AllowCardOrPinOutsideTimes);
        public PinOverrideType OverrideType => (PinOverrideType)BytePacker.ResetBit(GetMessageByte(3), Bitmasks.PinOverrideCommand_AllowCardOrPinOutsideTimes);
    }
}
