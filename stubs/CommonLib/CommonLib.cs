// Stand-in for the vendor's CommonLib: hex conversion, XML settings files, file paths beside an assembly and the
// single-instance base class. Only the members DataWriter calls are here.
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace CommonLib
{
    public static class ByteArrayToString
    {
        public enum FormatAttributes { None, WithSpaces }

        public static string ByteArrayToHexString(byte[] data)
        {
            return ByteArrayToHexString(data, 0, FormatAttributes.None);
        }

        /// <summary>Upper-case hex of data from offset on, optionally one space between bytes.</summary>
        public static string ByteArrayToHexString(byte[] data, int offset, FormatAttributes format)
        {
            if (data == null) return string.Empty;
            var sb = new StringBuilder();
            for (int i = offset; i < data.Length; i++)
            {
                if (format == FormatAttributes.WithSpaces && i > offset) sb.Append(' ');
                sb.Append(data[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>Reads hex digits, ignoring spaces, dashes and colons; an odd digit count is an error.</summary>
        public static byte[] HexStringToByteArray(string hex)
        {
            if (hex == null) return new byte[0];
            var digits = new StringBuilder();
            foreach (char c in hex)
            {
                if (c == ' ' || c == '-' || c == ':') continue;
                if (!Uri.IsHexDigit(c)) throw new FormatException("Invalid hexadecimal character '" + c + "'.");
                digits.Append(c);
            }
            if (digits.Length % 2 != 0) throw new FormatException("Hexadecimal string has an odd number of digits.");
            byte[] result = new byte[digits.Length / 2];
            for (int i = 0; i < result.Length; i++) result[i] = Convert.ToByte(digits.ToString(i * 2, 2), 16);
            return result;
        }
    }

    /// <summary>Reads and writes settings objects as XML.</summary>
    public static class SerialisationHelper<T> where T : new()
    {
        /// <summary>Reads the file; a missing file gives the default settings.</summary>
        public static T getParameters(string fileName)
        {
            if (!File.Exists(fileName)) return new T();
            using (var reader = XmlReader.Create(fileName))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        public static T getParameters(XmlDocument doc)
        {
            using (var reader = new XmlNodeReader(doc))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>The XML text declares UTF-8, the encoding it is saved in.</summary>
        public static string getXml(T parameters)
        {
            using (var writer = new Utf8StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, parameters);
                return writer.ToString();
            }
        }

        private class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding { get { return Encoding.UTF8; } }
        }
    }

    public static class ConfigurationHelper
    {
        /// <summary>The file name in the folder of the given assembly.</summary>
        public static string GetAbsoluteFileName(Assembly assembly, string fileName)
        {
            return Path.Combine(Path.GetDirectoryName(assembly.Location), fileName);
        }
    }

    public class ArgumentsReceivedEventArgs : EventArgs
    {
        public ArgumentsReceivedEventArgs() { Result = true; Output = string.Empty; }

        public string CommandLine { get; set; }
        public string Output { get; set; }
        public bool Result { get; set; }
    }

    /// <summary>Tells whether this is the first running instance, through a named mutex.</summary>
    public class SingleSoftwareInstance : IDisposable
    {
        protected readonly string identifier;
        private readonly Mutex mutex;

        public SingleSoftwareInstance()
            : this((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Name)
        {
        }

        public SingleSoftwareInstance(string identifier)
        {
            this.identifier = identifier;
            bool createdNew;
            mutex = new Mutex(true, identifier, out createdNew);
            IsFirstInstance = createdNew;
        }

        public bool IsFirstInstance { get; private set; }

        public void Dispose()
        {
            if (IsFirstInstance) mutex.ReleaseMutex();
            mutex.Dispose();
        }
    }
}
