namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// Represents the base class Solrovia 1000 Cpu to Network commands.
    /// </summary>
    [Serializable]
    public class CpuNetworkCommandBase : ZendenexMessageBase
    {
        /// <summary>
        /// The command tags.
        /// </summary>
        private static readonly string[] tags = { "command" };

        /// <summary>
        /// Initializes a new instance of the CpuNetworkCommandBase class.
        /// This constructor is a deserialization constructor.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The serialization information.</param>
        protected CpuNetworkCommandBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuNetworkCommandBase class.
        /// </summary>
        /// <param name="data">The message data.</param>
        public CpuNetworkCommandBase(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Gets the cpu network command.
        /// </summary>
        public CpuNetworkCommandType Command
        {
            get
            {
                // Every subclass constructor writes its command type first, so byte 0 is always
                // the command.
                return (CpuNetworkCommandType)this.GetMessageByte(0);
            }
        }

        /// <summary>
        /// Gets the SOLROVIA function code.
        /// </summary>
        /// <returns>The 7 bit value for the SOLROVIA function code.</returns>
        public override ZendenexFunctionCode FunctionCode
        {
            get
            {
                // All subclasses report this same function code. GetCommandType therefore has to
                // use byte 0, and for dial-outs the length and byte 4, to pick the class.
                return ZendenexFunctionCode.CpuNetworkCommand;
            }
        }

        /// <summary>
        /// Gets the cpu network command from the data array.
        /// </summary>
        /// <param name="data">The data to parse.</param>
        /// <returns>The cpu network command type, or the base command type when the command cannot be determined.</returns>
        public static Type GetCommandType(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // Only the command byte is needed to start; the cases below check any further bytes
            // they use.
            if (data.Length < 1)
            {
                throw new ArgumentOutOfRangeException("data");
            }

            var command = (CpuNetworkCommandType)data[0];
            switch (command)
            {
                case CpuNetworkCommandType.AcquireAccount:
                    return typeof(LineCardAcquireAccountCommand);
                case CpuNetworkCommandType.RtuInitiateDialOut:
                    // A four-byte dial-out holds the command, group, address and no-alarm time,
                    // which is the form built without a phone number.
                    if (data.Length == 4)
                    {
                        return typeof(CpuRtuInitiateDialOutWithoutDialGroupCommand);
                    }

                    // The dial-group form writes 0xFF at offset 4 as its spare byte. This test has
                    // to run before the plain length test below, or every dial-group message would
                    // go to the class without a dial group.
                    if (data.Length > 4 && data[4] == 0xFF)
                    {
                        return typeof(CpuRtuInitiateDialOutWithDialGroupCommand);
                    }

                    // A longer message without the 0xFF marker carries BCD phone bytes from offset
                    // 4.
                    if (data.Length > 4)
                    {
                        return typeof(CpuRtuInitiateDialOutWithoutDialGroupCommand);
                    }

                    // A dial-out shorter than four bytes leaves the switch and gets the base type.
                    break;
                case CpuNetworkCommandType.RtuDeactivateDialupOnly:
                    return typeof(CpuDeactivateDialOnlyRtuCommand);

                case CpuNetworkCommandType.SendNetworkAddressesToRtus:
                    return typeof(NipSendNetworkAddressesToRtusCommand);

                case CpuNetworkCommandType.RequestSoftwareVersionNumbers:
                    return typeof(CpuRequestSoftwareVersionNumbersCommand);

                case CpuNetworkCommandType.CommandToPrimaryOperation:
                    return typeof(CpuSetActiveCommand);

                case CpuNetworkCommandType.CommandToBackupOperation:
                    return typeof(CpuSetBackupCommand);

                case CpuNetworkCommandType.RtuConnectionCommands:
                    // The full array is passed on, and CcuRtuConnectionCommandBase picks the
                    // connection subtype.
                    return CcuRtuConnectionCommandBase.GetCommandType(data);
            }

            // Command values without a case, and dial-outs that match no length rule, yield the
            // base class.
            return typeof(CpuNetworkCommandBase);
        }
    }
}
