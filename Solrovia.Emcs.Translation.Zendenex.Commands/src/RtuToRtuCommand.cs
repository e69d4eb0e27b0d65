using System;
using System.ComponentModel.DataAnnotations;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Encoding;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>This command sends a command to an RTU.</summary>
    [Serializable]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "Code-generated")]
    public sealed class RtuToRtuCommand : ZendenexMessageEndingInDataBlock
    {
        /// <summary>Names of the fields in the command</summary>
        private static string[] tags = new[] { "rtuGroup", "rtuAddress", "commandData" };

        /// <summary>The gets the fields automatically populated</summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        #region -- Serialization --

        /// <summary>
        /// Initializes a new instance of the RtuToRtuCommand class
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        private RtuToRtuCommand(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        #endregion -- Serialization --

        #region -- Constructors --

        /// <summary>
        /// Initializes a new instance of the RtuToRtuCommand class
        /// </summary>
        /// <param name="data">The message data</param>
        public RtuToRtuCommand(byte[] data)
            : base(data)
        { }

        /// <summary>
        /// Initializes a new instance of the RtuToRtuCommand class
        /// </summary>
        /// <param name="rtuNumber">The RTU number</param>
        /// <param name="echoOnAllPorts">Specifies whether the command is to be echoed out on all ports or not</param>
        /// <param name="commandData">The command data to send to the RTU</param>
        public RtuToRtuCommand(int rtuNumber, bool echoOnAllPorts, byte[] commandData)
            : base(BytePacker.ByteConcatenate(new byte[][]{
                new byte[] { 
                    (byte)RtuGroupConverter.ConvertRtuNumberToGroup(rtuNumber),
                    BytePacker.ChangeBit(echoOnAllPorts, (Bitmasks)AddressByteMasks.EchoOnAllPortsMask, (byte)RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber))
                },
                commandData}))
        {
        }
        #endregion -- Constructors --
        #region -- Exposed Properties --

        /// <summary>Gets the function code.</summary>
        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.RtuToRtu; }
        }
        
        /// <summary>Gets an RTU number parameter</summary>
        [Range(1, 10000)]
        public int RtuNumber
        {
            // The number is rebuilt from the group byte and only six bits of address. A number
            // whose address part exceeds 0x3F does not survive the round trip.
            get { return RtuGroupConverter.ConvertRtuAddress(RtuGroup, RtuAddress); }
        }

        /// <summary>Gets the RTU group parameter.</summary>
        /// <value>The RTU group.</value>
        public int RtuGroup
        {
            get { return GetMessageByte(0); }
        }

        /// <summary>Gets the configured RTU address in the RTU.</summary>
        /// <value>The RTU address.</value>
        public int RtuAddress
        {
            // Only the low six bits (0x3F) are the address. Bit 7 (0x80) is the echo flag, and bit
            // 6 is dropped as well.
            get { return BytePacker.GetMaskedData(GetMessageByte(1), (byte)0x3F); }
        }

        /// <summary>Gets the whether to echo on all ports or not</summary>
        /// <value>The boolean.</value>
        public bool EchoOnAllPorts
        {
            // The echo flag is bit 7 of the address byte. The constructor's ChangeBit writes it
            // into the converted address value.
            get { return BytePacker.IsBitSet(GetMessageByte(1), (Bitmasks)AddressByteMasks.EchoOnAllPortsMask); }
        }

        /// <summary>Gets the command data to be sent to the RTU.</summary>
        public byte[] CommandData
        {
            // This strips the two header bytes (group and address). Data shorter than two bytes
            // gives a negative length, and the array creation throws OverflowException.
            get { byte[] data = GetBytes(); int newDataLength = data.Length - 2; byte[] newData = new byte[newDataLength]; Buffer.BlockCopy(this.GetBytes(), 2, newData, 0, newDataLength); return newData; }
        }

        /// <summary>Enumeration for the address byte masks</summary>
        private enum AddressByteMasks
        {
            /// <summary>Mask to read/write the echo on all ports flag</summary>
            EchoOnAllPortsMask = 0x80
        }
        #endregion -- Exposed Properties --
    }
}
