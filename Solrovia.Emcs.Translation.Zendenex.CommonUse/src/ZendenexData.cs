namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Text;
    using Solrovia.Emcs.Translation.Encoding;

    /// <summary>
    /// A block of Zendenex wire bytes (a message payload, an extra-parameter block, a timestamp,
    /// a record). The bytes are copied in and read field by field; <see cref="FieldTags"/> names
    /// them in wire order.
    /// </summary>
    [Serializable]
    public abstract class ZendenexData : ISerializable
    {
        private const string messageDataTag = "messageData";
        private readonly byte[] messageData;

        /// <summary>Restores the bytes stored by <see cref="GetObjectData"/>.</summary>
        protected ZendenexData(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            messageData = (byte[])info.GetValue(messageDataTag, typeof(byte[]));
        }

        /// <summary>Copies the whole array.</summary>
        protected ZendenexData(byte[] data)
            : this(data, 0, data == null ? 0 : data.Length)
        {
        }

        /// <summary>Copies the array from the offset to its end.</summary>
        protected ZendenexData(byte[] data, int offset)
            : this(data, offset, data == null ? 0 : data.Length - offset)
        {
        }

        /// <summary>
        /// Copies length bytes from the offset. A range that runs past the end of the array keeps
        /// only the bytes that are there, so a short frame gives a short block.
        /// </summary>
        protected ZendenexData(byte[] data, int offset, int length)
        {
            if (data == null) throw new ArgumentNullException("data");
            if (offset < 0) throw new ArgumentOutOfRangeException("offset");
            if (length < 0) throw new ArgumentOutOfRangeException("length");

            int available = Math.Max(0, Math.Min(length, data.Length - offset));
            messageData = new byte[available];
            if (available > 0)
            {
                Buffer.BlockCopy(data, offset, messageData, 0, available);
            }
        }

        /// <summary>Names of the bytes, in wire order; none unless the type names them.</summary>
        protected virtual ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(new string[0]); }
        }

        /// <summary>Number of bytes held.</summary>
        public virtual int DataLength
        {
            get { return messageData.Length; }
        }

        /// <summary>Length of the encoded block.</summary>
        public virtual int ByteSize
        {
            get { return messageData.Length; }
        }

        /// <summary>Returns a copy of the bytes held.</summary>
        public virtual byte[] GetBytes()
        {
            return (byte[])messageData.Clone();
        }

        /// <summary>Reads one byte; an index outside the block throws IndexOutOfRangeException.</summary>
        protected byte GetMessageByte(int index)
        {
            return messageData[index];
        }

        /// <summary>Reads one byte as an enumeration value.</summary>
        protected T GetMessageByte<T>(int index) where T : struct
        {
            return (T)Enum.ToObject(typeof(T), messageData[index]);
        }

        protected void SetMessageByte(int index, byte value)
        {
            messageData[index] = value;
        }

        /// <summary>Writes length bytes at the index; a write that would overrun the block is skipped.</summary>
        protected void SetMessageBytes(int index, byte[] data, int length)
        {
            if (data == null) throw new ArgumentNullException("data");
            if (index >= 0 && messageData.Length >= index + length)
            {
                Buffer.BlockCopy(data, 0, messageData, index, length);
            }
        }

        protected bool IsBitSet(int index, Bitmasks mask)
        {
            return BytePacker.IsBitSet(messageData[index], mask);
        }

        /// <summary>Sets or clears the masked bits of one byte; the other bits are kept.</summary>
        protected void SetBit(int index, bool value, Bitmasks mask)
        {
            messageData[index] = BytePacker.ChangeBit(value, mask, messageData[index]);
        }

        /// <summary>
        /// The type name, then each tagged byte as tag=value; bytes past the last tag follow in
        /// hexadecimal.
        /// </summary>
        public virtual string ToDebugString()
        {
            var text = new StringBuilder(GetType().Name).Append(':');
            ReadOnlyCollection<string> tags = FieldTags;
            int tagged = Math.Min(tags == null ? 0 : tags.Count, messageData.Length);
            for (int i = 0; i < tagged; i++)
            {
                text.Append(' ').Append(tags[i]).Append('=').Append(messageData[i].ToString(CultureInfo.InvariantCulture)).Append(';');
            }

            if (messageData.Length > tagged)
            {
                text.Append(' ').Append(BcdConverter.ToHexString(messageData, tagged, messageData.Length - tagged));
            }

            return text.ToString();
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            info.AddValue(messageDataTag, messageData);
        }

        /// <summary>Equal when the other object is of the same type and encodes to the same bytes.</summary>
        public override bool Equals(object obj)
        {
            var other = obj as ZendenexData;
            if (other == null || other.GetType() != GetType()) return false;

            byte[] mine = GetBytes();
            byte[] theirs = other.GetBytes();
            if (mine.Length != theirs.Length) return false;
            for (int i = 0; i < mine.Length; i++)
            {
                if (mine[i] != theirs[i]) return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int hash = GetType().GetHashCode();
            foreach (byte b in GetBytes())
            {
                hash = (hash * 31) ^ b;
            }

            return hash;
        }
    }
}
