namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// This is the cpu request status information command.
    /// </summary>
    [Serializable]
    public class CpuRequestStatusInformationCommand : ZendenexMessageBase
    {
        /// <summary>
        /// The command tags.
        /// </summary>
        private static readonly string[] tags = { "requestType", "cpuPort" };

        /// <summary>
        /// Initializes a new instance of the CpuRequestStatusInformationCommand class.
        /// This constructor is a deserialization constructor.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The serialization information.</param>
        protected CpuRequestStatusInformationCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuRequestStatusInformationCommand class.
        /// </summary>
        /// <param name="data">The message data.</param>
        public CpuRequestStatusInformationCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuRequestStatusInformationCommand class.
        /// </summary>
        /// <param name="requestType">The request type.</param>
        public CpuRequestStatusInformationCommand(CpuRequestStatusInformationCommandType requestType)
            : base(
                new[]
                    {
                        (byte)requestType
                    })
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuRequestStatusInformationCommand class.
        /// </summary>
        /// <param name="requestType">The request type.</param>
        /// <param name="cpuPort">The cpu port.</param>
        public CpuRequestStatusInformationCommand(CpuRequestStatusInformationCommandType requestType, byte cpuPort)
            : base(
                new[]
                    {
                        (byte)requestType,
                        cpuPort
                    })
        {
        }

        /// <summary>
        /// Gets the request type.
        /// </summary>
        public CpuRequestStatusInformationCommandType RequestType
        {
            get
            {
                // The request type is always byte 0, in both constructors.
                return (CpuRequestStatusInformationCommandType)this.GetMessageByte(0);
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
                // This message has no command byte; the request type at offset 0 is its first
                // field.
                return ZendenexFunctionCode.CpuRequestStatusInformationCommand;
            }
        }

        /// <summary>
        /// Gets the cpu port.
        /// </summary>
        [Range(0, 1)]
        public byte? CpuPort
        {
            get
            {
                // The port byte is optional. The single-argument constructor writes only the
                // request type, so a one-byte message returns null instead of reading offset 1.
                // The two-argument constructor stores any byte, not just the values allowed by
                // Range(0, 1).
                return this.GetBytes().Length > 1 ? this.GetMessageByte(1) : (byte?)null;
            }
        }

        /// <summary>
        /// Gets the field tags.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                // Both tags are listed even when the message carries no port byte.
                return new ReadOnlyCollection<string>(tags);
            }
        }
    }
}
