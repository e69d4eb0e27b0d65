namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Text;
    using Solrovia.Emcs.Translation.Encoding;

    /// <summary>
    /// A payload whose last field is a block of any length: the last field tag names all the bytes
    /// from its position to the end.
    /// </summary>
    [Serializable]
    public abstract class ZendenexMessageEndingInDataBlock : ZendenexMessageBase
    {
        protected ZendenexMessageEndingInDataBlock(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected ZendenexMessageEndingInDataBlock(byte[] data)
            : base(data)
        {
        }

        /// <summary>Returns a copy of the payload bytes, data block included.</summary>
        public byte[] GetBinaryData()
        {
            return GetBytes();
        }

        /// <summary>The fixed fields as tag=value, then the last tag with the block in hexadecimal.</summary>
        public override string ToDebugString()
        {
            byte[] data = GetBytes();
            ReadOnlyCollection<string> tags = FieldTags;
            if (tags == null || tags.Count == 0) return base.ToDebugString();

            var text = new StringBuilder(GetType().Name).Append(':');
            int fixedFields = Math.Min(tags.Count - 1, data.Length);
            for (int i = 0; i < fixedFields; i++)
            {
                text.Append(' ').Append(tags[i]).Append('=').Append(data[i].ToString(CultureInfo.InvariantCulture)).Append(';');
            }

            text.Append(' ').Append(tags[tags.Count - 1]).Append('=');
            if (data.Length > fixedFields)
            {
                text.Append(BcdConverter.ToHexString(data, fixedFields, data.Length - fixedFields));
            }

            return text.Append(';').ToString();
        }
    }
}
