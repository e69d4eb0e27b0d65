using System;
using System.IO;
using System.Runtime.Serialization;

namespace Solrovia.Serialization.Formatters.Asn1
{
    /// <summary>
    /// Reads and writes the identifier and length octets of DER encoded values (X.690).
    /// </summary>
    public static class Asn1DerStreamReadWriter
    {
        public static Asn1TypeField ReadAsn1TypeByteFromStream(Stream stream)
        {
            int first = readByte(stream);
            var typeClass = (PropertyClass)(first >> 6);
            bool constructed = (first & 0x20) != 0;
            long tag = first & 0x1F;
            if (tag == 0x1F)
            {
                // High tag number form: base 128 digits, the last one with bit 8 clear.
                tag = 0;
                int next;
                do
                {
                    next = readByte(stream);
                    if (tag > (long.MaxValue >> 7))
                        throw new SerializationException("ASN.1 tag number too large.");
                    tag = (tag << 7) | (long)(next & 0x7F);
                } while ((next & 0x80) != 0);
            }
            return new Asn1TypeField(typeClass, constructed, tag);
        }

        /// <summary>
        /// The content length; -1 for the indefinite form, which DER does not allow.
        /// </summary>
        public static int ReadAsn1LengthBytesFromStream(Stream stream)
        {
            int first = readByte(stream);
            if (first < 0x80)
                return first;
            int count = first & 0x7F;
            if (count == 0)
                return -1;
            if (count > 4)
                throw new SerializationException("ASN.1 length too large.");
            long length = 0;
            for (int i = 0; i < count; i++)
                length = (length << 8) | (long)readByte(stream);
            if (length > int.MaxValue)
                throw new SerializationException("ASN.1 length too large.");
            return (int)length;
        }

        public static long ReadAsn1IntegerFromStream(Stream stream, int length)
        {
            return Asn1Der.ReadInteger(readBytes(stream, length), length);
        }

        public static string ReadAsn1StringFromStream(Stream stream, int length, UniversalType encodingType)
        {
            return Asn1Der.ReadString(readBytes(stream, length), length, encodingType);
        }

        public static void WriteAsn1TypeBytesToStream(Stream stream, PropertyClass typeClass, bool constructed, long id)
        {
            int first = ((int)typeClass << 6) | (constructed ? 0x20 : 0);
            if (id >= 0 && id < 0x1F)
            {
                stream.WriteByte((byte)(first | (int)id));
                return;
            }
            if (id < 0)
                throw new SerializationException("Negative ASN.1 tag number.");
            stream.WriteByte((byte)(first | 0x1F));
            int digits = 1;
            while ((id >> (7 * digits)) != 0)
                digits++;
            for (int i = digits - 1; i >= 0; i--)
                stream.WriteByte((byte)(((id >> (7 * i)) & 0x7F) | (i > 0 ? 0x80 : 0)));
        }

        public static void WriteAsn1UniversalTypeBytesToStream(Stream stream, bool constructed, UniversalType type)
        {
            WriteAsn1TypeBytesToStream(stream, PropertyClass.Universal, constructed, (long)type);
        }

        public static void WriteAsn1LengthBytesToStream(Stream stream, int length)
        {
            if (length < 0x80)
            {
                stream.WriteByte((byte)length);
                return;
            }
            int count = 1;
            while (count < 4 && (length >> (8 * count)) != 0)
                count++;
            stream.WriteByte((byte)(0x80 | count));
            for (int i = count - 1; i >= 0; i--)
                stream.WriteByte((byte)(length >> (8 * i)));
        }

        /// <summary>
        /// Puts a SEQUENCE identifier and the DER length in front of bare contents.
        /// </summary>
        public static byte[] AppendTypeAndLengthBytesToArray(byte[] contents)
        {
            using (var stream = new MemoryStream())
            {
                WriteAsn1UniversalTypeBytesToStream(stream, true, UniversalType.Sequence);
                WriteAsn1LengthBytesToStream(stream, contents.Length);
                stream.Write(contents, 0, contents.Length);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The contents of a DER element, without its identifier and length octets.
        /// </summary>
        public static byte[] StripTypeAndLengthBytesFromArray(byte[] element)
        {
            using (var stream = new MemoryStream(element))
            {
                ReadAsn1TypeByteFromStream(stream);
                int length = ReadAsn1LengthBytesFromStream(stream);
                if (length < 0)
                    length = (int)(stream.Length - stream.Position);
                return readBytes(stream, length);
            }
        }

        private static int readByte(Stream stream)
        {
            int value = stream.ReadByte();
            if (value < 0)
                throw new SerializationException("Unexpected end of ASN.1 data.");
            return value;
        }

        private static byte[] readBytes(Stream stream, int length)
        {
            var data = new byte[Math.Max(length, 0)];
            int read = 0;
            while (read < data.Length)
            {
                int n = stream.Read(data, read, data.Length - read);
                if (n <= 0)
                    throw new SerializationException("Unexpected end of ASN.1 data.");
                read += n;
            }
            return data;
        }
    }
}
