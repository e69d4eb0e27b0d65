namespace Solrovia.Emcs.Translation.Zendenex.Commands.Access
{
    using System;
    using System.Linq;
    using System.Collections.ObjectModel;
    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents an user or cardholder data structure in the access control unit.
    /// </summary>
    public sealed class UserDataRecord : ZendenexData
    {
        #region Initialize

        /// <summary>
        /// Each tag names one byte, in wire order. Reordering or adding tags moves every hard-coded
        /// index used below and changes the header length in ByteSize.
        /// </summary>
        private static readonly string[] tags = new string[]
        {
            "userType", "userFlags", "facilityLow", "facilityHigh", "issue",
            "card0", "card1", "card2", "card3", "card4",
            "pin1", "pin2", "pin3", "pin4", 
            "floorAccess1", "floorAccess2", "areaMask1", "areaMask2", "areaMask3", "areaMask4",
            "count", "spare", "cardType", "spare1", "spare2", "spare3", "spare4", "spare5", "readerTimeZoneCount"
        };

        /// <summary>
        /// Deserialization calls this constructor. Since the class is sealed, a private constructor
        /// is enough.
        /// </summary>
        private UserDataRecord(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Constructor
        /// Reads an UserRecordStructure from the raw byte array.
        /// </summary>
        public UserDataRecord(byte[] data) : base(data, 0, data.Length) { }

        /// <summary>
        /// Constructor
        /// Reads an UserRecordStructure from the raw byte array.
        /// </summary>
        public UserDataRecord(byte[] data, int offset, int length) : base(data, offset, length) { }

        /// <summary>
        /// Get a list of tags describing the fields in the Solrovia message.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

        /// <summary>
        /// Gets the expected byte size of the message.
        /// </summary>
        public override int ByteSize
        {
            get
            {
                // The header has one byte per tag (29 bytes), followed by one byte per reader time
                // zone. For example, a count of 3 gives 32 bytes.
                return tags.Length + ReaderTimeZoneCount;
            }
        }

        /// <summary>
        /// Calculate the expected length of the message.
        /// </summary>
        /// <param name="data">The data with the message included.</param>
        /// <param name="offset">The byte where the message starts. This is a 0 based index value.</param>
        public static new int GetByteSize(byte[] data, int offset)
        {
            // This runs before any record exists, so it reads the count straight from the raw
            // buffer. The 28 must stay equal to the index of "readerTimeZoneCount" in tags, and
            // data must hold at least offset + 29 bytes.
            return tags.Length + data[offset + 28]; // "readerTimeZoneCount" is at an offset of 28
        }

        #endregion

        #region Masks

        /// <summary>
        /// Contains the masks used to refine the UserFlags.
        /// </summary>
        [Flags]
        private enum UserMasks
        {
            /// <summary>Dual user bit.</summary>
            DualUserBit = 1,

            /// <summary>The extended strike bit</summary>
            ExtendedStrikeBit = 2,

            /// <summary>The use PIN bit</summary>
            UsePinBit = 4,

            /// <summary>The degraded user bit</summary>
            DegradedUserBit = 8,

            /// <summary>The last card number with pin bit</summary>
            LastCardNumberWithPinBit = 16,

            /// <summary>The permanent user bit</summary>
            PermanentUserBit = 32,

            /// <summary>The expired bit</summary>
            ExpiredBit = 64,

            /// <summary>The blocked bit</summary>
            BlockedBit = 128
        }

        /// <summary>
        /// Contains the masks used to refine the UserType.
        /// </summary>
        [Flags]
        private enum UserTypeMasks
        {
            /// <summary>Masks the user type held in the lower four bits.</summary>
            UserTypeMask = 15,
            /// <summary>
            /// Bits 4 to 7 are independent flags, so any combination of them can be set alongside
            /// any user type.
            /// </summary>
            EscortPrivilegeBit = 16,
            RequiresEscortBit = 32,
            SupervisorPrivilegeBit = 64,
            ExecutivePrivilegeBit = 128,
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the type of the user.
        /// </summary>
        public UserType UserType
        {
            get
            {
                // The low four bits give a user type from 0 to 15, and the upper four bits are the
                // privilege flags below. For example, 0x52 gives type 2 with escort and supervisor
                // privilege.
                return (UserType)BytePacker.GetMaskedData(GetMessageByte(0), (byte)UserTypeMasks.UserTypeMask);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user can escort other users.
        /// </summary>
        public Boolean EscortPrivilege
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(0), (Bitmasks)UserTypeMasks.EscortPrivilegeBit);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this user requires an escort.
        /// </summary>
        public Boolean RequiresEscort
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(0), (Bitmasks)UserTypeMasks.RequiresEscortBit);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this user has manager privileges.
        /// </summary>
        public Boolean SupervisorPrivilege
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(0), (Bitmasks)UserTypeMasks.SupervisorPrivilegeBit);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this user has executive privileges.
        /// </summary>
        public Boolean ExecutivePrivilege
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(0), (Bitmasks)UserTypeMasks.ExecutivePrivilegeBit);
            }
        }

        /// <summary>
        /// Gets a value indicating whether two users are required for access
        /// </summary>
        public Boolean DualUser
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(1), (Bitmasks)UserMasks.DualUserBit);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the card holder has an extended strike time
        /// </summary>
        public Boolean ExtendedStrike
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(1), (Bitmasks)UserMasks.ExtendedStrikeBit);
            }
        }

        /// <summary>
        /// Gets a value indicating whether there is a PIN defined for this card user
        /// </summary>
        public Boolean UsePin
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(1), (Bitmasks)UserMasks.UsePinBit);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this is a degraded user
        /// </summary>
        public Boolean DegradedUser
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(1), (Bitmasks)UserMasks.DegradedUserBit);
            }
        }

        /// <summary>
        /// Gets a value indicating whether to require PIN with the last of five card numbers
        /// </summary>
        public Boolean LastCardNumberWithPin
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(1), (Bitmasks)UserMasks.LastCardNumberWithPinBit);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this is a permanent user.
        /// </summary>
        public Boolean PermanentUser
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(1), (Bitmasks)UserMasks.PermanentUserBit);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this card user has expired.
        /// </summary>
        public Boolean Expired
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(1), (Bitmasks)UserMasks.ExpiredBit);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this card user is blocked.
        /// </summary>
        public Boolean Blocked
        {
            get
            {
                return BytePacker.IsBitSet(GetMessageByte(1), (Bitmasks)UserMasks.BlockedBit);
            }
        }

        /// <summary>
        /// Gets the card number.
        /// </summary>
        public SolroviaCardNumber CardNumber
        {
            get
            {
                // Index 2 is facilityLow, so the card number is read starting from the facility
                // bytes rather than from card0.
                return new SolroviaCardNumber(GetBytes(), 2);
            }
        }

        /// <summary>
        /// Gets the pin used by key pad.
        /// </summary>
        public Int32 Pin
        {
            get
            {
                byte[] dta = new byte[4];
                // Bytes 10 to 13 are pin1 to pin4. They are copied out so the reversal does not
                // touch the record's own buffer.
                Buffer.BlockCopy(GetBytes(), 10, dta, 0, 4);
                // The four PIN bytes are reversed before decoding, so pin4 is handed to the BCD
                // decoder first and pin1 last.
                return (Int32)BcdConverter.ToValue(dta.Reverse().ToArray(), 0, 4);
            }
        }

        /// <summary>
        /// Gets the reader time zone count.
        /// </summary>
        public int ReaderTimeZoneCount { get { return GetMessageByte(28); } }

        /// <summary>
        /// Gets the reader time zones.
        /// </summary>
        public int[] ReaderTimeZones
        {
            get
            {
                byte[] dta = new byte[ReaderTimeZoneCount];
                // The time zone entries start immediately after the 29-byte header. A count of
                // zero copies nothing and returns an empty array.
                Buffer.BlockCopy(GetBytes(), 29, dta, 0, dta.Length);
                // Each byte is widened to an int, so every zone number falls between 0 and 255.
                return Array.ConvertAll(dta, input => (Int32)input);
            }
        }

        #endregion
    }
}
