namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// This is the Cpu rtu initiate dial out command.
    /// </summary>
    [Serializable]
    public sealed class CpuRtuInitiateDialOutWithoutDialGroupCommand : CpuNetworkCommandBase
    {
        /// <summary>
        /// Defines the length of the phone number parameter.
        /// </summary>
        private const int PhoneNumberByteLength = 8;

        /// <summary>
        /// The command tags.
        /// </summary>
        private static readonly string[] tags =
        {
            "command",
            "rtuGroup",
            "rtuAddress",
            "noAlarmTime",
            "phoneNumber1",
            "phoneNumber2",
            "phoneNumber3",
            "phoneNumber4",
            "phoneNumber5",
            "phoneNumber6",
            "phoneNumber7",
            "phoneNumber8"
        };

        /// <summary>
        /// Initializes a new instance of the CpuRtuInitiateDialOutWithoutDialGroupCommand class.
        /// This constructor is a deserialization constructor.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The serialization information.</param>
        private CpuRtuInitiateDialOutWithoutDialGroupCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuRtuInitiateDialOutWithoutDialGroupCommand class.
        /// </summary>
        /// <param name="rtuNumber">The rtu number.</param>
        /// <param name="noAlarmTime">The no alarm time.</param>
        public CpuRtuInitiateDialOutWithoutDialGroupCommand(int rtuNumber, int noAlarmTime)
            : base(
                new[]
                    {
                        (byte)CpuNetworkCommandType.RtuInitiateDialOut,
                        (byte)RtuGroupConverter.ConvertRtuNumberToGroup(rtuNumber),
                        (byte)RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber),
                        (byte)noAlarmTime
                    })
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuRtuInitiateDialOutWithoutDialGroupCommand class.
        /// </summary>
        /// <param name="rtuNumber">The rtu number.</param>
        /// <param name="noAlarmTime">The no alarm time.</param>
        /// <param name="phoneNumber">The phone number.</param>
        public CpuRtuInitiateDialOutWithoutDialGroupCommand(int rtuNumber, int noAlarmTime, string phoneNumber)
            : base(
                BytePacker.ByteConcatenate
                    (
                        new[]
                            {
                                (byte)CpuNetworkCommandType.RtuInitiateDialOut,
                                (byte)RtuGroupConverter.ConvertRtuNumberToGroup(rtuNumber),
                                (byte)RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber),
                                (byte)noAlarmTime
                            },
                        BcdConverter.ToBytes(phoneNumber, PhoneNumberByteLength)))
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuRtuInitiateDialOutWithoutDialGroupCommand class.
        /// </summary>
        /// <param name="data">The data to create the command from.</param>
        public CpuRtuInitiateDialOutWithoutDialGroupCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Gets the rtu number.
        /// </summary>
        [Range(1, 10000)]
        public int RtuNumber
        {
            get
            {
                // Up to byte 3 the layout is the same as the dial-group form; only the spare and
                // dial group bytes are missing.
                return RtuGroupConverter.ConvertRtuAddress(this.GetMessageByte(1), this.GetMessageByte(2));
            }
        }

        /// <summary>
        /// Gets the no alarm time.
        /// </summary>
        [Range(0, 255)]
        public int NoAlarmTime
        {
            get
            {
                // The constructor casts noAlarmTime to byte, so only its low eight bits are kept;
                // for example, 300 becomes 44.
                return this.GetMessageByte(3);
            }
        }

        /// <summary>
        /// Gets the phone number.
        /// </summary>
        [StringLength(15)]
        public string PhoneNumber
        {
            get
            {
                // The phone bytes follow the no-alarm time directly, starting at offset 4, so 4 +
                // 8 = 12 bytes are needed. The four-byte form built without a phone number returns
                // null.
                return this.DataLength < 12 ? null : BcdConverter.ToStringValue(this.GetBytes(), 4, PhoneNumberByteLength);
            }
        }

        /// <summary>
        /// Gets the field tags.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                // There are 12 tags, one per byte: four header tags and eight phone tags.
                return new ReadOnlyCollection<string>(tags);
            }
        }
    }
}
