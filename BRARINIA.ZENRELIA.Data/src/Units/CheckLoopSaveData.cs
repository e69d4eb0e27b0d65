/*
 * Holds a snapshot of one loop check: the site and system identity, the control unit and loop
 * numbers, and three lists of nodes. It can be written to and read from XML, either as a file or
 * as a Base64 string. Each helper builds its own XmlSerializer for the type, and the XmlIgnore
 * object references on the nodes are not stored.
 */
using BRARINIA.ZENRELIA.Collections;
using System;
using System.IO;
using System.Xml.Serialization;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class CheckLoopSaveData
    {
        public string EBLWinVersion { get; set; }
        public Guid SiteIdentifier { get; set; }
        public string SystemName { get; set; }
        public DateTime TimeStamp { get; set; }
        public int ControlUnit { get; set; }
        public int Loop { get; set; }
        public PropertySortedBindingList<AutoAddressLoopUnitNode> LoopUnits { get; set; }
        public PropertySortedBindingList<AutoAddressLoopUnitNode> ExpansionBoards { get; set; }
        public PropertySortedBindingList<AutoAddressLoopUnitNode> Missing { get; set; }

        public static void SaveXML(CheckLoopSaveData data, string path)
        {
            XmlSerializer s = new XmlSerializer(typeof(CheckLoopSaveData));
            using (StreamWriter sw = new StreamWriter(path))
            {
                s.Serialize(sw, data);
            }
        }

        /// <summary>
        /// The StreamWriter is disposed before ToArray so its buffered text reaches the stream;
        /// MemoryStream.ToArray still works after that dispose has closed the stream.
        /// </summary>
        public static string ToBase64String(CheckLoopSaveData data)
        {
            XmlSerializer s = new XmlSerializer(typeof(CheckLoopSaveData));
            MemoryStream ms = new MemoryStream();
            using (StreamWriter sw = new StreamWriter(ms))
            {
                s.Serialize(sw, data);
            }
            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// Inverse of ToBase64String. Text that is not valid Base64 makes Convert throw a
        /// FormatException before any XML is read.
        /// </summary>
        public static CheckLoopSaveData FromBase64String(string base64String)
        {
            byte[] bytes = Convert.FromBase64String(base64String);
            MemoryStream stream = new MemoryStream(bytes);
            XmlSerializer serializer = new XmlSerializer(typeof(CheckLoopSaveData));
            using (StreamReader sr = new StreamReader(stream))
            {
                return (CheckLoopSaveData)serializer.Deserialize(sr);
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the file is missing; a malformed file still makes
        /// Deserialize throw.
        /// </summary>
        public static CheckLoopSaveData LoadXML(string path)
        {
            if (File.Exists(path))
            {
                XmlSerializer s = new XmlSerializer(typeof(CheckLoopSaveData));
                using (StreamReader sr = new StreamReader(path))
                {
                    return (CheckLoopSaveData)s.Deserialize(sr);
                }
            }
            return null;
        }
    }
}
