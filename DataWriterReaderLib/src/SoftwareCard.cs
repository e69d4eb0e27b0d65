/*
 * Abstract card interface for reading, writing and deleting PIN/PUK authentication data and a
 * password, plus formatting. Static helpers pack AuthenticationInfo: CompressAuthInfo serializes
 * it to UTF-8 XML with DataContractSerializer and gzips it behind a 4-byte length prefix.
 * DecompressAuthInfo reverses both steps, so the two must keep the same format.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Text;

namespace DataWriterReaderLib
{
    public abstract class SoftwareCard
    {
        public abstract AuthenticationInfo ReadAuthenticationInfo();
        public abstract void WriteAuthenticationInfo(AuthenticationInfo authInfo);
        public abstract void DeleteAuthenticationInfo();

        public abstract string ReadPassword();
        public abstract void WritePassword(string password);

        public abstract void DeleteEncodingTemplate();

        /// <summary>
        /// Format the card.
        /// </summary>
        public abstract void Format();

        public class AuthenticationInfo
        {
            public string PINCode { get; set; }
            public string PUKCode { get; set; }
        }

        public static byte[] CompressAuthInfo(AuthenticationInfo authInfo)
        {
            var serializer = new DataContractSerializer(typeof(AuthenticationInfo));

            using (var stream = new System.IO.MemoryStream())
            {
                var settings = new System.Xml.XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                using (var writer = System.Xml.XmlWriter.Create(stream, settings))
                {
                    serializer.WriteObject(writer, authInfo);
                }
                return Compress(stream.ToArray());
            }
        }

        public static byte[] Compress(byte[] buffer)
        {
            MemoryStream ms = new MemoryStream();
            // leaveOpen is true so the memory stream survives disposing the GZipStream. That
            // disposal must come first to flush the gzip trailer before the bytes are copied out.
            using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress, true))
            {
                zip.Write(buffer, 0, buffer.Length);
            }

            ms.Position = 0;
            byte[] compressed = new byte[ms.Length];
            ms.Read(compressed, 0, compressed.Length);

            // Layout is a 4-byte uncompressed length from BitConverter, in platform byte order,
            // followed by the gzip data; 100 input bytes compressing to 60 give a 64-byte result
            // whose first four bytes hold 100.
            byte[] gzBuffer = new byte[compressed.Length + 4];
            System.Buffer.BlockCopy(compressed, 0, gzBuffer, 4, compressed.Length);
            System.Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, gzBuffer, 0, 4);
            return gzBuffer;
        }

        public AuthenticationInfo DecompressAuthInfo(byte[] data)
        {
            data = Decompress(data);
            var serializer = new DataContractSerializer(typeof(AuthenticationInfo));
            var stream = new MemoryStream(data);
            var settings = new System.Xml.XmlReaderSettings();
            var reader = System.Xml.XmlReader.Create(stream, settings);
            return (AuthenticationInfo)serializer.ReadObject(reader);
        }

        public static byte[] Decompress(byte[] gzBuffer)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // The prefix sizes the output buffer, so input must come from Compress. The gzip
                // body is copied into a fresh stream and rewound before decompressing.
                int msgLength = BitConverter.ToInt32(gzBuffer, 0);
                ms.Write(gzBuffer, 4, gzBuffer.Length - 4);

                byte[] buffer = new byte[msgLength];

                ms.Position = 0;
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Decompress))
                {
                    zip.Read(buffer, 0, buffer.Length);
                }

                return buffer;
            }
        }
    }
}
