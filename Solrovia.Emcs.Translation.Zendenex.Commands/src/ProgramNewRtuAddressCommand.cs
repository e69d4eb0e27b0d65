/*
 * Builds and reads the command that gives an RTU a new address. The payload is a spare zero byte
 * followed by a group byte and an address byte. RtuGroupConverter splits the RTU number into those
 * two bytes when building the command and combines them again when NewRtuAddress is read.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    [Serializable]
    public sealed class ProgramNewRtuAddressCommand : ZendenexMessageBase
    {
        private static readonly string[] tags = 
            new string[] { "spare","rtuGroup","rtuAddress" };

        private ProgramNewRtuAddressCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ProgramNewRtuAddressCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Byte 0 is always zero, matching the "spare" tag. Bytes 1 and 2 come from the same RTU
        /// number through two separate converter calls.
        /// </summary>
        public ProgramNewRtuAddressCommand(int newRtuAddress)
            : base(new byte[] 
            { 
                0x00, (byte)RtuGroupConverter.ConvertRtuNumberToGroup(newRtuAddress), 
                (byte)RtuGroupConverter.ConvertRtuNumberToAddress(newRtuAddress)
            })
        {
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.ProgramNewRtuAddress; }
        }

        public int NewRtuAddress
        {
            get
            {
                // Passes the group byte and the address byte in that order, matching the order the
                // constructor wrote them.
                return RtuGroupConverter.ConvertRtuAddress(
                    GetMessageByte(1), 
                    GetMessageByte(2));
            }
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }
}
