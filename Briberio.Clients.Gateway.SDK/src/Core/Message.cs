using Briberio.Clients.Gateway.SDK.Actions;
using Briberio.Clients.Gateway.SDK.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Briberio.Clients.Gateway.SDK.Core
{
    /// <summary>
    /// One message of the gateway protocol: "Key: value" header lines in UTF-8, each ended by a
    /// line feed, an empty line, then Content-Length bytes of body. A request carries its command
    /// in the "Request" header and its parameters as further headers.
    /// </summary>
    public class Message
    {
        /// <summary>
        /// Header that holds the body length in bytes
        /// </summary>
        internal const string ContentLength = "Content-Length";

        /// <summary>
        /// Headers in the order they were added
        /// </summary>
        private readonly List<KeyValuePair<string, string>> _headers = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// Creates a request message for the given command
        /// </summary>
        /// <param name="aCommand">The command to be executed at the server</param>
        public Message(string aCommand)
        {
            AddParameter("Request", aCommand);
        }

        /// <summary>
        /// Body data, or null for none
        /// </summary>
        public byte[] Body { get; set; }

        /// <summary>
        /// Adds a parameter; numbers are written in invariant culture.
        /// </summary>
        /// <param name="aKey">Parameter name</param>
        /// <param name="aValue">Parameter value</param>
        public void AddParameter(string aKey, object aValue)
        {
            _headers.Add(new KeyValuePair<string, string>(aKey, Convert.ToString(aValue, CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Writes the message in wire format
        /// </summary>
        internal byte[] ToBytes()
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> header in _headers)
            {
                // A line feed inside a value would end the header early, so it is replaced.
                text.Append(header.Key).Append(": ").Append((header.Value ?? String.Empty).Replace('\n', ' ')).Append('\n');
            }
            int bodyLength = Body != null ? Body.Length : 0;
            text.Append(ContentLength).Append(": ").Append(bodyLength).Append("\n\n");
            byte[] head = Encoding.UTF8.GetBytes(text.ToString());
            byte[] result = new byte[head.Length + bodyLength];
            Buffer.BlockCopy(head, 0, result, 0, head.Length);
            if (bodyLength > 0)
            {
                Buffer.BlockCopy(Body, 0, result, head.Length, bodyLength);
            }
            return result;
        }

        /// <summary>
        /// Reads one message from the stream.
        /// </summary>
        /// <returns>The message, or null when the stream ended before a message began</returns>
        internal static ActionContext Read(Stream aStream)
        {
            Dictionary<string, string> headers = new Dictionary<string, string>();
            string line = ReadLine(aStream);
            if (line == null)
            {
                return null;
            }
            while (line.Length > 0)
            {
                int separator = line.IndexOf(':');
                if (separator > 0)
                {
                    headers[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                }
                line = ReadLine(aStream);
                if (line == null)
                {
                    throw new EndOfStreamException("Message ended inside its headers");
                }
            }

            MemoryBuffer body = null;
            int length;
            if (headers.ContainsKey(ContentLength) && int.TryParse(headers[ContentLength], out length) && length > 0)
            {
                body = MemoryManager.Instance.GetBuffer(length);
                int read = 0;
                while (read < length)
                {
                    int count = aStream.Read(body.Buffer, read, length - read);
                    if (count <= 0)
                    {
                        throw new EndOfStreamException("Message ended inside its body");
                    }
                    read += count;
                }
            }
            return new ActionContext(headers, body);
        }

        /// <summary>
        /// Reads one UTF-8 line without its line feed (a carriage return before it is dropped).
        /// </summary>
        /// <returns>The line, or null at the end of the stream before any byte</returns>
        private static string ReadLine(Stream aStream)
        {
            MemoryStream line = new MemoryStream();
            int value;
            while ((value = aStream.ReadByte()) >= 0 && value != '\n')
            {
                line.WriteByte((byte)value);
            }
            if (value < 0 && line.Length == 0)
            {
                return null;
            }
            return Encoding.UTF8.GetString(line.ToArray()).TrimEnd('\r');
        }
    }
}
