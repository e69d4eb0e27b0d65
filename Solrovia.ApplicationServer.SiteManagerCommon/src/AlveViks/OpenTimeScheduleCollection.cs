/*
 * Converts a bindable list of open-time schedule intervals to and from XML text with
 * XmlSerializer, under a root element named OpenTimeScheduleInterval. FromXml and ToXml are
 * independent inverses that each build their own serializer, and ToXml writes no XML declaration.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot("OpenTimeScheduleInterval")]
    public class OpenTimeScheduleCollection : BindingList<OpenTimeScheduleInterval>
    {
        #region serialization

        /// <summary>
        /// from XML (deserialisation)
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static OpenTimeScheduleCollection FromXml(string xml)
        {
            OpenTimeScheduleCollection retValue = null;

            XmlSerializer s = new XmlSerializer(typeof(OpenTimeScheduleCollection));

            // A null xml string makes StringReader throw ArgumentNullException, and malformed XML
            // makes Deserialize throw InvalidOperationException.
            using (StringReader reader = new StringReader(xml))
            {
                 retValue = s.Deserialize(reader) as OpenTimeScheduleCollection;
            }

            return retValue;
        }

        /// <summary>
        /// toXml (serialisation)
        /// </summary>
        /// <returns></returns>
        public string ToXml()
        {
            string retValue = null;

            XmlSerializer s = new XmlSerializer(typeof(OpenTimeScheduleCollection));

            StringBuilder xml = new StringBuilder();


                XmlWriterSettings settings = new XmlWriterSettings();
                // The output therefore starts directly with the root element.
                settings.OmitXmlDeclaration = true;

            using (XmlWriter writer = XmlWriter.Create(xml, settings))     // avoid identation
              {
                s.Serialize(writer, this);
              }
            // Reading the builder only after the using block matters, because disposing the writer
            // flushes any buffered text.
            retValue = xml.ToString();
            return retValue;
        }
        #endregion
    }
}
