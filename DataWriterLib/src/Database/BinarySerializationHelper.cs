/*
 * Converts objects of T to byte arrays of UTF-8 XML written by DataContractSerializer, and back
 * again; T must be serializable as a data contract.
 */
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.Runtime.Serialization;
using System.Text;

namespace DataWriterLib.Database
{
    public static class BinarySerializationHelper<T>
    {
        public static byte[] Serialize(T obj)
        {
            DataContractSerializer xs = new DataContractSerializer(typeof(T));
            using (var ms = new MemoryStream())
            {
                var xw = new XmlWriterSettings();
                xw.Encoding = Encoding.UTF8;
                // The writer is disposed before ToArray so its buffered output is flushed into the
                // stream; otherwise the array could miss data.
                using (var xwriter = XmlWriter.Create(ms, xw))
                {
                    xs.WriteObject(xwriter, obj);
                }
                return ms.ToArray();
            }
        }

        public static T UnSerialize(byte[] data)
        {
            DataContractSerializer xs = new DataContractSerializer(typeof(T));
            using (var ms = new MemoryStream(data))
            {
                var xr = new XmlReaderSettings();
                using (XmlReader xreader = XmlReader.Create(ms, xr))
                {
                    return (T)xs.ReadObject(xreader);
                }
            }
        }
    }
}
