// Stand-in for the host's support library: turns the values a device handler keeps in strings
// (cookies, dates, lists, method results) into text and back.
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace WELNETEC.Support
{
    public static class SerializationTools
    {
        /// <summary>
        /// Serializable values (lists, dates, enums) keep their exact types (binary, as base64);
        /// other objects are written as data-contract XML.
        /// </summary>
        public static string SerializeObject<T>(this T pObject)
        {
            if (pObject == null)
                return string.Empty;
            if (pObject.GetType().IsSerializable)
            {
                using (var ms = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(ms, pObject);
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            using (var ms = new MemoryStream())
            {
                new DataContractSerializer(pObject.GetType()).WriteObject(ms, pObject);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public static T DeserializeString<T>(string strData)
        {
            if (string.IsNullOrEmpty(strData))
                return default(T);
            if (strData.TrimStart().StartsWith("<"))
            {
                using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(strData)))
                    return (T)new DataContractSerializer(typeof(T)).ReadObject(ms);
            }
            using (var ms = new MemoryStream(Convert.FromBase64String(strData)))
                return (T)new BinaryFormatter().Deserialize(ms);
        }
    }

    public static class GlobalTools
    {
        /// <summary>The time from dtFrom to dtTo (negative when dtTo lies before).</summary>
        public static TimeSpan DiffTimeSpan(DateTime dtFrom, DateTime dtTo)
        {
            return dtTo - dtFrom;
        }
    }
}

namespace WELNETEC.Support.Logging.EventTypeIds
{
    /// <summary>The kinds of server events a log entry (or a cause text) is filed under.</summary>
    public enum ServerEvent
    {
        ClientMethodCall = 1,
    }
}
