using System;
using System.Xml;
using Solrovia.Serialization;

namespace Solrovia.Server
{
    /// <summary>
    /// A group of server settings: string values by key, and named groups below it. In the
    /// configuration file a group is an element whose &lt;add key="..." value="..."/&gt; children
    /// are its settings and whose other child elements are its groups. The values are kept as
    /// text; the derived classes parse them when a property is read.
    /// </summary>
    [Serializable]
    public class ServerConfigurationElement
    {
        private readonly SerializableDictionary<string, string> settings = new SerializableDictionary<string, string>();
        private readonly SerializableDictionary<string, ServerConfigurationElement> elements = new SerializableDictionary<string, ServerConfigurationElement>();

        public SerializableDictionary<string, string> Settings
        {
            get { return settings; }
        }

        /// <summary>
        /// The group of the given name, as T; a group the configuration does not hold is added
        /// empty.
        /// </summary>
        protected T GetElement<T>(string name) where T : ServerConfigurationElement, new()
        {
            ServerConfigurationElement element;
            elements.TryGetValue(name, out element);
            var result = element as T;
            if (result == null)
            {
                result = new T();
                if (element != null)
                    result.copyFrom(element);
                elements[name] = result;
            }
            return result;
        }

        internal void Load(XmlNode node)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType != XmlNodeType.Element)
                    continue;

                if (child.Name == "add")
                {
                    settings[child.Attributes["key"].Value] = child.Attributes["value"].Value;
                }
                else
                {
                    var element = new ServerConfigurationElement();
                    element.Load(child);
                    elements[child.Name] = element;
                }
            }
        }

        private void copyFrom(ServerConfigurationElement other)
        {
            foreach (var setting in other.settings)
                settings[setting.Key] = setting.Value;
            foreach (var element in other.elements)
                elements[element.Key] = element.Value;
        }
    }
}
