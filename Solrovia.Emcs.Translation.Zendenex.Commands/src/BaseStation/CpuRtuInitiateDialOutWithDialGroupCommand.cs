namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// This is the cpu rtu initiate dial out command.
    /// </summary>
    [Serializable]
    public sealed class CpuRtuInitiateDialOutWithDialGroupCommand : CpuNetworkCommandBase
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
            "spare",
            "dialGroup",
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
        /// Initializes a new instance of the CpuRtuInitiateDialOutWithDialGroupCommand class.
        /// This constructor is a deserialization constructor.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The serialization information.</param>
        private CpuRtuInitiateDialOutWithDialGroupCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuRtuInitiateDialOutWithDialGroupCommand class.
        /// </summary>
        /// <param name="rtuNumber">The rtu number.</param>
        /// <param name="noAlarmTime">The no alarm time.</param>
        /// <param name="dialGroup">The dial group.</param>
        public CpuRtuInitiateDialOutWithDialGroupCommand(int rtuNumber, int noAlarmTime, int dialGroup)
            : base(
                new[]
                    {
                        (byte)CpuNetworkCommandType.RtuInitiateDialOut,
                        (byte)RtuGroupConverter.ConvertRtuNumberToGroup(rtuNumber),
                        (byte)RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber),
                        (byte)noAlarmTime,
                        (byte)0xff,
                        (byte)dialGroup
                    })
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuRtuInitiateDialOutWithDialGroupCommand class.
        /// </summary>
        /// <param name="rtuNumber">The rtu number.</param>
        /// <param name="noAlarmTime">The no alarm time.</param>
        /// <param name="dialGroup">The dial group.</param>
        /// <param name="phoneNumber">The phone number.</param>
        public CpuRtuInitiateDialOutWithDialGroupCommand(
            int rtuNumber,
            int noAlarmTime,
            int dialGroup,
            string phoneNumber)
            : base(
                BytePacker.ByteConcatenate
                    (
                        new[]
                            {
                                (byte)CpuNetworkCommandType.RtuInitiateDialOut,
                                (byte)RtuGroupConverter.ConvertRtuNumberToGroup(rtuNumber),
                                (byte)RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber),
                                (byte)noAlarmTime,
                                (byte)0xff,
                                (byte)dialGroup
                            },
                        BcdConverter.ToBytes(phoneNumber, PhoneNumberByteLength)))
        {
        }

        /// <summary>
        /// Initializes a new instance of the CpuRtuInitiateDialOutWithDialGroupCommand class.
        /// </summary>
        /// <param name="data">The data to create the command from.</param>
        public CpuRtuInitiateDialOutWithDialGroupCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Gets the rtu number.
        /// </summary>
        [Range(1, 10000)]
        public int RtuNumber
        {
            // After the command byte, the group is at byte 1 and the address at byte 2, the same
            // as in the form without a dial group.
            get
            {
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
                // The constructor casts noAlarmTime to byte, so any value above 255 loses its high
                // bits; for example, 300 is stored as 44.
                return this.GetMessageByte(3);
            }
        }

        /// <summary>
        /// Gets the dial group.
        /// </summary>
        [Range(0, 255)]
        public int DialGroup
        {
            get
            {
                // The dial group follows the 0xFF spare byte at offset 4. A message shorter than 6
                // bytes returns 0 rather than reading past the end.
                return this.DataLength < 6 ? 0 : this.GetMessageByte(5);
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
                // The phone number is 8 BCD bytes at offsets 6 to 13, so 6 + 8 = 14 bytes are
                // needed. The form built without a phone number has only 6 bytes and returns null.
                return this.DataLength < 14 ? null : BcdConverter.ToStringValue(this.GetBytes(), 6, PhoneNumberByteLength);
            }
        }

        /// <summary>
        /// Gets the field tags.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                // There are 14 tags, one per byte. "spare" names the 0xFF marker at offset 4, and
                // eight phone tags cover offsets 6 to 13.
                return new ReadOnlyCollection<string>(tags);
            }
        }
    }
}
