/*
 * A bindable list of controller connections that converts to and from an XML string whose root
 * element is ControllerConnections, creating a new XmlSerializer on each call.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    [XmlRoot("ControllerConnections")]
    public class ControllerConnectionCollection : BindingList<ControllerConnection>
    {
        public static ControllerConnectionCollection FromXml(String xml)
        {
            ControllerConnectionCollection controllerConnections;

            XmlSerializer serializer = new XmlSerializer(typeof(ControllerConnectionCollection));

            using (StringReader reader = new StringReader(xml))
            {
                // The as cast yields null instead of throwing if the result is not this type;
                // malformed XML makes Deserialize throw InvalidOperationException.
                controllerConnections = serializer.Deserialize(reader) as ControllerConnectionCollection;
            }
            return controllerConnections;
        }
        public String ToXml()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ControllerConnectionCollection));
            StringBuilder builder = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();

            // Without a declaration the result is a bare element.
            settings.OmitXmlDeclaration = true;

            String xml;

            // The writer must be disposed before the builder is read, since disposing flushes any
            // buffered output into it.
            using (XmlWriter writer = XmlWriter.Create(builder, settings))
            {
                serializer.Serialize(writer, this);
            }

            xml = builder.ToString();

            return xml;
        }
    }
}
