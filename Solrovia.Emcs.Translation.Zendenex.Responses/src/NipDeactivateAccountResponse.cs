using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// NIP Deactivate Account (function 3) response (Nip --> Master)
    /// </summary>
    [Serializable]
    public sealed class NipDeactivateAccountResponse : NipUploadDatabaseResponseBase
    {
        /// <summary>
        /// Line, block (always 3 for this function), group and address. There is no port, master
        /// code or high-level id.
        /// </summary>
        public const int CommandLength = 4;

        /// <summary>
        /// Returns a read-only list containing the field tags in logical order.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            // Each call wraps the static array in a new read-only collection, so the tag list
            // cannot be changed from outside.
            get { return new ReadOnlyCollection<string>(tags); }
        }

        [SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes",
            Justification = "The only other way that I can see of setting the internal byte data is by exposing the internal message contents.")]
        private NipDeactivateAccountResponse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs an instance
        /// </summary>
        /// <param name="line">The pseudo-controller link number within the CPU.</param>
        /// <param name="rtuNumber">The RTU number, from 0 to 255.</param>
        /// <param name="currentlyActive">Whether the RTU is currently active.</param>
        public NipDeactivateAccountResponse(int line, int rtuNumber, bool currentlyActive)
            : base(new byte[]
                {
                    (byte)line, 3, (byte)RtuGroupConverter.ConvertRtuNumberToGroup(rtuNumber), 
                    currentlyActive ?
                        (byte)(RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber) | 0x80) : (byte)RtuGroupConverter.ConvertRtuNumberToAddress(rtuNumber)
                })
        {
        }

        /// <summary>
        /// Constructs an instance
        /// </summary>
        /// <param name="data">Message data.</param>
        public NipDeactivateAccountResponse(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Serializes the state of this instance excluding properties defined in derived classes.
        /// </summary>
        /// <param name="info">Holds the serialized data. Cannot be null.</param>
        /// <param name="context">The streaming context. </param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Throws before handing over to the base class, so a null info never reaches base
            // serialization.
            if (info == null) throw new ArgumentNullException("info");
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The associated rtu number, in the range 0 to 255.
        /// </summary>
        public int RtuNumber
        {
            // Masking with 0x7F removes the active flag from the address byte before the group and
            // address are converted back to an RTU number.
            get { return RtuGroupConverter.ConvertRtuAddress(GetMessageByte(2), BytePacker.GetMaskedData(GetMessageByte(3), 0x7F)); }
        }

        /// <summary>
        /// A value indicating if the RTU is currently active and in service, true or false.
        /// </summary>
        public bool CurrentlyActive
        {
            // The top bit of byte 3 is the active flag, which the constructor sets with 0x80.
            get { return !(BytePacker.GetMaskedData(GetMessageByte(3), 0x80) == 0x00); }
        }

        /// <summary>
        /// One tag per byte of the 4-byte message, in the same order the constructor writes them.
        /// </summary>
        private static readonly string[] tags = new[]
        {
            "line",
            "block",
            "groupNumber",
            "rtuAddress"
        };
    }
}
